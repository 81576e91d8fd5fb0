/*
 * Code-behind for the event properties window: each window creates its own view model for the
 * given event, binds it as DataContext, and closes itself when that view model raises
 * WindowClosed.
 */
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Events.Models;
using WindowsDashboard.Modules.Events.ViewModels;

namespace WindowsDashboard.Modules.Events.Views
{
    public partial class EventPropertiesView : PropertiesViewBase
    {
        #region methods
        public EventPropertiesView(IEventModel currentItem, bool isTopMost = false)
            : base(true, isTopMost)
        {
            InitializeComponent();
            _vm = new EventPropertiesViewModel(currentItem);
            DataContext = _vm;

            SetEvents();
        }

        private void SetEvents()
        {
            _vm.WindowClosed += (s, e) => Close();
        }
        #endregion

        #region properties
        private readonly EventPropertiesViewModel _vm;
        #endregion
    }
}
