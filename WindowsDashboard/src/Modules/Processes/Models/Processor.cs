/*
 * One selectable processor entry identified by Id and Name; only IsSelected goes through
 * NotifyOfChange.
 */
using System.Linq.Expressions;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.Processes.Models
{
    public class Processor : ModelBase
    {
        private bool _isSelected;

        public int Id { get; set; }

        public string Name { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => this.NotifyOfChange(() => IsSelected, value, ref _isSelected);
        }

        public Processor(int id, string name, bool isSelected)
        {
            Id = id;
            Name = name;
            // Assigned through the setter, so the initial value also passes through
            // NotifyOfChange.
            IsSelected = isSelected;
        }
    }
}
