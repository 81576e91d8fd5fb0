/*
 * Code-behind for the services grid that wires its behaviour only when the view model is a
 * services view model. It attaches the base and grid handlers, sorts by the second column once a
 * build completes, and opens the process properties dialog for the double-clicked service. It then
 * starts the first build at a five-second update speed.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Processes.Views;
using Prisarex.Extensions;

namespace WindowsDashboard.Modules.Services.Views
{
  public sealed partial class ServicesView
  {
    public ServicesView()
    {
      InitializeComponent();
      SetEvents();
    }

    protected override void SetEvents()
    {
      // With any other view model no handler is attached and BuildUI is never called, so the grid
      // stays empty.
      if (!(ViewModel is ViewModels.IServicesViewModel vm)) return;

      base.SetEvents();
      SetDataGridEvents(ContentGrid);

      ViewModel.BuildCompleted += delegate
      {
        // Columns[1] is the second column, so the grid must define at least two columns.
        vm.FirstSort(ContentGrid.Columns[1], ListSortDirection.Ascending);
      };
      // A double-click opens the properties of the service's process.
      vm.OpenProperties += delegate
      {
        var globals = App.GlobalMembers;
        // This overwrites the shared selection; with no process collection or no matching id it
        // becomes null and no dialog opens.
        globals.SelectedProcess = globals.ProcessCollection?.FirstOrDefault(p => p.IDProcess == vm.CurrentViewItem.ProcessId);
        if (globals.SelectedProcess != null)
          new ProcessPropertiesView(globals.Dispatcher.IsTaskManagerMode).ShowDialog();
      };
      // The build is started last so that the BuildCompleted and OpenProperties handlers are
      // already attached when it runs.
      ViewModel.BuildUI((long)Enums.UpdateSpeedType.FiveSeconds, false);
    }

    protected override void SetDataGridEvents(DataGrid grid)
    {
      base.SetDataGridEvents(grid);
      grid.ContextMenuOpening += (s, e) =>
      {
        var dc = ((FrameworkElement) e.OriginalSource).DataContext;
        if (!dc.GetType().InheritsFrom<Models.IServiceModel>())
        {
          // Marking the event handled suppresses the menu for clicks outside a service row.
          e.Handled = true;
          return;
        }

        ViewModel.ContextMenuOpening(dc as Models.IServiceModel);
      };
    }
  }

  public class ServicesViewBase :
    ScreenBase<Models.IServiceModel>
  { }
}
