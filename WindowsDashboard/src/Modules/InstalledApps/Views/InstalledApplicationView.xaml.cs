using System.ComponentModel;
using System.Linq;
using System.Windows;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.InstalledApps.Models;

namespace WindowsDashboard.Modules.InstalledApps.Views
{
    /// <summary>
    /// Non-generic base so the XAML root can name it.
    /// </summary>
    public class InstalledApplicationViewBase : ScreenBase<IInstalledApplicationModel>
    {
    }

    /// <summary>
    /// The list is read once when the page is built (no timer); the menu refreshes it.
    /// </summary>
    public sealed partial class InstalledApplicationView
    {
        public InstalledApplicationView()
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
            ContentGrid.ContextMenuOpening += (s, e) =>
            {
                // Only a row opens the menu, and it acts on that row.
                if (!(((FrameworkElement)e.OriginalSource).DataContext is IInstalledApplicationModel item))
                {
                    e.Handled = true;
                    return;
                }
                ViewModel.ContextMenuOpening(item);
            };
            ViewModel.BuildCompleted += (a, b) => ViewModel.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Ascending);
            ViewModel.BuildUI(0);
        }
    }
}
