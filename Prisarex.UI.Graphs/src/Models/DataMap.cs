using System.Collections.Generic;
using System.Windows.Media;

namespace Prisarex.UI.Graphs.Models
{
    /// <summary>
    /// One line of a graph: its history of points, capped at MaxPoints (the oldest point is
    /// dropped first), and how the line is drawn.
    /// </summary>
    public class DataMap
    {
        private readonly List<DataPoint> _points = new List<DataPoint>();

        public DataMap(string name, int maxPoints)
        {
            Name = name;
            MaxPoints = maxPoints;
        }

        public string Name { get; }
        public int MaxPoints { get; }
        public string XaxisLabel { get; set; }
        public string YaxisLabel { get; set; }
        public Color GraphLineColor { get; set; }
        public double GraphLineThickness { get; set; }
        public IReadOnlyList<DataPoint> Points => _points;

        public void Add(DataPoint point)
        {
            _points.Add(point);
            if (_points.Count > MaxPoints) _points.RemoveAt(0);
        }
    }
}
