/*
 * Disposable watcher contract: start, stop, replace the query text, and separate events for added,
 * modified and deleted items.
 */
using System;
using System.Management;

namespace Prisarex.WMI.Framework
{
    public interface IWmiEventWatcher : IDisposable
    {
        void Start();

        void Stop();

        void Update(string query);

        event EventArrivedEventHandler ItemsAdded;

        event EventArrivedEventHandler ItemsModified;

        event EventArrivedEventHandler ItemsDeleted;
    }
}
