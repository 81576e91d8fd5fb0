/*
 * Contract for a disposable model holding an array of TData results, sourced from a WMI class and
 * an id, with query updates and a per-object mapper.
 */
using System;
using System.Management;

namespace Prisarex.WMI.Framework
{
    public interface IWmiModelBase<TData> : IDisposable
    {
        TData[] Results { get; set; }

        //Source
        string WmiClass { get; set; }
        string Id { get; set; }

        void Update(int interval = 2);

        void Update<TConfig>(TConfig config = default(TConfig), int interval = 2);

        TData Get(ManagementBaseObject obj);
    }
}
