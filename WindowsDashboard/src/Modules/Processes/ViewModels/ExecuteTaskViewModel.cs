/*
 * Lets the user type or browse to an executable path and start it through
 * ProcessOperation.ExecuteProcess on the stored management scope. Okay runs ExecuteProcess, Cancel
 * closes the window, and Browse fills CurrentTask from a file dialog. ExecuteTaskButtonCommand is
 * built around this instance. A successful run adds the trimmed path to the task list the caller
 * supplied and closes the window. Any other result text is shown in a message dialog, and the
 * window stays open.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Commands;
using WindowsDashboard.Modules.Processes.Models;
using FirstFloor.ModernUI.Windows.Controls;
using Prisarex.WMI.Processes;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
    public class ExecuteTaskViewModel :
        PropertiesViewModelBase<IProcessModel>,
        IExecuteTaskViewModel
    {
        #region Variable Declarations
        /// <summary>
        /// Connection used to launch processes; it is fixed at construction.
        /// </summary>
        readonly ManagementScope _ms;
        private string _currentTask;
        /// <summary>
        /// This is the same list object the caller passed in, so paths added after a successful run
        /// are visible through the caller's reference.
        /// </summary>
        private IList<string> _tasks;
        private bool _isOkayButtonEnabled;
        #endregion
        #region Properties
        public string CurrentTask
        {
            get { return _currentTask; }
            set { NotifyOfChange(value, ref _currentTask, () => CurrentTask); }
        }
        public IList<string> Tasks
        {
            get { return _tasks; }
            set { NotifyOfChange(value, ref _tasks, () => Tasks); }
        }
        public ExecuteTaskButtonCommand ExecuteTaskButtonCommand { get; set; }
        public bool IsOkayButtonEnabled
        {
            get
            {
                return _isOkayButtonEnabled;
            }
            set
            {
                NotifyOfChange(value, ref _isOkayButtonEnabled, () => IsOkayButtonEnabled);
            }
        }
        #endregion
        #region Constructors
        public ExecuteTaskViewModel(ManagementScope ms, IList<string> tasks)
            : base(null)
        {
            _ms = ms;
            _tasks = tasks;
            Title = "Execute Task";
            // Starts as an empty string so ExecuteProcess has a string to trim before the user
            // types or browses.
            CurrentTask = "";
            ExecuteTaskButtonCommand = new ExecuteTaskButtonCommand(this);
        }
        #endregion
        #region Public Methods
        public void ExecuteProcess()
        {
            // Surrounding whitespace is removed, so " C:\tool.exe " is launched and remembered as
            // "C:\tool.exe".
            var exePath = CurrentTask.Trim();
            var result = ProcessOperation.ExecuteProcess(_ms, exePath, true);
            // Only the exact string "ok" counts as success; any other text is treated as an error
            // message and shown to the user.
            if (result.Equals("ok"))
            {
                // The comparison is exact and case-sensitive, so a path already in the list is not
                // added twice, but one that differs only in letter case is added.
                if (_tasks.FirstOrDefault(x => x == exePath) == null)
                {
                    _tasks.Add(exePath);
                }
                CloseWindow();
            }
            else
            {
                ModernDialog.ShowMessage(result, "The task could not be executed.", MessageBoxButton.OK);
            }
        }
        public override void Okay()
        {
            ExecuteProcess();
        }
        public override void Cancel()
        {
            CloseWindow();
        }
        public void Browse()
        {
            var dlg = new OpenFileDialog
            {
                InitialDirectory = Environment.SystemDirectory,
                FileName = "",
                DefaultExt = ".*",
                Filter = "All Files |*.*"
            };
            var result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool; both false and null leave CurrentTask unchanged.
            if (result != true) return;
            CurrentTask = dlg.FileName;
        }
        #endregion
    }
}
