using Prisarex.Models.Processes;
using Prisarex.WMI.Framework;
using System.Management;

namespace Prisarex.WMI.Processes
{
    /// <summary>
    /// Instantiates a new info provider instance.
    /// </summary>
    public sealed class ThreadInfoProvider : WmiPullModelBase<IThreadInfo, ThreadInfo>, IThreadInfoProvider
    {
        /// <summary>
        /// Raw thread counters; an empty name or process id leaves that filter out.
        /// </summary>
        public ThreadInfoProvider(ManagementScope ms, string name = "", string processId = "") : base(ms)
        {
            WmiClass = "Win32_PerfRawData_PerfProc_Thread";
            Id = processId;
            QueryBuilder = new WmiQueryBuilder<IThreadInfo>(WmiClass)
                .AddProperty(Item => Item.Caption, "Caption")
                .AddProperty(Item => Item.ContextSwitchesPerSec, "ContextSwitchesPersec")
                .AddProperty(Item => Item.Description, "Description")
                .AddProperty(Item => Item.ElapsedTime, "ElapsedTime")
                .AddProperty(Item => Item.IDProcess, "IDProcess")
                .AddProperty(Item => Item.IdThread, "IDThread")
                .AddProperty(Item => Item.Name, "Name")
                .AddProperty(Item => Item.PercentPrivilegedTime, "PercentPrivilegedTime")
                .AddProperty(Item => Item.PercentProcessorTime, "PercentProcessorTime")
                .AddProperty(Item => Item.PercentUserTime, "PercentUserTime")
                .AddProperty(Item => Item.PriorityBase, "PriorityBase")
                .AddProperty(Item => Item.PriorityCurrent, "PriorityCurrent")
                .AddProperty(Item => Item.StartAddress, "StartAddress")
                .AddProperty(Item => Item.ThreadState, "ThreadState")
                .AddProperty(Item => Item.ThreadWaitReason, "ThreadWaitReason")
                .AddProperty(Item => Item.TimestampObject, "Timestamp_Object")
                .AddProperty(Item => Item.TimestampSys100Ns, "Timestamp_Sys100NS");

            if (!string.IsNullOrEmpty(name))
            {
                QueryBuilder.AddClause($"Name='{name.Replace("\\", "\\\\").Replace("'", "\\'")}'");
            }

            if (!string.IsNullOrEmpty(Id))
            {
                QueryBuilder.AddClause($"IDProcess={Id}");
            }

            Update();
        }
    }
}
