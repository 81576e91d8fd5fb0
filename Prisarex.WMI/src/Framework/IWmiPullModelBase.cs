/*
 * Adds a searcher plus on-demand Pull and Refresh to the model contract.
 */
using System.Management;

namespace Prisarex.WMI.Framework
{
    public interface IWmiPullModelBase<TData> : IWmiModelBase<TData>
    {
        ManagementObjectSearcher Searcher { get; }

        void Pull();

        void Refresh();
    }
}
