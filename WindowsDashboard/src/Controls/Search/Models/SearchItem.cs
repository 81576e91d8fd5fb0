/*
 * Describes one searchable field. PropertyName names the property of the searched type, which the
 * search provider looks up by reflection, and DisplayName is the text shown for it. Both raise
 * change notification.
 */
using System;
using System.Linq.Expressions;
using Prisarex.Extensions;
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Controls.Search.Models
{
    public class SearchItem : ModelBase, ISearchItem
    {
        private bool _isSelected;
        private string _propertyName;
        private string _displayName;

        public bool IsSelected
        {
            get { return _isSelected; }
            set { this.NotifyOfChange(() => IsSelected, value, ref _isSelected); }
        }

        public string PropertyName
        {
            get { return _propertyName; }
            set { this.NotifyOfChange(() => PropertyName, value, ref _propertyName); }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { this.NotifyOfChange(() => DisplayName, value, ref _displayName); }
        }

        public SearchItem() { }

        public SearchItem(string propertyName, string displayName)
            : this()
        {
            PropertyName = propertyName;
            DisplayName = displayName;
        }
    }

    public class SearchItem<T, TProperty> : SearchItem
    {
        /// <summary>
        /// Derives PropertyName from the expression through GetPropertyName instead of taking a
        /// string. The base parameterless constructor runs implicitly first.
        /// </summary>
        public SearchItem(Expression<Func<T, TProperty>> expression, string displayName) 
        {
            PropertyName = expression.GetPropertyName();
            DisplayName = displayName;
        }
    }
}
