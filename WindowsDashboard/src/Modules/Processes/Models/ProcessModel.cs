using System;
using static WindowsDashboard.Enums;

namespace WindowsDashboard.Modules.Processes.Models
{
    /// <summary>
    /// One row of the process list and the model of the Info tab. IDProcess starts at -1, which
    /// ProcessController and SingleProcessViewModel read as "not loaded yet".
    /// </summary>
    public class ProcessModel : SystemTimes, IProcessModel
    {
        private string _displayIconPath;
        private bool _isImmersiveProcess;
        private ProcessorUsage _processorUsageLevel;
        private string _commandLine;
        private DateTime _creationDate;
        private string _executablePath;
        private string _owner;
        private int _parentProcessId;
        private string _platform;
        private int[] _processorAffinity;
        private string _processorAffinityFormatted;
        private int _processAffinityOrdinal;
        private int _handleCount;
        private string _handleCountFormatted;
        private long _iODataBytesPerSecRaw;
        private double _iODataBytesPerSec;
        private string _iODataBytesPerSecFormatted;
        private long _iODataOperationsPerSecRaw;
        private double _iODataOperationsPerSec;
        private string _iODataOperationsPerSecFormatted;
        private long _iOReadBytesPerSecRaw;
        private double _iOReadBytesPerSec;
        private string _iOReadBytesPerSecFormatted;
        private long _iOReadOperationsPerSecRaw;
        private double _iOReadOperationsPerSec;
        private string _iOReadOperationsPerSecFormatted;
        private long _readOperationCount;
        private string _readOperationCountFormatted;
        private long _readTransferCount;
        private string _readTransferCountFormatted;
        private long _otherOperationCount;
        private string _otherOperationCountFormatted;
        private long _otherTransferCount;
        private string _otherTransferCountFormatted;
        private long _iOOtherBytesPerSecRaw;
        private double _iOOtherBytesPerSec;
        private string _iOOtherBytesPerSecFormatted;
        private long _iOOtherOperationsPerSecRaw;
        private double _iOOtherOperationsPerSec;
        private string _iOOtherOperationsPerSecFormatted;
        private long _iOWriteBytesPerSecRaw;
        private double _iOWriteBytesPerSec;
        private string _iOWriteBytesPerSecFormatted;
        private long _iOWriteOperationsPerSecRaw;
        private double _iOWriteOperationsPerSec;
        private string _iOWriteOperationsPerSecFormatted;
        private long _kernelModeTime;
        private string _kernelModeTimeFormatted;
        private long _userModeTime;
        private string _userModeTimeFormatted;
        private long _cPUTime;
        private string _cPUTimeFormatted;
        private long _pageFaultsPerSecRaw;
        private double _pageFaultsPerSec;
        private string _pageFaultsPerSecFormatted;
        private int _pageFaults;
        private string _pageFaultsFormatted;
        private string _pageFileBytesFormatted;
        private long _pageFileBytes;
        private long _pageFileBytesPeak;
        private string _pageFileBytesPeakFormatted;
        private int _poolNonpagedBytes;
        private string _poolNonpagedBytesFormatted;
        private int _poolPagedBytes;
        private string _poolPagedBytesFormatted;
        private string _privateBytesFormatted;
        private long _privateBytes;
        private int _quotaNonPagedPoolUsage;
        private string _quotaNonPagedPoolUsageFormatted;
        private int _quotaPeakNonPagedPoolUsage;
        private string _quotaPeakNonPagedPoolUsageFormatted;
        private int _quotaPagedPoolUsage;
        private string _quotaPagedPoolUsageFormatted;
        private int _quotaPeakPagedPoolUsage;
        private string _quotaPeakPagedPoolUsageFormatted;
        private int _threadCount;
        private string _threadCountFormatted;
        private string _virtualBytesFormatted;
        private long _virtualBytes;
        private string _virtualBytesPeakFormatted;
        private long _virtualBytesPeak;
        private string _workingSetFormatted;
        private long _workingSet;
        private long _workingSetPeak;
        private string _workingSetPeakFormatted;
        private string _workingSetPrivateFormatted;
        private long _workingSetPrivate;
        private string _workingSetSharedFormatted;
        private long _workingSetShared;
        private long _writeOperationCount;
        private string _writeOperationCountFormatted;
        private long _writeTransferCount;
        private string _writeTransferCountFormatted;
        private int _sessionId;
        private int _iDProcess = -1;
        private string _name;
        private string _description;
        private ulong _elapsedTime;
        private string _elapsedTimeFormatted;
        private int _priorityBase;
        private string _priorityDescription;

