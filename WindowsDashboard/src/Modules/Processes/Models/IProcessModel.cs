/*
 * Full per-process record: identity, command line, owner, parent, platform and affinity, I/O rates
 * and totals, CPU times, memory, paging, pool and quota sizes, thread and handle counts, virtual
 * bytes and working set. Most rates come in three forms: a long ending in Raw, a double and a
 * string ending in Formatted. The interface leaves the conversion between them to whoever fills
 * the model. Through IProcessModelBase and ISystemTimes it also carries ID, name, priority,
 * elapsed time and the processor time triple with its timestamp.
 */
namespace WindowsDashboard.Modules.Processes.Models
{
	#region Namespaces

	using System;
	using static WindowsDashboard.Enums;
	using Prisarex.Extensions.MVVM.Interfaces;

	#endregion

	public interface IProcessModel : IProcessModelBase, ISystemTimes
	{
		#region Public Properties


		string DisplayIconPath { get; set; }

		/// <summary>
		/// Used to determine what process is a Windows Application
		/// </summary>
		bool IsImmersiveProcess { get; set; }

		/// <summary>
		/// ProcessorUsage comes from WindowsDashboard.Enums through the static using above.
		/// </summary>
		ProcessorUsage ProcessorUsageLevel { get; set; }

		/// <summary>
		/// Command line used to start up the process
		/// </summary>
		string CommandLine { get; set; }

		DateTime CreationDate { get; set; }

		string ExecutablePath { get; set; }

		/// <summary>
		/// The Username/Domain of the user that started the process
		/// </summary>
		string Owner { get; set; }

		/// <summary>
		/// If the proces ID is 0 (IDLE or SYSTEM only), parent process (if any) may have exited and already recycled the process ID.
		/// </summary>
		int ParentProcessId { get; set; }

		string Platform { get; set; }

		/// <summary>
		/// Affinity is held three ways, as an int array, a formatted string and an int ordinal;
		/// none is derived from the others here, so all three must be updated together.
		/// </summary>
		int[] ProcessorAffinity { get; set; }

		string ProcessorAffinityFormatted { get; set; }

		int ProcessAffinityOrdinal { get; set; }
		
		#region Process Handles

		int HandleCount { get; set; }

		string HandleCountFormatted { get; set; }

		#endregion
		#region I/O Data

		/// <summary>
		/// Each I/O group repeats the Raw long, double and Formatted string triple, once for bytes
		/// and once for operations per second.
		/// </summary>
		long IODataBytesPerSecRaw { get; set; }

		double IODataBytesPerSec { get; set; }

		string IODataBytesPerSecFormatted { get; set; }

		long IODataOperationsPerSecRaw { get; set; }

		double IODataOperationsPerSec { get; set; }

		string IODataOperationsPerSecFormatted { get; set; }

		#endregion
		#region I/O Read

		long IOReadBytesPerSecRaw { get; set; }

		double IOReadBytesPerSec { get; set; }

		string IOReadBytesPerSecFormatted { get; set; }

		long IOReadOperationsPerSecRaw { get; set; }

		double IOReadOperationsPerSec { get; set; }

		string IOReadOperationsPerSecFormatted { get; set; }

		/// <summary>
		/// Read totals are plain longs with formatted strings, unlike the per-second triples above
		/// them.
		/// </summary>
		long ReadOperationCount { get; set; }

		string ReadOperationCountFormatted { get; set; }

		long ReadTransferCount { get; set; }

		string ReadTransferCountFormatted { get; set; }

		#endregion
		#region I/O Other

		long OtherOperationCount { get; set; }

		string OtherOperationCountFormatted { get; set; }

		long OtherTransferCount { get; set; }

		string OtherTransferCountFormatted { get; set; }

		long IOOtherBytesPerSecRaw { get; set; }

		double IOOtherBytesPerSec { get; set; }

		string IOOtherBytesPerSecFormatted { get; set; }

		long IOOtherOperationsPerSecRaw { get; set; }

