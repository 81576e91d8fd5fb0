/*
 * Contract for a generic search over items of type T: it holds selectable search items and search
 * types, the current choice of each, the text entered and the resulting FilteredItems. Search and
 * SearchAsync give synchronous and Task-based entry points, while Update and UpdateSearchTypes
 * refresh the state. Three events, each with a matching On… raiser, mark the start of searching,
 * its completion and changes to the search string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Prisarex.AstronomyV3.SettingsManager;
using Prisarex.Extensions;
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.Extensions.Models;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Controls.Search.Commands;
using WindowsDashboard.Controls.Search.Models;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Shell.ViewModels;

namespace WindowsDashboard.Controls.Search.Providers
{
    public interface ISearchProvider<T> : INotify, INotifyPropertyChanged, ISubscribe
    {
        IList<T> FilteredItems { get; }

        IObservableCollectionEx<ISearchItem> SearchItems { get; }
        
        ISearchItem CurrentSearchItem { get; set; }

        /// <summary>
        /// SearchTerm and SearchString are separate settable values; SearchStringUpdated and its
        /// raiser relate to the latter.
        /// </summary>
        string SearchTerm { get; set; }

        string SearchString { get; set; }

        IObservableCollectionEx<ISearchType> SearchTypes { get; set; }
        
        ISearchType CurrentSearchType { get; set; }

        bool IsFiltered { get; }

        void Search();

        Task SearchAsync();

        void Update();

        void UpdateSearchTypes();

        bool IsSearchCapable();

        event EventHandler Searching;

        void OnSearching(object sender, EventArgs e);

        event EventHandler SearchCompleted;

        void OnSearchCompleted(object sender, EventArgs e);

        event EventHandler SearchStringUpdated;

        void OnSearchStringUpdated(object sender, EventArgs e);
    }
}