        public string DisplayIconPath { get => _displayIconPath; set => NotifyOfChange(value, ref _displayIconPath); }
        public bool IsImmersiveProcess { get => _isImmersiveProcess; set => NotifyOfChange(value, ref _isImmersiveProcess); }
        public ProcessorUsage ProcessorUsageLevel { get => _processorUsageLevel; set => NotifyOfChange(value, ref _processorUsageLevel); }
        public string CommandLine { get => _commandLine; set => NotifyOfChange(value, ref _commandLine); }
        public DateTime CreationDate { get => _creationDate; set => NotifyOfChange(value, ref _creationDate); }
        public string ExecutablePath { get => _executablePath; set => NotifyOfChange(value, ref _executablePath); }
        public string Owner { get => _owner; set => NotifyOfChange(value, ref _owner); }
        public int ParentProcessId { get => _parentProcessId; set => NotifyOfChange(value, ref _parentProcessId); }
        public string Platform { get => _platform; set => NotifyOfChange(value, ref _platform); }
        public int[] ProcessorAffinity { get => _processorAffinity; set => NotifyOfChange(value, ref _processorAffinity); }
        public string ProcessorAffinityFormatted { get => _processorAffinityFormatted; set => NotifyOfChange(value, ref _processorAffinityFormatted); }
        public int ProcessAffinityOrdinal { get => _processAffinityOrdinal; set => NotifyOfChange(value, ref _processAffinityOrdinal); }
        public int HandleCount { get => _handleCount; set => NotifyOfChange(value, ref _handleCount); }
        public string HandleCountFormatted { get => _handleCountFormatted; set => NotifyOfChange(value, ref _handleCountFormatted); }
        public long IODataBytesPerSecRaw { get => _iODataBytesPerSecRaw; set => NotifyOfChange(value, ref _iODataBytesPerSecRaw); }
        public double IODataBytesPerSec { get => _iODataBytesPerSec; set => NotifyOfChange(value, ref _iODataBytesPerSec); }
        public string IODataBytesPerSecFormatted { get => _iODataBytesPerSecFormatted; set => NotifyOfChange(value, ref _iODataBytesPerSecFormatted); }
        public long IODataOperationsPerSecRaw { get => _iODataOperationsPerSecRaw; set => NotifyOfChange(value, ref _iODataOperationsPerSecRaw); }
        public double IODataOperationsPerSec { get => _iODataOperationsPerSec; set => NotifyOfChange(value, ref _iODataOperationsPerSec); }
        public string IODataOperationsPerSecFormatted { get => _iODataOperationsPerSecFormatted; set => NotifyOfChange(value, ref _iODataOperationsPerSecFormatted); }
        public long IOReadBytesPerSecRaw { get => _iOReadBytesPerSecRaw; set => NotifyOfChange(value, ref _iOReadBytesPerSecRaw); }
        public double IOReadBytesPerSec { get => _iOReadBytesPerSec; set => NotifyOfChange(value, ref _iOReadBytesPerSec); }
        public string IOReadBytesPerSecFormatted { get => _iOReadBytesPerSecFormatted; set => NotifyOfChange(value, ref _iOReadBytesPerSecFormatted); }
        public long IOReadOperationsPerSecRaw { get => _iOReadOperationsPerSecRaw; set => NotifyOfChange(value, ref _iOReadOperationsPerSecRaw); }
        public double IOReadOperationsPerSec { get => _iOReadOperationsPerSec; set => NotifyOfChange(value, ref _iOReadOperationsPerSec); }
        public string IOReadOperationsPerSecFormatted { get => _iOReadOperationsPerSecFormatted; set => NotifyOfChange(value, ref _iOReadOperationsPerSecFormatted); }
        public long ReadOperationCount { get => _readOperationCount; set => NotifyOfChange(value, ref _readOperationCount); }
        public string ReadOperationCountFormatted { get => _readOperationCountFormatted; set => NotifyOfChange(value, ref _readOperationCountFormatted); }
        public long ReadTransferCount { get => _readTransferCount; set => NotifyOfChange(value, ref _readTransferCount); }
        public string ReadTransferCountFormatted { get => _readTransferCountFormatted; set => NotifyOfChange(value, ref _readTransferCountFormatted); }
        public long OtherOperationCount { get => _otherOperationCount; set => NotifyOfChange(value, ref _otherOperationCount); }
        public string OtherOperationCountFormatted { get => _otherOperationCountFormatted; set => NotifyOfChange(value, ref _otherOperationCountFormatted); }
        public long OtherTransferCount { get => _otherTransferCount; set => NotifyOfChange(value, ref _otherTransferCount); }
        public string OtherTransferCountFormatted { get => _otherTransferCountFormatted; set => NotifyOfChange(value, ref _otherTransferCountFormatted); }
        public long IOOtherBytesPerSecRaw { get => _iOOtherBytesPerSecRaw; set => NotifyOfChange(value, ref _iOOtherBytesPerSecRaw); }
        public double IOOtherBytesPerSec { get => _iOOtherBytesPerSec; set => NotifyOfChange(value, ref _iOOtherBytesPerSec); }
        public string IOOtherBytesPerSecFormatted { get => _iOOtherBytesPerSecFormatted; set => NotifyOfChange(value, ref _iOOtherBytesPerSecFormatted); }
        public long IOOtherOperationsPerSecRaw { get => _iOOtherOperationsPerSecRaw; set => NotifyOfChange(value, ref _iOOtherOperationsPerSecRaw); }
        public double IOOtherOperationsPerSec { get => _iOOtherOperationsPerSec; set => NotifyOfChange(value, ref _iOOtherOperationsPerSec); }
        public string IOOtherOperationsPerSecFormatted { get => _iOOtherOperationsPerSecFormatted; set => NotifyOfChange(value, ref _iOOtherOperationsPerSecFormatted); }
        public long IOWriteBytesPerSecRaw { get => _iOWriteBytesPerSecRaw; set => NotifyOfChange(value, ref _iOWriteBytesPerSecRaw); }
        public double IOWriteBytesPerSec { get => _iOWriteBytesPerSec; set => NotifyOfChange(value, ref _iOWriteBytesPerSec); }
        public string IOWriteBytesPerSecFormatted { get => _iOWriteBytesPerSecFormatted; set => NotifyOfChange(value, ref _iOWriteBytesPerSecFormatted); }
        public long IOWriteOperationsPerSecRaw { get => _iOWriteOperationsPerSecRaw; set => NotifyOfChange(value, ref _iOWriteOperationsPerSecRaw); }
        public double IOWriteOperationsPerSec { get => _iOWriteOperationsPerSec; set => NotifyOfChange(value, ref _iOWriteOperationsPerSec); }
        public string IOWriteOperationsPerSecFormatted { get => _iOWriteOperationsPerSecFormatted; set => NotifyOfChange(value, ref _iOWriteOperationsPerSecFormatted); }
        public long KernelModeTime { get => _kernelModeTime; set => NotifyOfChange(value, ref _kernelModeTime); }
        public string KernelModeTimeFormatted { get => _kernelModeTimeFormatted; set => NotifyOfChange(value, ref _kernelModeTimeFormatted); }
        public long UserModeTime { get => _userModeTime; set => NotifyOfChange(value, ref _userModeTime); }
        public string UserModeTimeFormatted { get => _userModeTimeFormatted; set => NotifyOfChange(value, ref _userModeTimeFormatted); }
        public long CPUTime { get => _cPUTime; set => NotifyOfChange(value, ref _cPUTime); }
        public string CPUTimeFormatted { get => _cPUTimeFormatted; set => NotifyOfChange(value, ref _cPUTimeFormatted); }
        public long PageFaultsPerSecRaw { get => _pageFaultsPerSecRaw; set => NotifyOfChange(value, ref _pageFaultsPerSecRaw); }
        public double PageFaultsPerSec { get => _pageFaultsPerSec; set => NotifyOfChange(value, ref _pageFaultsPerSec); }
        public string PageFaultsPerSecFormatted { get => _pageFaultsPerSecFormatted; set => NotifyOfChange(value, ref _pageFaultsPerSecFormatted); }
        public int PageFaults { get => _pageFaults; set => NotifyOfChange(value, ref _pageFaults); }
        public string PageFaultsFormatted { get => _pageFaultsFormatted; set => NotifyOfChange(value, ref _pageFaultsFormatted); }
        public string PageFileBytesFormatted { get => _pageFileBytesFormatted; set => NotifyOfChange(value, ref _pageFileBytesFormatted); }
        public long PageFileBytes { get => _pageFileBytes; set => NotifyOfChange(value, ref _pageFileBytes); }
        public long PageFileBytesPeak { get => _pageFileBytesPeak; set => NotifyOfChange(value, ref _pageFileBytesPeak); }
        public string PageFileBytesPeakFormatted { get => _pageFileBytesPeakFormatted; set => NotifyOfChange(value, ref _pageFileBytesPeakFormatted); }
        public int PoolNonpagedBytes { get => _poolNonpagedBytes; set => NotifyOfChange(value, ref _poolNonpagedBytes); }
        public string PoolNonpagedBytesFormatted { get => _poolNonpagedBytesFormatted; set => NotifyOfChange(value, ref _poolNonpagedBytesFormatted); }
        public int PoolPagedBytes { get => _poolPagedBytes; set => NotifyOfChange(value, ref _poolPagedBytes); }
        public string PoolPagedBytesFormatted { get => _poolPagedBytesFormatted; set => NotifyOfChange(value, ref _poolPagedBytesFormatted); }
        public string PrivateBytesFormatted { get => _privateBytesFormatted; set => NotifyOfChange(value, ref _privateBytesFormatted); }
        public long PrivateBytes { get => _privateBytes; set => NotifyOfChange(value, ref _privateBytes); }
        public int QuotaNonPagedPoolUsage { get => _quotaNonPagedPoolUsage; set => NotifyOfChange(value, ref _quotaNonPagedPoolUsage); }
        public string QuotaNonPagedPoolUsageFormatted { get => _quotaNonPagedPoolUsageFormatted; set => NotifyOfChange(value, ref _quotaNonPagedPoolUsageFormatted); }
        public int QuotaPeakNonPagedPoolUsage { get => _quotaPeakNonPagedPoolUsage; set => NotifyOfChange(value, ref _quotaPeakNonPagedPoolUsage); }
        public string QuotaPeakNonPagedPoolUsageFormatted { get => _quotaPeakNonPagedPoolUsageFormatted; set => NotifyOfChange(value, ref _quotaPeakNonPagedPoolUsageFormatted); }
        public int QuotaPagedPoolUsage { get => _quotaPagedPoolUsage; set => NotifyOfChange(value, ref _quotaPagedPoolUsage); }
        public string QuotaPagedPoolUsageFormatted { get => _quotaPagedPoolUsageFormatted; set => NotifyOfChange(value, ref _quotaPagedPoolUsageFormatted); }
        public int QuotaPeakPagedPoolUsage { get => _quotaPeakPagedPoolUsage; set => NotifyOfChange(value, ref _quotaPeakPagedPoolUsage); }
        public string QuotaPeakPagedPoolUsageFormatted { get => _quotaPeakPagedPoolUsageFormatted; set => NotifyOfChange(value, ref _quotaPeakPagedPoolUsageFormatted); }
        public int ThreadCount { get => _threadCount; set => NotifyOfChange(value, ref _threadCount); }
        public string ThreadCountFormatted { get => _threadCountFormatted; set => NotifyOfChange(value, ref _threadCountFormatted); }
        public string VirtualBytesFormatted { get => _virtualBytesFormatted; set => NotifyOfChange(value, ref _virtualBytesFormatted); }
        public long VirtualBytes { get => _virtualBytes; set => NotifyOfChange(value, ref _virtualBytes); }
        public string VirtualBytesPeakFormatted { get => _virtualBytesPeakFormatted; set => NotifyOfChange(value, ref _virtualBytesPeakFormatted); }
        public long VirtualBytesPeak { get => _virtualBytesPeak; set => NotifyOfChange(value, ref _virtualBytesPeak); }
        public string WorkingSetFormatted { get => _workingSetFormatted; set => NotifyOfChange(value, ref _workingSetFormatted); }
        public long WorkingSet { get => _workingSet; set => NotifyOfChange(value, ref _workingSet); }
        public long WorkingSetPeak { get => _workingSetPeak; set => NotifyOfChange(value, ref _workingSetPeak); }
        public string WorkingSetPeakFormatted { get => _workingSetPeakFormatted; set => NotifyOfChange(value, ref _workingSetPeakFormatted); }
        public string WorkingSetPrivateFormatted { get => _workingSetPrivateFormatted; set => NotifyOfChange(value, ref _workingSetPrivateFormatted); }
        public long WorkingSetPrivate { get => _workingSetPrivate; set => NotifyOfChange(value, ref _workingSetPrivate); }
        public string WorkingSetSharedFormatted { get => _workingSetSharedFormatted; set => NotifyOfChange(value, ref _workingSetSharedFormatted); }
        public long WorkingSetShared { get => _workingSetShared; set => NotifyOfChange(value, ref _workingSetShared); }
        public long WriteOperationCount { get => _writeOperationCount; set => NotifyOfChange(value, ref _writeOperationCount); }
        public string WriteOperationCountFormatted { get => _writeOperationCountFormatted; set => NotifyOfChange(value, ref _writeOperationCountFormatted); }
        public long WriteTransferCount { get => _writeTransferCount; set => NotifyOfChange(value, ref _writeTransferCount); }
        public string WriteTransferCountFormatted { get => _writeTransferCountFormatted; set => NotifyOfChange(value, ref _writeTransferCountFormatted); }
        public int SessionId { get => _sessionId; set => NotifyOfChange(value, ref _sessionId); }
        public int IDProcess { get => _iDProcess; set => NotifyOfChange(value, ref _iDProcess); }
        public string Name { get => _name; set => NotifyOfChange(value, ref _name); }
        public string Description { get => _description; set => NotifyOfChange(value, ref _description); }
        public ulong ElapsedTime { get => _elapsedTime; set => NotifyOfChange(value, ref _elapsedTime); }
        public string ElapsedTimeFormatted { get => _elapsedTimeFormatted; set => NotifyOfChange(value, ref _elapsedTimeFormatted); }
        public int PriorityBase { get => _priorityBase; set => NotifyOfChange(value, ref _priorityBase); }
        public string PriorityDescription { get => _priorityDescription; set => NotifyOfChange(value, ref _priorityDescription); }
    }
}
