/*
 * Wraps a WMI event watcher built from a WQL event query and splits what arrives into three
 * events: added, modified and deleted. The constructor only builds the watcher; nothing is
 * delivered until Start is called. Each arrival passes from WatcherEventArrived to
 * EvaluationEvent, which picks ItemsAdded, ItemsModified or ItemsDeleted by the event's class
 * name. The raised event receives the affected instance as its sender.
 */
using System;
using System.Management;

#pragma warning disable CA2201

namespace Prisarex.WMI.Framework
{
    public class WmiEventWatcher : IWmiEventWatcher, IDisposable
    {
        private readonly ManagementScope _ms;
        private ManagementEventWatcher _watcher;
        /// <summary>
        /// Records whether the watcher is running, so that repeated Start or Stop calls do nothing.
        /// </summary>
        private bool _isStarted;
        private bool _disposed;

        public WmiEventWatcher(ManagementScope ms, string query)
        {
            _ms = ms;
            BuildWatcher(query);
        }

        public void Start()
        {
            if (_watcher == null || _isStarted) return;
            _watcher.Start();
            _isStarted = true;
        }

        public void Stop()
        {
            if (_watcher == null || !_isStarted) return;
            _watcher.Stop();
            _isStarted = false;
        }

        public void Update(string query)
        {
            // Stopping before the Query is replaced lets the new query take effect when Start runs
            // again. After Update the watcher is always running, even if it was stopped
            // beforehand.
            Stop();
            _watcher.Query = new WqlEventQuery(query);
            Start();
        }

        private void BuildWatcher(string query)
        {
            _watcher = new ManagementEventWatcher(_ms, new WqlEventQuery(query));
            _watcher.EventArrived += WatcherEventArrived;
            _watcher.Disposed += WatcherDisposed;
            // TimeSpan(0, 0, 120) sets a 120-second timeout.
            _watcher.Options.Timeout = new TimeSpan(0, 0, 120);
        }

        #region Event Handlers

        private void EvaluationEvent(ManagementBaseObject newEvent, EventArrivedEventArgs e)
        {
            if (newEvent == null) return;
            string className = newEvent.ClassPath.ClassName;
            // TargetInstance is the WMI object that was created, changed or removed. It becomes
            // the sender for subscribers, rather than this watcher.
            object targetObject = newEvent.GetPropertyValue("TargetInstance");

            // An event whose class name matches none of the three cases is dropped without raising
            // anything.
            switch( className )
            {
                case "__InstanceModificationEvent":
                    OnItemsModified( targetObject, e );
                    break;
                case "__InstanceCreationEvent":
                    OnItemsAdded( targetObject, e );
                    break;
                case "__InstanceDeletionEvent":
                    OnItemsDeleted( targetObject, e );
                    break;
            }
        }

        public event EventArrivedEventHandler ItemsAdded;
        private void OnItemsAdded(object sender, EventArrivedEventArgs e)
        {
            ItemsAdded?.Invoke(sender, e);
        }

        public event EventArrivedEventHandler ItemsModified;
        private void OnItemsModified(object sender, EventArrivedEventArgs e)
        {
            ItemsModified?.Invoke(sender, e);
        }

        public event EventArrivedEventHandler ItemsDeleted;
        private void OnItemsDeleted(object sender, EventArrivedEventArgs e)
        {
            ItemsDeleted?.Invoke(sender, e);
        }

        private void WatcherEventArrived(object sender, EventArrivedEventArgs e)
        {
            if (e.NewEvent == null) return;
            EvaluationEvent(e.NewEvent, e);
        }

        private static void WatcherDisposed(object sender, EventArgs e) { }

        #endregion

        #region Disposable

        /// <inheritdoc />
        /// <summary>
        /// Dispose management event watcher
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag makes every call after the first return at once.
            if (_disposed) return;
            if (disposing)
            {
                _watcher.Stop();
                _watcher.Dispose();
            }
            Stop();
            _disposed = true;
        }

        #endregion
    }

}
