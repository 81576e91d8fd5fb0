using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Events.Models;

namespace WindowsDashboard.Modules.Events.ViewModels
{
    /// <summary>
    /// The event properties dialog: one event, with its support links.
    /// </summary>
    public interface IEventPropertiesViewModel : IPropertiesViewModelBase<IEventModel>, IEventBase
    {
    }
}