		double IOOtherOperationsPerSec { get; set; }

		string IOOtherOperationsPerSecFormatted { get; set; }

		#endregion
		#region I/O Write

		long IOWriteBytesPerSecRaw { get; set; }

		double IOWriteBytesPerSec { get; set; }

		string IOWriteBytesPerSecFormatted { get; set; }

		long IOWriteOperationsPerSecRaw { get; set; }

		double IOWriteOperationsPerSec { get; set; }

		string IOWriteOperationsPerSecFormatted { get; set; }

		#endregion
		
		#region CPU Utilization

		/// <summary>
		/// Kernel, user and CPU times are longs with formatted strings; CPUTime is its own member
		/// and is not declared as the sum of the other two.
		/// </summary>
		long KernelModeTime { get; set; }

		string KernelModeTimeFormatted { get; set; }

		long UserModeTime { get; set; }

		string UserModeTimeFormatted { get; set; }

		long CPUTime { get; set; }

		string CPUTimeFormatted { get; set; }

		#endregion
		#region Memory

		long PageFaultsPerSecRaw { get; set; }

		double PageFaultsPerSec { get; set; }

		string PageFaultsPerSecFormatted { get; set; }

		/// <summary>
		/// PageFaults is an int count, while PageFaultsPerSec follows the Raw, double and Formatted
		/// triple.
		/// </summary>
		int PageFaults { get; set; }

		string PageFaultsFormatted { get; set; }

		string PageFileBytesFormatted { get; set; }

		long PageFileBytes { get; set; }

		long PageFileBytesPeak { get; set; }

		string PageFileBytesPeakFormatted { get; set; }

		/// <summary>
		/// Pool and quota sizes here are int, so each holds at most 2,147,483,647; the pool totals
		/// in IPerformanceModel use long.
		/// </summary>
		int PoolNonpagedBytes { get; set; }

		string PoolNonpagedBytesFormatted { get; set; }

		int PoolPagedBytes { get; set; }

		string PoolPagedBytesFormatted { get; set; }

		string PrivateBytesFormatted { get; set; }

		long PrivateBytes { get; set; }


		int QuotaNonPagedPoolUsage { get; set; }

		string QuotaNonPagedPoolUsageFormatted { get; set; }

		int QuotaPeakNonPagedPoolUsage { get; set; }

		string QuotaPeakNonPagedPoolUsageFormatted { get; set; }

		int QuotaPagedPoolUsage { get; set; }

		string QuotaPagedPoolUsageFormatted { get; set; }

		int QuotaPeakPagedPoolUsage { get; set; }

		string QuotaPeakPagedPoolUsageFormatted { get; set; }
		#endregion
		#region Threads

		int ThreadCount { get; set; }

		string ThreadCountFormatted { get; set; }

		#endregion
		#region Virtual Bytes

		string VirtualBytesFormatted { get; set; }

		long VirtualBytes { get; set; }

		string VirtualBytesPeakFormatted { get; set; }

		long VirtualBytesPeak { get; set; }

		#endregion
		#region Working Set

		string WorkingSetFormatted { get; set; }

		long WorkingSet { get; set; }

		long WorkingSetPeak { get; set; }

		string WorkingSetPeakFormatted { get; set; }

		string WorkingSetPrivateFormatted { get; set; }

		long WorkingSetPrivate { get; set; }

		string WorkingSetSharedFormatted { get; set; }

		long WorkingSetShared { get; set; }
				
		#endregion

		/// <summary>
		/// Write totals sit outside the I/O Write region but follow the same long-and-formatted
		/// pattern as the read totals.
		/// </summary>
		long WriteOperationCount { get; set; }

		string WriteOperationCountFormatted { get; set; }

		long WriteTransferCount { get; set; }

		string WriteTransferCountFormatted { get; set; }

		/// <summary>
		/// SessionId is an int with no formatted companion.
		/// </summary>
		int SessionId { get; set; }



		#endregion
	}
}
