namespace WindowsDashboard.Modules.Processes.Models
{
    /// <summary>
    /// One row of the Threads tab.
    /// </summary>
    public class ThreadModel : SystemTimes, IThreadModel
    {
        private long _iDThread;
        private string _caption;
        private string _contextSwitchesPerSecFormatted;
        private long _contextSwitchesPerSecRaw;
        private double _contextSwitchesPerSec;
        private int _priorityCurrent;
        private string _priorityCurrentDescription;
        private long _startAddress;
        private int _threadState;
        private string _threadStateDescription;
        private string _threadStateTooltip;
        private int _threadWaitReason;
        private string _threadWaitReasonDescription;
        private int _iDProcess;
        private string _name;
        private string _description;
        private ulong _elapsedTime;
        private string _elapsedTimeFormatted;
        private int _priorityBase;
        private string _priorityDescription;

        public long IDThread { get => _iDThread; set => NotifyOfChange(value, ref _iDThread); }
        public string Caption { get => _caption; set => NotifyOfChange(value, ref _caption); }
        public string ContextSwitchesPerSecFormatted { get => _contextSwitchesPerSecFormatted; set => NotifyOfChange(value, ref _contextSwitchesPerSecFormatted); }
        public long ContextSwitchesPerSecRaw { get => _contextSwitchesPerSecRaw; set => NotifyOfChange(value, ref _contextSwitchesPerSecRaw); }
        public double ContextSwitchesPerSec { get => _contextSwitchesPerSec; set => NotifyOfChange(value, ref _contextSwitchesPerSec); }
        public int PriorityCurrent { get => _priorityCurrent; set => NotifyOfChange(value, ref _priorityCurrent); }
        public string PriorityCurrentDescription { get => _priorityCurrentDescription; set => NotifyOfChange(value, ref _priorityCurrentDescription); }
        public long StartAddress { get => _startAddress; set => NotifyOfChange(value, ref _startAddress); }
        public int ThreadState { get => _threadState; set => NotifyOfChange(value, ref _threadState); }
        public string ThreadStateDescription { get => _threadStateDescription; set => NotifyOfChange(value, ref _threadStateDescription); }
        public string ThreadStateTooltip { get => _threadStateTooltip; set => NotifyOfChange(value, ref _threadStateTooltip); }
        public int ThreadWaitReason { get => _threadWaitReason; set => NotifyOfChange(value, ref _threadWaitReason); }
        public string ThreadWaitReasonDescription { get => _threadWaitReasonDescription; set => NotifyOfChange(value, ref _threadWaitReasonDescription); }
        public int IDProcess { get => _iDProcess; set => NotifyOfChange(value, ref _iDProcess); }
        public string Name { get => _name; set => NotifyOfChange(value, ref _name); }
        public string Description { get => _description; set => NotifyOfChange(value, ref _description); }
        public ulong ElapsedTime { get => _elapsedTime; set => NotifyOfChange(value, ref _elapsedTime); }
        public string ElapsedTimeFormatted { get => _elapsedTimeFormatted; set => NotifyOfChange(value, ref _elapsedTimeFormatted); }
        public int PriorityBase { get => _priorityBase; set => NotifyOfChange(value, ref _priorityBase); }
        public string PriorityDescription { get => _priorityDescription; set => NotifyOfChange(value, ref _priorityDescription); }
    }
}
