/*
 * Backs the properties dialog for one event: it keeps the event as its current item, builds the
 * window title from the event's code and source, and passes support-link requests for that event
 * to EventsController.
 */
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Events.Commands;
using WindowsDashboard.Modules.Events.Controllers;
using WindowsDashboard.Modules.Events.Models;
using WindowsDashboard.Modules.Services.Controllers;
using Prisarex.Extensions.Models;

namespace WindowsDashboard.Modules.Events.ViewModels
{
    public class EventPropertiesViewModel : PropertiesViewModelBase<IEventModel>, IEventPropertiesViewModel
    {
        #region methods
        public EventPropertiesViewModel(IEventModel currentItem)
            : base(currentItem)
        {   
            GetSupportCommand = new GetSupportCommand(this);
            // For example, event code 1000 from source "App" gives "Properties for Event 1000,
            // App".
            Title = $"Properties for Event {CurrentItem.EventCode}, {CurrentItem.SourceName}";
        }

        public void GetSupportLink(Enums.EventSupportLink supportType)
        {
            EventsController.GetSupportLink(supportType, CurrentItem);
        }
        #endregion

        #region properties
        public GetSupportCommand GetSupportCommand { get; set; }
        #endregion
    }
}
