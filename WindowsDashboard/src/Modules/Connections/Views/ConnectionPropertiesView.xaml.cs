/*
 * Shows a modal properties window for one connection, using a ConnectionPropertiesViewModel as its
 * binding source and closing itself when the view model reports that the window is closed.
 */
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Connections.Models;
using WindowsDashboard.Modules.Connections.ViewModels;

namespace WindowsDashboard.Modules.Connections.Views
{
    public partial class ConnectionPropertiesView : PropertiesViewBase
    {
        private readonly ConnectionPropertiesViewModel _vm;

        public ConnectionPropertiesView(IConnectionModel currentView, bool isTopMost = false) : base(true, isTopMost)
        {
            _vm         = new ConnectionPropertiesViewModel(currentView);
            // DataContext is assigned before InitializeComponent, so bindings declared in XAML
            // find the view model as soon as they are created.
            DataContext = _vm;
            InitializeComponent();
            SetEvents();
        }

        private void SetEvents()
        {
            // This is the only close path wired here: the view model raises WindowClosed and the
            // window closes itself.
            _vm.WindowClosed += (s, e) => { Close(); };
        }
    }
}
