/*
 * Base for models that fetch WMI results on demand. The constructor creates one searcher bound to
 * the scope. Update copies the builder's query text into that searcher, and Pull enumerates the
 * searcher, maps each object through GetResult and replaces Results as a whole. Subclasses set
 * QueryBuilder and call Update before pulling, as EventInfoProvider.UpdateQuery does. Dispose
 * releases the searcher once and then hands off to the base.
 */
using System.Collections.Generic;
using System.Management;
using Prisarex.Extensions;

namespace Prisarex.WMI.Framework
{
    public abstract class WmiPullModelBase<TData, TDataModel> : WmiModelBase<TData, TDataModel>, IWmiPullModelBase<TData> where TDataModel : TData, new()
    {
        #region Fields

        private bool _disposed;

        #endregion

        #region Events

        #endregion

        #region Properties

        internal string Query { get; set; }

        public ManagementObjectSearcher Searcher { get; }

        #endregion

        #region Methods

        //-------------------------------Constructor--------------------------------\\
        protected WmiPullModelBase(ManagementScope ms, bool isForwardOnly = true)
        {
            // The searcher is rewindable only when the caller asks for one that is not
            // forward-only; the other enumeration options are the same for every subclass.
            Searcher = new ManagementObjectSearcher(ms, null, new EnumerationOptions { DirectRead = true, EnsureLocatable = false, EnumerateDeep = false, ReturnImmediately = true, Rewindable = !isForwardOnly });
        }

        public override void Update(int interval = 2)
        {
            if (Searcher == null)
            {
                return;
            }

            // Without a builder, the last Query string is reused, so a Query set directly stays in
            // force.
            Query = QueryBuilder != null ? QueryBuilder.Build() : Query;
            Searcher.Query = new ObjectQuery(Query);
        }

        public virtual void Pull()
        {
            if (Searcher == null)
            {
                return;
            }

            var data = new List<TData>();

            try
            {
                //https://msdn.microsoft.com/en-us/library/aa392263(v=vs.85).aspx
                using (var results = Searcher.Get())
                foreach (var item in results)
                {
                    // GetResult comes from the base class; a null result skips that object instead
                    // of failing the whole pull.
                    var model = GetResult(item);

                    if (model == null)
                    {
                        continue;
                    }

                    data.Add(model);
                }

                // Results is replaced only after the whole enumeration succeeds; on any exception
                // the catch below keeps the previous array.
                Results = data.ToArray();
            }
            catch
            {
                //ignore failure
            }
        }

        public virtual void Refresh()
        {
            Pull();
        }

        public override void Dispose(bool disposing)
        {
            // This guard makes any Dispose call after the first, including one from the finalizer,
            // do nothing.
            if (_disposed)
                return;

            if (disposing)
            {
                // The searcher is disposed only on the explicit path, never from the finalizer.
                Searcher?.Dispose();
            }

            base.Dispose(disposing);

            //set state to disposed
            _disposed = true;
        }

        ~WmiPullModelBase()
        {
            Dispose(false);
        }

        #endregion
    }
}
