using System.ComponentModel;
using System.Linq;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.InstalledApps.Models;

namespace WindowsDashboard.Modules.InstalledApps.Views
{
    /// <summary>
    /// Non-generic base so the XAML root can name it.
    /// </summary>
    public class OptionalFeatureViewBase : ScreenBase<IOptionalFeatureModel>
    {
    }

    /// <summary>
    /// The features are read once when the page is built (no timer); the menu refreshes them.
    /// </summary>
    public sealed partial class OptionalFeatureView
    {
        public OptionalFeatureView()
        {
            InitializeComponent();
            SetEvents();
        }

        protected override void SetEvents()
        {
            if (ViewModel == null)
                return;

            base.SetEvents();
            SetDataGridEvents(ContentGrid);
            ViewModel.BuildCompleted += (a, b) => ViewModel.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Ascending);
            ViewModel.BuildUI(0);
        }
    }
}
