using System.Management;
using Prisarex.WMI.Framework;

namespace WindowsDashboard.Tests.Wmi
{
    /// <summary>Starts each test on an empty WMI stand-in, with a scope on this machine's root\cimv2.</summary>
    public abstract class WmiTest
    {
        protected readonly ManagementScope Scope = new ManagementScope(@"\\.\root\cimv2", null);

        protected WmiTest()
        {
            WmiRepository.Clear();
        }

        protected static ManagementObject Add(string className, object properties) =>
            WmiRepository.Add(@"root\cimv2", className, properties);

        protected static T[] Pull<T>(IWmiPullModelBase<T> provider)
        {
            provider.Refresh();
            return provider.Results;
        }
    }
}
