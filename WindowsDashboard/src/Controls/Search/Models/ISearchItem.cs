/*
 * A selectable entry that pairs a PropertyName with a DisplayName label and raises change
 * notifications for binding.
 */
using System.ComponentModel;
using Prisarex.Extensions.MVVM.Interfaces;

namespace WindowsDashboard.Controls.Search.Models
{
    public interface ISearchItem : INotify, INotifyPropertyChanged
    {
        bool IsSelected { get; set; }

        string PropertyName { get; set; }

        string DisplayName { get; set; }
    }
}
