using System;

namespace Prisarex.UI.Graphs.Models
{
    /// <summary>
    /// One sample of a graph: its X label, its raw value (bytes, percent...) and the value plotted
    /// on the Y axis.
    /// </summary>
    public class DataPoint
    {
        public DataPoint(string xLabel, double value, double yValue) : this(xLabel, value, yValue, DateTime.Now)
        {
        }

        public DataPoint(string xLabel, double value, double yValue, DateTime timestamp)
        {
            XLabel = xLabel;
            Value = value;
            YValue = yValue;
            Timestamp = timestamp;
        }

        public string XLabel { get; }
        public double Value { get; }
        public double YValue { get; }
        public DateTime Timestamp { get; }
    }
}
