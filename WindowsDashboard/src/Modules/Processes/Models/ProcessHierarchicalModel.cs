/*
 * A node in a process tree: each node carries a process id and name and holds child nodes of the
 * same interface type, forming a recursive hierarchy. All four properties are written through
 * NotifyOfChange.
 */
using System.Linq.Expressions;
using Prisarex.Extensions.Models;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.Processes.Models
{
    public class ProcessHierarchicalModel : ModelBase, IProcessHierarchicalModel
    {

        /// <summary>
        /// -1 marks a node whose process id has not been assigned yet.
        /// </summary>
        private int _idProcess = -1;
        private string _name;
        private IObservableCollectionEx<IProcessHierarchicalModel> _children;
        private bool _isExpanded;

        public int IDProcess
        {
            get => _idProcess;
            set => this.NotifyOfChange(() => IDProcess, value, ref _idProcess);
        }

        public string Name
        {
            get => _name;
            set => this.NotifyOfChange(() => Name, value, ref _name);
        }

        public IObservableCollectionEx<IProcessHierarchicalModel> Children
        {
            get => _children;
            set => this.NotifyOfChange(() => Children, value, ref _children);
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => this.NotifyOfChange(() => IsExpanded, value, ref _isExpanded);
        }

        public ProcessHierarchicalModel()
        {
            // Set on the field rather than through Name, so this default skips NotifyOfChange,
            // while Children and IsExpanded below go through their setters.
            _name = "(none)";
            Children = new ObservableCollectionEx<IProcessHierarchicalModel>();
            IsExpanded = true;
        }
    }
}
