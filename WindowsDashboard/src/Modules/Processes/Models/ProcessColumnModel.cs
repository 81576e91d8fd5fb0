/*
 * Describes one column of the process list: title, tooltip, bound and sort property names, width,
 * alignment and an untyped configuration object. Only IsVisible is written through ModelBase's
 * NotifyOfChange; every other property is a plain auto-property.
 */
using System;
using System.Linq.Expressions;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.Processes.Models
{
    public class ProcessColumnModel : ModelBase, IProcessColumnModel
    {
        private bool _isVisible;
        
        public Guid Id { get; set; }

        public object Configuration { get; set; }

        public string[] DependentProperties { get; set; }

        public string Title { get; set; }

        public string Tooltip { get; set; }

        public string PropertyName { get; set; }

        public string SortMemberPath { get; set; }

        public int Width { get; set; }

        public ColumnCellAlignmentType CellAlignment { get; set; }

        public bool IsAlwaysVisible { get; set; }

        public bool IsVisible
        {
            get => _isVisible;
            set => this.NotifyOfChange(() => IsVisible, value, ref _isVisible);
        }

        public ProcessColumnModel()
        {
            // Each instance gets a fresh Guid, so two columns with the same title still have
            // distinct Ids.
            Id = Guid.NewGuid();
            IsAlwaysVisible = false;
        }
    }
}
