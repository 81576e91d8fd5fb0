/*
 * Holds system-wide time counters, each in three forms (a raw long, a double and a formatted
 * string) for privileged, user and processor time, plus a timestamp. Every property is written
 * through NotifyOfChange with its name passed as a string literal, so renaming a property means
 * updating the matching string. Nothing here computes the double or formatted values from the raw
 * ones; whoever fills this object sets all three.
 */
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.Processes.Models
{
    public class SystemTimes : ModelBase, ISystemTimes
    {
        private long _percentPrivilegedTimeRaw;
        private double _percentPrivilegedTime;
        private string _percentPrivilegedTimeFormatted;
        private long _percentUserTimeRaw;
        private double _percentUserTime;
        private string _percentUserTimeFormatted;
        private long _percentProcessorTimeRaw;
        private double _percentProcessorTime;
        private string _percentProcessorTimeFormatted;
        /// <summary>
        /// Unsigned, unlike the signed raw counters above it.
        /// </summary>
        private ulong _timestampSys100Ns;

        public long PercentPrivilegedTimeRaw
        {
            get => _percentPrivilegedTimeRaw;
            set => NotifyOfChange(value, ref _percentPrivilegedTimeRaw, "PercentPrivilegedTimeRaw");
        }

        public double PercentPrivilegedTime
        {
            get => _percentPrivilegedTime;
            set => NotifyOfChange(value, ref _percentPrivilegedTime, "PercentPrivilegedTime");
        }

        public string PercentPrivilegedTimeFormatted
        {
            get => _percentPrivilegedTimeFormatted;
            set => NotifyOfChange(value, ref _percentPrivilegedTimeFormatted, "PercentPrivilegedTimeFormatted");
        }

        public long PercentUserTimeRaw
        {
            get => _percentUserTimeRaw;
            set => NotifyOfChange(value, ref _percentUserTimeRaw, "PercentUserTimeRaw");
        }

        public double PercentUserTime
        {
            get => _percentUserTime;
            set => NotifyOfChange(value, ref _percentUserTime, "PercentUserTime");
        }

        public string PercentUserTimeFormatted
        {
            get => _percentUserTimeFormatted;
            set => NotifyOfChange(value, ref _percentUserTimeFormatted, "PercentUserTimeFormatted");
        }

        public long PercentProcessorTimeRaw
        {
            get => _percentProcessorTimeRaw;
            set => NotifyOfChange(value, ref _percentProcessorTimeRaw, "PercentProcessorTimeRaw");
        }

        public double PercentProcessorTime
        {
            get => _percentProcessorTime;
            set => NotifyOfChange(value, ref _percentProcessorTime, "PercentProcessorTime");
        }

        public string PercentProcessorTimeFormatted
        {
            get => _percentProcessorTimeFormatted;
            set => NotifyOfChange(value, ref _percentProcessorTimeFormatted, "PercentProcessorTimeFormatted");
        }

        public ulong TimestampSys100Ns
        {
            get => _timestampSys100Ns;
            set => NotifyOfChange(value, ref _timestampSys100Ns, "TimestampSys100Ns");
        }

        /// <summary>
        /// The three formatted strings start as "-" instead of null; the raw and double values and
        /// TimestampSys100Ns stay at their default of zero.
        /// </summary>
        public SystemTimes()
        {
            // Assigned to fields, not properties, so these defaults never go through
            // NotifyOfChange.
            _percentPrivilegedTimeFormatted = "-";
            _percentUserTimeFormatted = "-";
            _percentProcessorTimeFormatted = "-";
        }
    }
}
