/*
 * Flat, serializable record of one process's identity and accumulated data: command line, paths,
 * owner, session, memory quotas, I/O operation and transfer counts, and CPU times. ProcessInfo
 * creates an empty one in its constructor, so callers fill the properties afterwards.
 */
using System.Runtime.Serialization;

namespace Prisarex.Models.Processes
{
	[DataContract]
	public class ProcessDataInfo : IProcessDataInfo
	{
		[DataMember] public string CommandLine { get; set; }
		[DataMember] public string Description { get; set; }
		[DataMember] public string ExecutablePath { get; set; }
		/// <summary>
		/// Handle is kept as a string, unlike ProcessId and ParentProcessId, so compare it as text
		/// rather than as a number.
		/// </summary>
		[DataMember] public string Handle { get; set; }
		[DataMember] public bool IsImmersiveProcess { get; set; }
		/// <summary>
		/// The times and the operation and transfer counts are 64-bit long, while the working-set,
		/// quota and page-fault figures are 32-bit int.
		/// </summary>
		[DataMember] public long KernelModeTime { get; set; }
		[DataMember] public int MaximumWorkingSetSize { get; set; }
		[DataMember] public int MinimumWorkingSetSize { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public long OtherOperationCount { get; set; }
		[DataMember] public long OtherTransferCount { get; set; }
		[DataMember] public string Owner { get; set; }
		[DataMember] public int PageFaults { get; set; }
		[DataMember] public int ParentProcessId { get; set; }
		[DataMember] public int ProcessId { get; set; }
		[DataMember] public int ProcessorAffinity { get; set; }
		[DataMember] public int QuotaNonPagedPoolUsage { get; set; }
		[DataMember] public int QuotaPagedPoolUsage { get; set; }
		[DataMember] public int QuotaPeakNonPagedPoolUsage { get; set; }
		[DataMember] public int QuotaPeakPagedPoolUsage { get; set; }
		[DataMember] public long ReadOperationCount { get; set; }
		[DataMember] public long ReadTransferCount { get; set; }
		[DataMember] public int SessionId { get; set; }
		[DataMember] public ThreadStatus Status { get; set; }
		[DataMember] public long UserModeTime { get; set; }
		[DataMember] public long WriteOperationCount { get; set; }
		[DataMember] public long WriteTransferCount { get; set; }
	}
}
