/*
 * Holds one CPU time sample for a logical processor, or for the aggregate of all processors, as
 * the performance page shows it. Each sample has the raw counters with their timestamp, the
 * percentages derived from them, and those percentages as text. PerformanceViewModel.ProcessData
 * reads the stored raw counters and timestamp as the previous sample, computes new percentages
 * against them, and only then overwrites them. Every setter goes through NotifyOfChange, so views
 * bound to these properties follow each refresh.
 */
#region using

using System.Linq.Expressions;
using Prisarex.Extensions.MVVM.Models;
using Prisarex.Extensions;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.Performance.Models
{
    public class LogicalProcessorModel : ModelBase, ILogicalProcessorModel
    {

        #region Fields

        /// <summary>
        /// Idle and interrupt values are copied from each sample as they come; nothing here or in
        /// the view model turns them into percentages.
        /// </summary>
        private long _percentIdleTime;
        private long _percentInterruptTime;
        /// <summary>
        /// The three *Raw counters and _timestampSys100Ns keep the previous sample; ProcessData
        /// passes them as the baseline of its delta calculations, so writing them anywhere else
        /// changes the next computed percentage.
        /// </summary>
        private long _percentPrivilegedTimeRaw;
        /// <summary>
        /// Already rounded by the view model to the user's number of decimals; the matching
        /// *Formatted string carries the same value as text.
        /// </summary>
        private double _percentPrivilegedTime;
        private string _percentPrivilegedTimeFormatted;
        private long _percentUserTimeRaw;
        private double _percentUserTime;
        private string _percentUserTimeFormatted;
        private long _percentProcessorTimeRaw;
        private double _percentProcessorTime;
        private string _percentProcessorTimeFormatted;
        /// <summary>
        /// The view model looks this model up again by Name on each refresh, so two processors
        /// sharing a name would both resolve to the first match.
        /// </summary>
        private string _name = "";
        private ulong _timestampSys100Ns;


        #endregion

        #region Construction


        #endregion

        #region Public Properties

        public long PercentIdleTime
        {
            get { return _percentIdleTime; }
            set {
                // Every setter follows this pattern: the lambda identifies the property and the
                // backing field is passed by ref to NotifyOfChange.
                NotifyOfChange(() => PercentIdleTime, value, ref _percentIdleTime);
            }
        }

        public long PercentInterruptTime
        {
            get { return _percentInterruptTime; }
            set {
                NotifyOfChange(() => PercentInterruptTime, value, ref _percentInterruptTime);
            }
        }

        public long PercentPrivilegedTimeRaw {
            get { return _percentPrivilegedTimeRaw; }
            set {
                NotifyOfChange(() => PercentPrivilegedTimeRaw, value, ref _percentPrivilegedTimeRaw);
            }
        }

        public double PercentPrivilegedTime
        {
            get { return _percentPrivilegedTime; }
            set {
                NotifyOfChange(() => PercentPrivilegedTime, value, ref _percentPrivilegedTime);
            }
        }

        public string PercentPrivilegedTimeFormatted
        {
            get { return _percentPrivilegedTimeFormatted; }
            set
            {
                NotifyOfChange(() => PercentPrivilegedTimeFormatted, value, ref _percentPrivilegedTimeFormatted);
            }
        }

        public long PercentUserTimeRaw {
            get { return _percentUserTimeRaw; }
            set {
                NotifyOfChange(() => PercentUserTimeRaw, value, ref _percentUserTimeRaw);
            }
        }

        public double PercentUserTime
        {
            get { return _percentUserTime; }
            set {
                NotifyOfChange(() => PercentUserTime, value, ref _percentUserTime);
            }
        }

        public string PercentUserTimeFormatted
        {
            get { return _percentUserTimeFormatted; }
            set
            {
                NotifyOfChange(() => PercentUserTimeFormatted, value, ref _percentUserTimeFormatted);
            }
        }

        public long PercentProcessorTimeRaw {
            get { return _percentProcessorTimeRaw; }
            set {
                NotifyOfChange(() => PercentProcessorTimeRaw, value, ref _percentProcessorTimeRaw);
            }
        }

        public double PercentProcessorTime
        {
            get { return _percentProcessorTime; }
            set {
                NotifyOfChange(() => PercentProcessorTime, value, ref _percentProcessorTime);
            }
        }

        public string PercentProcessorTimeFormatted
        {
            get { return _percentProcessorTimeFormatted; }
            set
            {
                NotifyOfChange(() => PercentProcessorTimeFormatted, value, ref _percentProcessorTimeFormatted);
            }
        }

       

        public string Name
        {
            get { return _name; }
            set {
                NotifyOfChange(() => Name, value, ref _name);
            }
        }

        /// <summary>
        /// Timestamp of the sample the *Raw counters came from; the next refresh measures its
        /// interval from this value.
        /// </summary>
        public ulong TimestampSys100Ns
        {
            get { return _timestampSys100Ns; }
            set {
                NotifyOfChange(() => TimestampSys100Ns, value, ref _timestampSys100Ns);
            }
        }

        #endregion
    }
}
