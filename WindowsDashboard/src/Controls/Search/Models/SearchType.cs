/*
 * Describes one comparison offered to the user. Text is the key that the search provider's switch
 * matches, and DisplayText is the label. FilterType groups the comparison as text (string) or
 * numeric, and IsNumericOnly, fixed at construction, is copied to the provider when the type is
 * chosen.
 */
using System;
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Controls.Search.Models
{
    public class SearchType : ModelBase, ISearchType
    {
        private bool _isVisible;

        public Type FilterType { get; set; }
        public string Text { get; set; }
        public string DisplayText { get; set; }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { this.NotifyOfChange(() => IsVisible, value, ref _isVisible); }
        }

        public bool IsNumericOnly { get; }

        public SearchType() { }

        public SearchType(string text, string display, Type type = null, bool isNumericOnly = false)
            : this()
        {
            Text = text;
            DisplayText = display;
            FilterType = type;
            IsNumericOnly = isNumericOnly;
        }
    }
}
