using System.Linq.Expressions;
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.Base.Models
{
    /// <summary>
    /// Describes one toolbar area; only IsSelected and ShowTooltip raise change notification, so
    /// changing Name, type or context after binding does not refresh the view.
    /// </summary>
    public class ToolBarArea : ModelBase,
                               IToolBarArea,
                               ISubscribe
    {
        #region Private Members

        private bool _isSelected;
        private bool _showTooltip;

        #endregion

        #region Public Members

        public string Name { get; set; }
        public bool IsSelected
        {
            get => _isSelected;
            set => NotifyOfChange(() => IsSelected, value, ref _isSelected);
        }
        public bool ShowTooltip
        {
            get => _showTooltip;
            set => NotifyOfChange(() => ShowTooltip, value, ref _showTooltip);
        }

        public ToolBarAreaType ToolBarAreaType { get; set; } 
        public object ToolBarContext { get; set; }

        #endregion

        #region CTOR

        public ToolBarArea()
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor; the context defaults to null, so consumers of
        /// ToolBarContext must handle a missing context.
        /// </summary>
        public ToolBarArea(string name, ToolBarAreaType type, 
                           object context = null, bool showTooltip = false, bool isSelected = false) : this()
        {
            Name = name;
            ToolBarAreaType = type;
            ToolBarContext = context;
            ShowTooltip = showTooltip;
            IsSelected = isSelected;
        }

        #endregion
    }
}
