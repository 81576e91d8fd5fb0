/*
 * Code-behind for the run-task dialog. It builds its own view model from a WMI management scope
 * and a list of known tasks, focuses the task box once loaded, closes when the view model signals,
 * and runs the task when Enter is pressed.
 */
using System.Collections.Generic;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Processes.ViewModels;


namespace WindowsDashboard.Modules.Processes.Views
{
    public partial class ExecuteTaskView : PropertiesViewBase
    {
        readonly IExecuteTaskViewModel _vm;

        public ExecuteTaskView(ManagementScope ms, IList<string> tasks, bool isTopMost = false)
            : base(true, isTopMost)
        {
            InitializeComponent();
            _vm = new ExecuteTaskViewModel(ms, tasks);
            DataContext = _vm;
            SetEvents();
        }

        private void SetEvents()
        {
            Loaded += delegate
            {
                FocusManager.SetFocusedElement(this, cboTasks);
            };

            // The view model ends the dialog by raising WindowClosed, and without this handler the
            // window would stay open.
            _vm.WindowClosed += delegate
            {
                Close();
            };
        }

        private void TasksPreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Key.Return and Key.Enter are the same WPF key value, so either check matches the
            // main Enter key.
            if (e.Key != Key.Return && e.Key != Key.Enter)
            {
                return;
            }

            // Pressing Return with no task text, or only spaces, does nothing.
            if (string.IsNullOrWhiteSpace(_vm.CurrentTask))
            {
                return;
            }

            _vm.ExecuteProcess();
        }

        private void TasksTextChanged(object sender, TextChangedEventArgs e)
        {
            // This keeps the OK button in step with ExecuteTaskButtonCommand's rule: text made
            // only of spaces counts as empty.
            _vm.IsOkayButtonEnabled = !string.IsNullOrEmpty(_vm.CurrentTask.Trim());
        }
    }

}
