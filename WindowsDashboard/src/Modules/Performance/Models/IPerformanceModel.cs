/*
 * System-wide performance snapshot for binding: install and boot times, commit and physical memory
 * with used percentages, kernel pool and cache sizes, paging file figures, and process, handle and
 * thread counts. It also holds one processor model of its own and a list of logical processor
 * models. Numeric values have string companions ending in Formatted or Used that the interface
 * does not derive, so whoever fills it sets each one separately.
 */
namespace WindowsDashboard.Modules.Performance.Models
{
	using System;
	using System.Collections.Generic;
	using Prisarex.Extensions.MVVM.Interfaces;

	public interface IPerformanceModel : IModelBase, INotify
	{
		#region Public Properties

		DateTime InstallDate { get; set; }

		string MaxProcessMemorySize { get; set; }

		/// <summary>
		/// LastBootTime is a TimeSpan, unlike InstallDate and CurrentDateTime, which are DateTime
		/// values.
		/// </summary>
		TimeSpan LastBootTime { get; set; }

		string LastBootTimeFormatted { get; set; }

		long CommittedBytes { get; set; }

		string CommittedBytesFormatted { get; set; }

		string CommittedBytesUsed { get; set; }

		double CommittedBytesUsedPercent { get; set; }

		long PhysicalMemory { get; set; }

		string PhysicalMemoryFormatted { get; set; }

		string PhysicalMemoryUsed { get; set; }

		double PhysicalMemoryUsedPercent { get; set; }

		double PhysicalMemoryUsedPercentOfCommit { get; set; }

		long PoolNonpagedBytes { get; set; }

		string PoolNonpagedBytesFormatted { get; set; }

		long PoolPagedBytes { get; set; }

		string PoolPagedBytesFormatted { get; set; }

		long PoolPagedResidentBytes { get; set; }

		string PoolPagedResidentBytesFormatted { get; set; }

		long CacheBytes { get; set; }

		string CacheBytesFormatted { get; set; }

		long SystemCacheResidentBytes { get; set; }

		string SystemCacheResidentBytesFormatted { get; set; }

		long SystemCodeResidentBytes { get; set; }

		string SystemCodeResidentBytesFormatted { get; set; }

		long SystemDriverResidentBytes { get; set; }

		string SystemDriverResidentBytesFormatted { get; set; }

		string SystemCodeTotalBytes { get; set; }

		string SystemDriverTotalBytes { get; set; }

		DateTime CurrentDateTime { get; set; }

		string FreeSpaceInPagingFiles { get; set; }

		string SizeStoredInPagingFiles { get; set; }

		int NumberOfProcesses { get; set; }

		string NumberOfProcessesFormatted { get; set; }

		/// <summary>
		/// AllProcessors is its own property, apart from the LogicalProcessors list, so code that
		/// walks the list must read it separately.
		/// </summary>
		ILogicalProcessorModel AllProcessors { get; set; }

		IList<ILogicalProcessorModel> LogicalProcessors { get; set; }

		int TotalHandles { get; set; }

		string TotalHandlesFormatted { get; set; }

		int TotalThreads { get; set; }

		string TotalThreadsFormatted { get; set; }

		ulong TimestampSys100Ns { get; set; }

		#endregion
	}
}
