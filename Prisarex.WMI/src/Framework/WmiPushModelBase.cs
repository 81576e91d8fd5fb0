/*
 * Keeps the Results array in step with WMI change events instead of re-querying. CreateWatcher
 * stores the match function, builds Query from QueryBuilder, and routes the watcher's added,
 * modified and deleted events to AddItem, ModifyItem and RemoveItem. Each handler turns the
 * event's object into a TData through Get and then changes Results under _resultsLock. Update
 * needs CreateWatcher to have run first, because it uses the watcher directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Prisarex.WMI.Framework
{
    /// <summary>
    /// Base watcher class for receiving WMI events
    /// </summary>
    /// <typeparam name="TData"></typeparam>
    /// <typeparam name="TDataModel"></typeparam>
    public abstract class WmiPushModelBase<TData, TDataModel> : WmiModelBase<TData, TDataModel>, IWmiPushModelBase<TData> where TDataModel : TData, new()
    {
        private readonly ManagementScope _ms;
        /// <summary>
        /// Given a freshly converted item, returns the element of Results that the item stands for,
        /// or null. ModifyItem finds that element with IndexOf, so the function must return the
        /// stored element itself or one equal to it.
        /// </summary>
        private Func<TData, TData> _matchEvaluationFunc;
        // The event handlers run on thread-pool threads; each change to Results is made under this
        // lock so that one handler cannot overwrite another's.
        private readonly object _resultsLock = new object();

        /// <summary>
        /// Get the WMI query for the model
        /// </summary>
        internal string Query { get; set; }

        /// <summary>
        /// Get the event watcher
        /// </summary>
        internal IWmiEventWatcher EventWatcher { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ms"></param>
        protected WmiPushModelBase(ManagementScope ms)
        {
            _ms = ms;
        }

        /// <summary>
        /// Create the watcher for processing changes
        /// </summary>
        /// <param name="pollingInterval"></param>
        /// <param name="getMatchFunc"></param>
        internal void CreateWatcher(int pollingInterval, Func<TData, TData> getMatchFunc)
        {
            _matchEvaluationFunc = getMatchFunc;
            this.Query = this.QueryBuilder.Build();
            this.EventWatcher = new WmiEventWatcher(_ms, this.Query);
            // The handlers read the WMI object from the sender, not from the event args. A sender
            // that is not a ManagementBaseObject becomes null through as, and the handler's null
            // check drops it.
            this.EventWatcher.ItemsAdded += (s, e) => this.AddItem(s as ManagementBaseObject);
            this.EventWatcher.ItemsModified += (s, e) => this.ModifyItem(s as ManagementBaseObject);
            this.EventWatcher.ItemsDeleted += (s, e) => this.RemoveItem(s as ManagementBaseObject);
        }

        /// <summary>
        /// Update results
        /// </summary>
        /// <param name="interval"></param>
        public override void Update(int interval = 2)
        {
            // The query is rebuilt when a builder is set and otherwise kept as it is. The watcher
            // is stopped before the query changes and started again afterwards.
            this.Query = this.QueryBuilder != null ? this.QueryBuilder.Build() : this.Query;
            this.EventWatcher.Stop();
            this.EventWatcher.Update(this.Query);
            this.EventWatcher.Start();
        }

        /// <summary>
        /// Start watching for changes
        /// </summary>
        public void Start()
        {
            // The null-conditional call makes this do nothing before CreateWatcher.
            this.EventWatcher?.Start();
        }

        /// <summary>
        /// Stop watching for changes
        /// </summary>
        public void Stop()
        {
            this.EventWatcher?.Stop();
        }

        private void AddItem(ManagementBaseObject obj)
        {
            if (obj == null) return;

            TData item = this.Get(obj);

            if (item == null) return;

            // Results is replaced by a new array rather than grown in place, so a caller holding
            // the old array sees it unchanged. For example, three items become a new four-item
            // array.
            lock (_resultsLock)
            {
                var list = this.Results.ToList();
                list.Add(item);
                this.Results = list.ToArray();
            }
        }

        private void ModifyItem(ManagementBaseObject obj)
        {
            if (obj == null) return;
            if (_matchEvaluationFunc == null) return;

            TData item = this.Get(obj);
            if (item == null) return;

            lock (_resultsLock)
            {
                // An item with no match is treated as new. AddItem then takes the same lock again,
                // which a Monitor lock allows on the same thread.
                var match = _matchEvaluationFunc(item);

                if (match != null)
                {
                    var list = this.Results.ToList();
                    int index = list.IndexOf(match);

                    if (index == -1) return;

                    // Unlike add and remove, this writes into the current array in place.
                    this.Results[index] = item;
                }
                else
                {
                    this.AddItem(obj);
                }
            }
        }

        private void RemoveItem(ManagementBaseObject obj)
        {
            if (obj == null) return;
            if (_matchEvaluationFunc == null) return;

            TData item = this.Get(obj);

            if (item == null) return;

            lock (_resultsLock)
            {
                var match = _matchEvaluationFunc(item);

                if (match == null) return;

                var list = this.Results.ToList();
                // List.Remove drops only the first equal element, so a duplicate entry stays in
                // Results.
                list.Remove(match);
                this.Results = list.ToArray();
            }
        }

        private bool _disposed;

        public override void Dispose(bool disposing)
        {
            // A second call returns at once. The finalizer passes false, so the watcher is left
            // alone and only the base's cleanup runs.
            if (_disposed) return;

            if (disposing)
            {
                this.EventWatcher?.Dispose();
            }
            base.Dispose(disposing);
            _disposed = true;
        }

        ~WmiPushModelBase()
        {
            this.Dispose(false);
        }
    }
}
