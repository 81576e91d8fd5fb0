/*
 * Shows one process, alone or with its child processes, either as a plain list or as a
 * confirmation before ending them. The constructor picks the title, message and brushes from the
 * handling and grouping values. It then builds a one-root tree in ProcessHierarchicalView from the
 * supplied process array through ProcessController.ListProcesses. KillProcesses looks up the
 * current item in that same array and sends the kill request over the application's current
 * connection, using the grouping chosen at construction.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Management;
using Prisarex.Extensions.Models;
using Prisarex.WMI.Processes;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Controllers;
using WindowsDashboard.Modules.Processes.Models;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
    public class ProcessListViewModel :
        PropertiesViewModelBase<IProcessModel>,
        IProcessListViewModel
    {
        #region Variable Declarations
        /// <summary>
        /// Snapshot used both to build the tree and to find the current process before killing;
        /// this class never refreshes it.
        /// </summary>
        private readonly IProcessModel[] _processes;
        private readonly ProcessHandling _procHandling;
        private readonly ProcessGrouping _procGrouping;
        private IObservableCollectionEx<IProcessHierarchicalModel> _processHierarchicalView;
        private string _message;
        private string _procCountMessage;
        private SolidColorBrush _contentColorBrush;
        private SolidColorBrush _contentColorBorderBrush;
        #endregion
        #region Properties
        public IObservableCollectionEx<IProcessHierarchicalModel> ProcessHierarchicalView
        {
            get { return _processHierarchicalView; }
            set { NotifyOfChange(value, ref _processHierarchicalView, () => ProcessHierarchicalView); }
        }
        public string Message
        {
            get { return _message; }
            set
            {
                NotifyOfChange(value, ref _message, () => Message);
            }
        }
        public string ProcCountMessage
        {
            get { return _procCountMessage; }
            set
            {
                NotifyOfChange(value, ref _procCountMessage, () => ProcCountMessage);
            }
        }
        public SolidColorBrush ContentColorBrush
        {
            get
            {
                return _contentColorBrush;
            }
            set
            {
                NotifyOfChange(value, ref _contentColorBrush, () => ContentColorBrush);
            }
        }
        public SolidColorBrush ContentColorBorderBrush
        {
            get
            {
                return _contentColorBorderBrush;
            }
            set
            {
                NotifyOfChange(value, ref _contentColorBorderBrush, () => ContentColorBorderBrush);
            }
        }
        #endregion
        #region Constructors
        public ProcessListViewModel(
            IProcessModel currentModel,
            IProcessModel[] processes,
            ProcessHandling procHandling,
            ProcessGrouping procGrouping)
            : base(currentModel)
        {
            _processes = processes;
            _procHandling = procHandling;
            _procGrouping = procGrouping;
            // The collection must exist before BuildProcessView runs, because that method adds the
            // root node to it.
            ProcessHierarchicalView = new ObservableCollectionEx<IProcessHierarchicalModel>();
            // Sets Title and Message before the view is built.
            SetMessagesAndStyles();
            BuildProcessView();
        }
        #endregion
        #region Private Methods
        private void BuildProcessView()
        {
            // A single root node is added to the view, and ListProcesses fills it starting from
            // the current item's process id.
            var root = new ProcessHierarchicalModel();
            ProcessHierarchicalView.Add(root);
            int childCount = 0;
            ProcessController.ListProcesses(CurrentItem.IDProcess, _procGrouping, _processes, root, ref childCount);
            // childCount is passed by ref and updated by ListProcesses. One is added to the
            // result, so a count of 3 is shown as "Total Processes: 4".
            ProcCountMessage = String.Format("Total Processes: {0}", (childCount + 1));
        }
        #endregion
        #region Public METHODS
        public void KillProcesses()
        {
            int idProcess = CurrentItem.IDProcess;

            // Returns null when the current id is not in the array; the null-conditional below
            // turns that into an early return.
            var proc = Array.Find(_processes, p => p.IDProcess == idProcess);
            // Nothing is killed when the process is missing from the snapshot or has an empty
            // executable path.
            if (String.IsNullOrEmpty(proc?.ExecutablePath))
                return;

            // Uses the application's current connection, not a scope given to this view model.
            var ms = App.GlobalMembers.CurrentConnection.Manage;
            // With WithChildren the request is sent twice for the same process id, first with
            // Single grouping and then with WithChildren; any other grouping sends one request.
            if (_procGrouping == ProcessGrouping.WithChildren)
            {
                ProcessOperation.KillProcesses(ms, idProcess, ProcessGrouping.Single);
                ProcessOperation.KillProcesses(ms, idProcess, _procGrouping);
            }
            else
            {
                ProcessOperation.KillProcesses(ms, idProcess, _procGrouping);
            }
        }
        #endregion

        #region Private METHODS
        void SetMessagesAndStyles()
        {
            var app = Application.Current;
            // Only Kill gets the kill brushes and termination wording; every other handling value
            // falls to the default list styling.
            switch (_procHandling)
            {
                case ProcessHandling.Kill:
                    // FindResource throws if the key is not in the application's resources, and
                    // the as cast yields null when the resource is not a SolidColorBrush.
                    ContentColorBrush = app.FindResource(@"PropertiesBoxKillListBrush") as SolidColorBrush;
                    ContentColorBorderBrush = app.FindResource(@"PropertiesBoxKillListBorderBrush") as SolidColorBrush;
                    // The plural wording is used only for WithChildren; every other grouping gets
                    // the single-process text.
                    if (_procGrouping == ProcessGrouping.WithChildren)
                    {
                        Title = @"End Process and Child Processes";
                        Message = @"Are you sure you want to terminate the following processes?";
                    }
                    else
                    {
                        Title = @"End Process";
                        Message = @"Are you sure you want to terminate the following process?";
                    }
                    break;
                default:
                    ContentColorBrush = app.FindResource(@"PropertiesBoxListBrush") as SolidColorBrush;
                    ContentColorBorderBrush = app.FindResource(@"PropertiesBoxListBorderBrush") as SolidColorBrush;
                    if (_procGrouping == ProcessGrouping.WithChildren)
                    {
                        Title = @"List Process and Child Process(es)";
                        Message = @"Current process and related child process(es):";
                    }
                    else
                    {
                        Title = @"List Process";
                        Message = @"The current process:";
                    }
                    break;
            }
        }
        #endregion
    }
}
