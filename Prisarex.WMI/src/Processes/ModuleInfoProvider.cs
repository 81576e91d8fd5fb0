/*
 * Lists the modules loaded by processes through the WMI CIM_ProcessExecutable association, reading
 * Antecedent, Dependent and BaseAddress; the constructor sets the query and calls Update, and
 * Refresh rebuilds Results from the searcher.
 */
using Prisarex.Models.Processes;
using Prisarex.WMI.Framework;
using System.Linq;
using System.Management;

namespace Prisarex.WMI.Processes
{
    /// <summary>
    /// Instantiates a new info provider instance.
    /// </summary>
    public sealed class ModuleInfoProvider : WmiPullModelBase<IModuleInfo, ModuleInfo>, IModuleInfoProvider
    {
        public ModuleInfoProvider(ManagementScope ms) : base(ms)
        {
            WmiClass = "CIM_ProcessExecutable";
            Query = $"SELECT Antecedent, Dependent, BaseAddress FROM {WmiClass}";
            Update(2);
        }

        public override void Refresh()
        {
            Results = ProcessOperation.GetModuleData(Searcher).ToArray();
        }
    }
}
