/*
 * Code-behind for a grid of process modules. It finds the shell's process-module entry for this
 * view type and links it with a view model from the shell's container. Only after that does it
 * wire events, so SetEvents has a view model to work with. After each build it sorts by the first
 * column and shows content only when items exist.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Processes.ViewModels;
using WindowsDashboard.Controls;
using WindowsDashboard.Shell.Models;
using WindowsDashboard.Shell.ViewModels;


namespace WindowsDashboard.Modules.Processes.Views
{
    public sealed partial class ProcessModuleView : ProcessModuleViewBase
    {
        #region Public Constructors

        public ProcessModuleView()
        {
            IShellViewModel dispatcher = App.GlobalMembers.Dispatcher;

            var module = Array.Find(dispatcher.ProcessModules, x => x.ViewType == GetType());
            if (module != null)
            {
                var model = dispatcher.GetInstance<IProcessModuleViewModel>() as IProcessModuleViewModel;
                module.ViewModel = model;
                ViewModel = model;
                module.View = this;
                module.ViewModel = model;
            }

            InitializeComponent();
            SetEvents();
        }

        #endregion

        #region Protected Methods

        protected override void SetEvents()
        {
            var vm = ViewModel as IProcessModuleViewModel;
            if (vm == null)
            {
                return;
            }

            // base.SetEvents runs only after the view model check, so a view without one wires
            // nothing at all.
            base.SetEvents();
            SetDataGridEvents(ContentGrid);

            ViewModel.BuildCompleted += delegate
            {
                vm.FirstSort(ContentGrid.Columns.First(), ListSortDirection.Ascending);
                vm.ShowContent = vm.PrimaryViewItems.Any();
            };

            // An update speed of 0 is passed here, where the sibling views pass an UpdateSpeedType
            // value.
            ViewModel.BuildUI(0, false);
        }

        #endregion
    }
}
