/*
 * A search mode with change notification: a target Type, entry and display text, visibility, and a
 * read-only numeric-only flag.
 */
using System;
using System.ComponentModel;
using Prisarex.Extensions.MVVM.Interfaces;

namespace WindowsDashboard.Controls.Search.Models
{
    public interface ISearchType : INotify, INotifyPropertyChanged
    {
        Type FilterType { get; set; }

        string Text { get; set; }

        string DisplayText { get; set; }

        bool IsVisible { get; set; }

        bool IsNumericOnly { get; }
    }
}
