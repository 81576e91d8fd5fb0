/*
 * Base data contract of per-process performance counters: id, name, elapsed time, base priority,
 * processor-time percentages and two timestamps. ModuleInfo extends it, and the inherited members
 * are serialized along with ModuleInfo's own.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.Processes
{
	[DataContract]
	public class ProcessInfoBase : IProcessInfoBase
	{
		[DataMember] public int IDProcess { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public string Description { get; set; }
		[DataMember] public ulong ElapsedTime { get; set; }
		[DataMember] public int PriorityBase { get; set; }
		[DataMember] public long PercentPrivilegedTime { get; set; }
		[DataMember] public long PercentProcessorTime { get; set; }
		[DataMember] public long PercentUserTime { get; set; }
		[DataMember] public ulong TimestampSys100Ns { get; set; }
		[DataMember] public ulong TimestampObject { get; set; }
	}
}
