/*
 * Code-behind for the startup list. When the view model implements IStartUpViewModel, it connects
 * base and grid events, sorts by the first column ascending once the build completes, and then
 * starts the build. Right-clicks on elements not bound to a startup row get no context menu;
 * otherwise the row goes to the view model.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.StartUp.Models;
using WindowsDashboard.Modules.StartUp.ViewModels;
using Prisarex.Extensions;

namespace WindowsDashboard.Modules.StartUp.Views
{
	public sealed partial class StartUpView
	{
	    public StartUpView()
		{
			InitializeComponent();
            SetEvents();
		}

        protected override void SetEvents()
        {
            var vm = ViewModel as IStartUpViewModel;
            // Any other view model leaves the screen unconnected and unbuilt.
            if (vm == null)
                return;

            base.SetEvents();

            SetDataGridEvents(ContentGrid);

            ViewModel.BuildCompleted += (a, b) =>
            {
                // As first step, sort on the first column (ascending)
                vm.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Ascending);  
            };

            ViewModel.BuildUI();
        }

        protected override void SetDataGridEvents(DataGrid grid)
        {
            base.SetDataGridEvents(grid);

            grid.ContextMenuOpening += (s, e) =>
            {
                var item = ((FrameworkElement) e.OriginalSource).DataContext;
                if (!item.GetType().InheritsFrom<IStartUpModel>())
                {
                    e.Handled = true; 
                    return;
                }

                ViewModel.ContextMenuOpening(item as IStartUpModel);
            };
        }
	}
}
