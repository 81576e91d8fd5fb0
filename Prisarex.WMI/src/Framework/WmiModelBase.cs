using System;
using System.Linq;

namespace Prisarex.WMI.Framework
{
    using System;
    using System.Management;
    

    /// <inheritdoc />
    public abstract class WmiModelBase<TData, TDataModel> : IWmiModelBase<TData>, IDisposable where TDataModel: TData, new()
    {
        private bool _disposed;

        /// <summary>
        /// Updates the Info object with information from the
        /// CIM using the specified Query.
        /// </summary>
        public abstract void Update(int interval = 2);
        /// <summary>
        /// Array of results received from WMI
        /// </summary>
        public TData[] Results { get; set; }
        /// <summary>
        /// The WMI Class
        /// </summary>
        public string WmiClass { get; set; }
        /// <summary>
        /// Gets or sets the ID of the WMI Model Instance
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Internal Query Builder object
        /// </summary>
        internal IWmiQueryBuilder<TData> QueryBuilder { get; set; }

        /// <inheritdoc />
        protected WmiModelBase()
        {
            // Starts empty rather than null so callers can enumerate before the first Update;
            // after Dispose(true) it is null.
            Results = new TData[0];
        }
        /// <summary>
        /// Gets result with configuration to change query time for this update.
        /// </summary>
        /// <typeparam name="TConfig">The Configuration Type.</typeparam>
        /// <param name="config">The Configuration object.</param>
        /// <param name="interval">The time to wait before executing query.</param>
        public virtual void Update<TConfig>(TConfig config = default(TConfig), int interval = 2)
        {
            // For a value-type TConfig the default is never null, so the builder is always
            // reconfigured.
            if (config != null)
            {
                QueryBuilder.Update(config, interval);
            }
            // The interval given here only reaches QueryBuilder when a config is supplied; this
            // call always runs the query with Update's default interval of 2.
            this.Update();
        }
        /// <summary>
        /// Processes a <see cref="ManagementObject"/> and returns a CIMInfo Object.
        /// </summary>
        /// <param name="obj">The ManagementObject to process.</param>
        public virtual TData Get(ManagementBaseObject obj)
        {
            return GetResult(obj);
        }
        /// <summary>
        /// Returns the <see cref="TDataModel"/> from provided Object
        /// </summary>
        internal TDataModel GetResult(ManagementBaseObject obj)
        {
            var model = new TDataModel();

            // Set Properties
            foreach (var q in this.QueryBuilder.Properties.Where(x => x.IsActive))
            {
                // Only properties marked active are read; every other field keeps the default from
                // TDataModel's constructor.
                object value = obj.GetPropertyValue(q.WmiPropertyName);

                // Process the property
                PropertyOperation.ProcessWmiProperty(model, value, q.PropertyName);
            }

            return model;
        }

        #region Disposal

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
        public virtual void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">Set to true to free both managed and unmanaged
        /// resources, false to only free unmanaged resources.</param>
        public virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls a no-op.
            if (_disposed) return;

            if (disposing)
            {
                // Results is cleared only on the explicit Dispose path, never from the finalizer.
                this.Results = null;
            }

            this._disposed = true;
        }
        /// <summary>
        /// Finalizer
        /// </summary>
        ~WmiModelBase()
        {
            this.Dispose(false);
        }

        #endregion
    }
}
