/*
 * Holds one set of system performance readings: memory, pool and cache sizes, process, handle and
 * thread counts, processor models and a timestamp. Most values come in pairs of a raw number and a
 * string. Each notifying setter writes through ModelBase's NotifyOfChange, with its backing field
 * passed by ref. InstallDate and MaxProcessMemorySize are plain auto-properties that bypass that
 * call. The constructor seeds most formatted strings with "0" by writing the fields directly, and
 * it creates an empty processor list and a new aggregate processor model.
 */
using System;
using System.Collections.Generic;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.Performance.Models
{
    /// <inheritdoc cref="ModelBase" />
    /// <inheritdoc cref="IPerformanceModel" />
    public class PerformanceModel : ModelBase, IPerformanceModel
    {
        /// <inheritdoc />
        public DateTime InstallDate { get; set; }

        /// <inheritdoc />
        public string MaxProcessMemorySize { get; set; }

        /// <summary>
        /// In this class, backing fields are written only by their own setter and by the
        /// constructor; any direct write to a field skips NotifyOfChange.
        /// </summary>
        private TimeSpan _lastBootTime;
        /// <inheritdoc />
        public TimeSpan LastBootTime
        {
            get => _lastBootTime;
            // The lambda names the property for NotifyOfChange, and the ref lets that call store
            // the value into _lastBootTime; every setter below repeats this shape.
            set => NotifyOfChange(() => LastBootTime, value, ref _lastBootTime);
        }

        /// <summary>
        /// Seeded with "0", while its raw TimeSpan counterpart starts at TimeSpan.Zero.
        /// </summary>
        private string _lastBootTimeFormatted;
        /// <inheritdoc />
        public string LastBootTimeFormatted
        {
            get => _lastBootTimeFormatted;
            set => NotifyOfChange(() => LastBootTimeFormatted, value, ref _lastBootTimeFormatted);
        }

        /// <summary>
        /// Raw and formatted values are separate properties, so a writer must set both; nothing in
        /// this class keeps them in step.
        /// </summary>
        private long _committedBytes;
        /// <inheritdoc />
        public long CommittedBytes
        {
            get => _committedBytes;
            set => NotifyOfChange(() => CommittedBytes, value, ref _committedBytes);
        }

        private string _committedBytesFormatted;
        /// <inheritdoc />
        public string CommittedBytesFormatted
        {
            get => _committedBytesFormatted;
            set => NotifyOfChange(() => CommittedBytesFormatted, value, ref _committedBytesFormatted);
        }

        /// <summary>
        /// Unlike the Formatted strings, this one is not seeded and starts null; so do
        /// PhysicalMemoryUsed, SystemCodeTotalBytes, SystemDriverTotalBytes, FreeSpaceInPagingFiles
        /// and SizeStoredInPagingFiles.
        /// </summary>
        private string _committedBytesUsed;
        /// <inheritdoc />
        public string CommittedBytesUsed
        {
            get => _committedBytesUsed;
            set => NotifyOfChange(() => CommittedBytesUsed, value, ref _committedBytesUsed);
        }

        /// <summary>
        /// Nothing is clamped here; the value is stored as given, and it starts at 0.
        /// </summary>
        private double _committedBytesUsedPercent;
        /// <inheritdoc />
        public double CommittedBytesUsedPercent
        {
            get => _committedBytesUsedPercent;
            set => NotifyOfChange(() => CommittedBytesUsedPercent, value, ref _committedBytesUsedPercent);
        }

        /// <summary>
        /// PhysicalMemory follows the same layout as CommittedBytes: a long, a formatted string
        /// seeded with "0", an unseeded Used string and a Used percent.
        /// </summary>
        private long _physicalMemory;
        /// <inheritdoc />
        public long PhysicalMemory
        {
            get => _physicalMemory;
            set => NotifyOfChange(() => PhysicalMemory, value, ref _physicalMemory);
        }

        private string _physicalMemoryFormatted;
        /// <inheritdoc />
        public string PhysicalMemoryFormatted
        {
            get => _physicalMemoryFormatted;
            set => NotifyOfChange(() => PhysicalMemoryFormatted, value, ref _physicalMemoryFormatted);
        }

        private string _physicalMemoryUsed;
        /// <inheritdoc />
        public string PhysicalMemoryUsed
        {
            get => _physicalMemoryUsed;
            set => NotifyOfChange(() => PhysicalMemoryUsed, value, ref _physicalMemoryUsed);
        }

        private double _physicalMemoryUsedPercent;
        /// <inheritdoc />
        public double PhysicalMemoryUsedPercent
        {
            get => _physicalMemoryUsedPercent;
            set => NotifyOfChange(() => PhysicalMemoryUsedPercent, value, ref _physicalMemoryUsedPercent);
        }

        private double _physicalMemoryUsedPercentOfCommit;
        /// <inheritdoc />
        public double PhysicalMemoryUsedPercentOfCommit
        {
            get => _physicalMemoryUsedPercentOfCommit;
            set => NotifyOfChange(() => PhysicalMemoryUsedPercentOfCommit, value, ref _physicalMemoryUsedPercentOfCommit);
        }

        /// <summary>
        /// The pool and cache sizes follow the same pair pattern; their long values start at 0 and
        /// their strings at "0".
        /// </summary>
        private long _poolNonpagedBytes;
        /// <inheritdoc />
        public long PoolNonpagedBytes
        {
            get => _poolNonpagedBytes;
            set => NotifyOfChange(() => PoolNonpagedBytes, value, ref _poolNonpagedBytes);
        }

        private string _poolNonpagedBytesFormatted;
        /// <inheritdoc />
        public string PoolNonpagedBytesFormatted
        {
            get => _poolNonpagedBytesFormatted;
            set => NotifyOfChange(() => PoolNonpagedBytesFormatted, value, ref _poolNonpagedBytesFormatted);
        }

        private long _poolPagedBytes;
        /// <inheritdoc />
        public long PoolPagedBytes
        {
            get => _poolPagedBytes;
            set => NotifyOfChange(() => PoolPagedBytes, value, ref _poolPagedBytes);
        }

        private string _poolPagedBytesFormatted;
        /// <inheritdoc />
        public string PoolPagedBytesFormatted
        {
            get => _poolPagedBytesFormatted;
            set => NotifyOfChange(() => PoolPagedBytesFormatted, value, ref _poolPagedBytesFormatted);
        }

        private long _poolPagedResidentBytes;
        /// <inheritdoc />
        public long PoolPagedResidentBytes
        {
            get => _poolPagedResidentBytes;
            set => NotifyOfChange(() => PoolPagedResidentBytes, value, ref _poolPagedResidentBytes);
        }

        private string _poolPagedResidentBytesFormatted;
        /// <inheritdoc />
        public string PoolPagedResidentBytesFormatted
        {
            get => _poolPagedResidentBytesFormatted;
            set => NotifyOfChange(() => PoolPagedResidentBytesFormatted, value, ref _poolPagedResidentBytesFormatted);
        }

        private long _cacheBytes;
        /// <inheritdoc />
        public long CacheBytes
        {
            get => _cacheBytes;
            set => NotifyOfChange(() => CacheBytes, value, ref _cacheBytes);
        }

        private string _cacheBytesFormatted;
        /// <inheritdoc />
        public string CacheBytesFormatted
        {
            get => _cacheBytesFormatted;
            set => NotifyOfChange(() => CacheBytesFormatted, value, ref _cacheBytesFormatted);
        }

        private long _systemCacheResidentBytes;
        /// <inheritdoc />
        public long SystemCacheResidentBytes
        {
            get => _systemCacheResidentBytes;
            set => NotifyOfChange(() => SystemCacheResidentBytes, value, ref _systemCacheResidentBytes);
        }

        private string _systemCacheResidentBytesFormatted;
        /// <inheritdoc />
        public string SystemCacheResidentBytesFormatted
        {
            get => _systemCacheResidentBytesFormatted;
            set => NotifyOfChange(() => SystemCacheResidentBytesFormatted, value, ref _systemCacheResidentBytesFormatted);
        }

        private long _systemCodeResidentBytes;
        /// <inheritdoc />
        public long SystemCodeResidentBytes
        {
            get => _systemCodeResidentBytes;
            set => NotifyOfChange(() => SystemCodeResidentBytes, value, ref _systemCodeResidentBytes);
        }

        private string _systemCodeResidentBytesFormatted;
        /// <inheritdoc />
        public string SystemCodeResidentBytesFormatted
        {
            get => _systemCodeResidentBytesFormatted;
            set => NotifyOfChange(() => SystemCodeResidentBytesFormatted, value, ref _systemCodeResidentBytesFormatted);
        }

        private long _systemDriverResidentBytes;
        /// <inheritdoc />
        public long SystemDriverResidentBytes
        {
            get => _systemDriverResidentBytes;
            set => NotifyOfChange(() => SystemDriverResidentBytes, value, ref _systemDriverResidentBytes);
        }

        private string _systemDriverResidentBytesFormatted;
        /// <inheritdoc />
        public string SystemDriverResidentBytesFormatted
        {
            get => _systemDriverResidentBytesFormatted;
            set => NotifyOfChange(() => SystemDriverResidentBytesFormatted, value, ref _systemDriverResidentBytesFormatted);
        }

        /// <summary>
        /// These totals are strings only, with no raw long beside them, and the constructor does
        /// not seed them.
        /// </summary>
        private string _systemCodeTotalBytes;
        /// <inheritdoc />
        public string SystemCodeTotalBytes
        {
            get => _systemCodeTotalBytes;
            set => NotifyOfChange(() => SystemCodeTotalBytes, value, ref _systemCodeTotalBytes);
        }

        private string _systemDriverTotalBytes;
        /// <inheritdoc />
        public string SystemDriverTotalBytes
        {
            get => _systemDriverTotalBytes;
            set => NotifyOfChange(() => SystemDriverTotalBytes, value, ref _systemDriverTotalBytes);
        }

        /// <summary>
        /// Starts as default(DateTime) until a writer sets it; TimestampSys100Ns is a separate
        /// ulong, and nothing here ties the two together.
        /// </summary>
        private DateTime _currentDateTime;
        /// <inheritdoc />
        public DateTime CurrentDateTime
        {
            get => _currentDateTime;
            set => NotifyOfChange(() => CurrentDateTime, value, ref _currentDateTime);
        }

        /// <summary>
        /// Paging-file values are held as strings only, with no numeric counterpart.
        /// </summary>
        private string _freeSpaceInPagingFiles;
        /// <inheritdoc />
        public string FreeSpaceInPagingFiles
        {
            get => _freeSpaceInPagingFiles;
            set => NotifyOfChange(() => FreeSpaceInPagingFiles, value, ref _freeSpaceInPagingFiles);
        }

        private string _sizeStoredInPagingFiles;
        /// <inheritdoc />
        public string SizeStoredInPagingFiles
        {
            get => _sizeStoredInPagingFiles;
            set => NotifyOfChange(() => SizeStoredInPagingFiles, value, ref _sizeStoredInPagingFiles);
        }

        /// <summary>
        /// Counts use int while memory sizes use long; NumberOfProcessesFormatted starts as "0".
        /// </summary>
        private int _numberOfProcesses;
        /// <inheritdoc />
        public int NumberOfProcesses
        {
            get => _numberOfProcesses;
            set => NotifyOfChange(() => NumberOfProcesses, value, ref _numberOfProcesses);
        }

        private string _numberOfProcessesFormatted;
        /// <inheritdoc />
        public string NumberOfProcessesFormatted
        {
            get => _numberOfProcessesFormatted;
            set => NotifyOfChange(() => NumberOfProcessesFormatted, value, ref _numberOfProcessesFormatted);
        }

        /// <summary>
        /// AllProcessors holds one ILogicalProcessorModel apart from the per-processor list; the
        /// constructor gives it a new LogicalProcessorModel, so it starts non-null.
        /// </summary>
        private ILogicalProcessorModel _allProcessors;
        /// <inheritdoc />
        public ILogicalProcessorModel AllProcessors
        {
            get => _allProcessors;
            set => NotifyOfChange(() => AllProcessors, value, ref _allProcessors);
        }

        /// <summary>
        /// A writer may replace the whole list through the setter; adding to the existing list
        /// changes its contents without calling the setter or NotifyOfChange.
        /// </summary>
        private IList<ILogicalProcessorModel> _logicalProcessors;
        /// <inheritdoc />
        public IList<ILogicalProcessorModel> LogicalProcessors
        {
            get => _logicalProcessors;
            set => NotifyOfChange(() => LogicalProcessors, value, ref _logicalProcessors);
        }

        /// <summary>
        /// Handle and thread counts follow the int-plus-string pair; both strings are seeded with
        /// "0".
        /// </summary>
        private int _totalHandles;
        /// <inheritdoc />
        public int TotalHandles
        {
            get => _totalHandles;
            set => NotifyOfChange(() => TotalHandles, value, ref _totalHandles);
        }

        private string _totalHandlesFormatted;
        /// <inheritdoc />
        public string TotalHandlesFormatted
        {
            get => _totalHandlesFormatted;
            set => NotifyOfChange(() => TotalHandlesFormatted, value, ref _totalHandlesFormatted);
        }

        private int _totalThreads;
        /// <inheritdoc />
        public int TotalThreads
        {
            get => _totalThreads;
            set => NotifyOfChange(() => TotalThreads, value, ref _totalThreads);
        }

        private string _totalThreadsFormatted;
        /// <inheritdoc />
        public string TotalThreadsFormatted
        {
            get => _totalThreadsFormatted;
            set => NotifyOfChange(() => TotalThreadsFormatted, value, ref _totalThreadsFormatted);
        }

        private ulong _timestampSys100Ns;
        /// <inheritdoc />
        public ulong TimestampSys100Ns
        {
            get => _timestampSys100Ns;
            set => NotifyOfChange(() => TimestampSys100Ns, value, ref _timestampSys100Ns);
        }

        /// <summary>
        /// Numeric fields keep their zero defaults, and the strings not listed here stay null.
        /// </summary>
        public PerformanceModel()
        {
            // Fields are written directly here, so none of these starting strings goes through
            // NotifyOfChange.
            _lastBootTimeFormatted = "0";
            _committedBytesFormatted = "0";
            _physicalMemoryFormatted = "0";
            _poolNonpagedBytesFormatted = "0";
            _poolPagedBytesFormatted = "0";
            _poolPagedResidentBytesFormatted = "0";
            _cacheBytesFormatted = "0";
            _systemCacheResidentBytesFormatted = "0";
            _systemCodeResidentBytesFormatted = "0";
            _systemDriverResidentBytesFormatted = "0";
            _numberOfProcessesFormatted = "0";
            _totalHandlesFormatted = "0";
            _totalThreadsFormatted = "0";
            // These two go through their setters, so unlike the strings above they pass through
            // NotifyOfChange during construction.
            AllProcessors = new LogicalProcessorModel();
            // LogicalProcessors begins as an empty List, so callers can enumerate it or add to it
            // without a null check.
            LogicalProcessors = new List<ILogicalProcessorModel>();
        }
    }
}
