/*
 * Filters a collection by one property at a time, using a Dynamic LINQ predicate built from the
 * current field, comparison and term. Choosing a field refills SearchTypes with the text or
 * numeric comparisons that fit that property's type, selects the first and clears the term. Search
 * raises Searching, turns field, comparison and term into SearchString, runs it over the source
 * into FilteredItems and raises SearchCompleted. UpdateSearchString and Update share the
 * _canFilter flag, so neither starts while the other holds it. Each releases the flag in finally,
 * even when it throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Threading.Tasks;
using WindowsDashboard.Controls.Search.Models;
using Prisarex.Extensions;
using Prisarex.Extensions.Models;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Controls.Search.Providers
{
    public class SearchProvider<T> : ModelBase, ISearchProvider<T>
    {
        /// <summary>
        /// The source list, which is only read here; FilteredItems is rebuilt from it on each
        /// Update.
        /// </summary>
        private readonly IObservableCollectionEx<T> _unfilteredItems;

        private bool _canFilter = true;
        /// <summary>
        /// The full list of comparisons, built once by BuildSearchTypes; SearchTypes receives the
        /// subset suited to the current field.
        /// </summary>
        private IObservableCollectionEx<ISearchType> _referenceSearchTypes;
        private IObservableCollectionEx<ISearchType> _searchTypes;
        private ISearchItem _currentSearchItem;
        private ISearchType _currentSearchType;
        private string _searchTerm;
        private bool _isFiltered;
        private bool _isNumericOnly;

        public IList<T> FilteredItems { get; private set; }
        public IObservableCollectionEx<ISearchItem> SearchItems { get; }

        public ISearchItem CurrentSearchItem
        {
            get { return _currentSearchItem; }
            // After the field changes, the comparisons are rebuilt for its type and the term is
            // cleared, so a term typed for one field is not applied to another.
            set { this.NotifyOfChange(() => CurrentSearchItem, value, ref _currentSearchItem); UpdateSearchTypes(); SearchTerm = ""; }
        }

        public string SearchTerm
        {
            get { return _searchTerm; }
            set { this.NotifyOfChange(() => SearchTerm, value, ref _searchTerm); }
        }


        public string SearchString { get; set; }

        public IObservableCollectionEx<ISearchType> SearchTypes
        {
            get { return _searchTypes; }
            set { this.NotifyOfChange(() => SearchTypes, value, ref _searchTypes); }
        }

        public ISearchType CurrentSearchType
        {
            get { return _currentSearchType; }
            set
            {
                this.NotifyOfChange(() => CurrentSearchType, value, ref _currentSearchType);
                // A null type leaves IsNumericOnly as it was.
                if (value == null) { return; }
                IsNumericOnly = value.IsNumericOnly;
            }
        }

        public bool IsFiltered
        {
            get { return _isFiltered; }
            private set { this.NotifyOfChange(() => IsFiltered, value, ref _isFiltered); }
        }

        public bool IsNumericOnly
        {
            get { return _isNumericOnly; }
            set { this.NotifyOfChange(() => IsNumericOnly, value, ref _isNumericOnly); }
        }

        public SearchProvider(IObservableCollectionEx<T> targetCollection, IObservableCollectionEx<ISearchItem> searchItems)
        {
            _unfilteredItems = targetCollection;
            SearchItems = searchItems;

            FilteredItems = new List<T>();
            // SearchTypes must exist before Setup, because selecting the first field fills it; if
            // it were null, UpdateSearchTypes would return early.
            SearchTypes = new ObservableCollectionEx<ISearchType>();

            Setup();
        }

        public void Search()
        {
            OnSearching(this, null);
            UpdateSearchString();
            // If UpdateSearchString throws for an unknown property, Update and SearchCompleted do
            // not run, although Searching has already been raised.
            Update();
            OnSearchCompleted(this, null);
        }

        public async Task SearchAsync()
        {
            // Runs the whole search, events included, on a thread-pool thread, so handlers of
            // Searching, SearchStringUpdated and SearchCompleted run off the calling thread.
            await Task.Run(() =>
            {
                Search();
            });
        }

        public void Update()
        {
            if (!_canFilter) { return; }
            _canFilter = false;
            try
            {
                // Starts from a copy of every item, so with no usable SearchString the result is
                // the full list.
                FilteredItems = _unfilteredItems.ToArray();

                if (IsSearchCapable())
                {
                    FilteredItems = _unfilteredItems
                        .AsQueryable().Where(SearchString)
                        .ToArray();
                }
                // Compares counts only: 10 items with 3 matches gives true, but a term that every
                // item matches gives false.
                IsFiltered = FilteredItems.Count != _unfilteredItems.Count;
            }
            finally
            {
                _canFilter = true;
            }
        }

        public void UpdateSearchTypes()
        {
            if (_currentSearchItem == null || _searchTypes == null) { return; }

            var property = typeof(T).GetPropertyExtended(_currentSearchItem.PropertyName);

            if (property == null) { return; }
            IEnumerable<ISearchType> items;

            // The type name decides the group. Int32, Int64, Double and Decimal get the numeric
            // comparisons. Every other type, including float, DateTime and int? (named
            // "System.Nullable`1[System.Int32]"), gets the text comparisons.
            var pType = property.PropertyType.ToString();

            if (pType == "System.Int32" || pType == "System.Int64" || pType == "System.Double" || pType == "System.Decimal")
            {
                items = _referenceSearchTypes.Where(x => x.FilterType != typeof(string));
            }
            else
            {
                items = _referenceSearchTypes.Where(x => x.FilterType == typeof(string));
            }

            SearchTypes.Clear();
            SearchTypes.AddRange(items);
            // Selects the first comparison of the group in reference order, "Contains" for text
            // and "Equals" for numbers; this also copies its IsNumericOnly.
            CurrentSearchType = SearchTypes[0];
        }

        public bool IsSearchCapable()
        {
            // SearchString is empty whenever the term is empty, so an empty term shows every item.
            return SearchItems != null && SearchItems.Any() &&
                   SearchTypes != null && SearchTypes.Any() &&
                   !string.IsNullOrEmpty(SearchString);
        }
        
        private void Setup()
        {
            // The reference list must exist before the first field is selected, since selecting it
            // runs UpdateSearchTypes.
            BuildSearchTypes();
            FinalizeSearchItems();
        }

        private void FinalizeSearchItems()
        {
            // With no search items this selects null, UpdateSearchTypes returns early and
            // SearchTypes stays empty, so IsSearchCapable stays false.
            CurrentSearchItem = SearchItems.FirstOrDefault();
        }

        private void BuildSearchTypes()
        {
            // The text and numeric groups both contain "Equals" and "DoesNotEqual", and FilterType
            // tells them apart. Every non-string comparison is numeric-only.
            _referenceSearchTypes = new ObservableCollectionEx<ISearchType>
            {
                new SearchType("Contains", "like", typeof(string)),
                new SearchType("DoesNotContain", "not like", typeof(string)),
                new SearchType("StartsWith", "starts with", typeof(string)),
                new SearchType("EndsWith", "ends with", typeof(string)),
                new SearchType("Equals", "=", typeof(string)),
                new SearchType("DoesNotEqual", "!=", typeof(string)),

                new SearchType("Equals", "=", typeof(double), true),
                new SearchType("DoesNotEqual", "!=", typeof(double), true),

                new SearchType("GreaterThan", ">", typeof(double), true),
                new SearchType("GreaterThanOrEqualTo", ">=", typeof(double), true),
                new SearchType("LessThan", "<", typeof(double), true),
                new SearchType("LessThanOrEqualTo", "<=", typeof(double), true)
            };
        }

        /// <summary>
        /// Turns one field, comparison and non-empty term into a Dynamic LINQ predicate string.
        /// Text comparisons go through the first switch and all others through the second.
        /// </summary>
        private static string BuildSearchString(PropertyInfo prop, ISearchType type, string phrase)
        {
            var propertyName = prop.Name.Trim();

            if (type.FilterType == typeof(string) && !string.IsNullOrEmpty(phrase))
            {
                // A missing text reads as empty, and a field of any other type that is offered the
                // text comparisons is compared by its text, e.g. a date or a float.
                propertyName = prop.PropertyType == typeof(string) ? $"({propertyName} ?? \"\")" : $"Convert.ToString({propertyName})";
                // Escapes backslashes and quotes as System.Linq.Dynamic.Core reads them before the
                // phrase is placed inside a quoted literal in the expression.
                phrase = phrase.Replace("\\", "\\\\").Replace("\"", "\\\"");
                switch (type.Text)
                {
                    case "Equals":
                        // Both sides are lower-cased, making text comparisons case-insensitive:
                        // "Chrome" with "like" and term "CHR" gives
                        // (Name ?? "").ToLower().Contains("chr").
                        propertyName += $".ToLower().Equals(\"{phrase.ToLower()}\")";
                        break;

                    case "DoesNotEqual":
                        propertyName = $"!{propertyName}.ToLower().Equals(\"{phrase.ToLower()}\")";
                        break;

                    case "Contains":
                        propertyName += $".ToLower().Contains(\"{phrase.ToLower()}\")";
                        break;

                    case "DoesNotContain":
                        // With Name and term "Chr" this gives !(Name ??
                        // "").ToLower().Contains("chr").
                        propertyName = $"!{propertyName}.ToLower().Contains(\"{phrase.ToLower()}\")";
                        break;

                    case "StartsWith":
                        propertyName += $".ToLower().StartsWith(\"{phrase.ToLower()}\")";
                        break;

                    case "EndsWith":
                        propertyName += $".ToLower().EndsWith(\"{phrase.ToLower()}\")";
                        break;
                }
            }
            else
            {
                // The term is inserted without quotes, so the parser reads it as an expression:
                // Cpu with ">" and term 50 gives "Cpu > 50".
                switch (type.Text)
                {
                    case "Equals":
                        propertyName = $"{propertyName} = {phrase}";
                        break;

                    case "DoesNotEqual":
                        propertyName = $"{propertyName} != {phrase}";
                        break;

                    case "GreaterThan":
                        propertyName = $"{propertyName} > {phrase}";
                        break;

                    case "GreaterThanOrEqualTo":
                        propertyName = $"{propertyName} >= {phrase}";
                        break;

                    case "LessThan":
                        propertyName = $"{propertyName} < {phrase}";
                        break;

                    case "LessThanOrEqualTo":
                        propertyName = $"{propertyName} <= {phrase}";
                        break;
                }
            }
            return propertyName;
        }

        private void UpdateSearchString()
        {
            // Shares _canFilter with Update. While a filter is running, the string is left
            // unchanged and SearchStringUpdated is not raised.
            if (!_canFilter) { return; }
            _canFilter = false;
            try
            {
                var searchString = "";

                if (SearchItems != null && SearchItems.Any() && CurrentSearchItem != null)
                {
                    var propertyName = CurrentSearchItem.PropertyName;
                    var type = CurrentSearchType;
                    var phrase = SearchTerm;

                    var targetProperty = typeof(T).GetPropertyExtended(propertyName);

                    if (targetProperty != null)
                    {
                        // An empty term leaves searchString empty, which later makes
                        // IsSearchCapable false.
                        if (!string.IsNullOrEmpty(phrase))
                        {
                            searchString = BuildSearchString(targetProperty, type, phrase);
                        }
                    }
                    else
                    {
                        // An unknown property name throws; finally still releases _canFilter.
                        throw new Exception($"Property \"{propertyName}\" is not a member of " +
                                            $"type \"{typeof(T).FullName}\"");
                    }
                }
                SearchString = searchString;
                OnSearchStringUpdated(this,null);
            }
            finally
            {
                _canFilter = true;
            }
        }

        public event EventHandler Searching;

        public void OnSearching(object sender, EventArgs e) 
            => Searching?.Invoke(sender, e);

        public event EventHandler SearchCompleted;

        public void OnSearchCompleted(object sender, EventArgs e) 
            => SearchCompleted?.Invoke(sender, e);

        public event EventHandler SearchStringUpdated;

        public void OnSearchStringUpdated(object sender, EventArgs e) 
            => SearchStringUpdated?.Invoke(sender, e);
    }
}
