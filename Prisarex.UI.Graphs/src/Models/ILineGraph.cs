using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Prisarex.UI.Graphs.Models
{
    /// <summary>
    /// A line graph drawn on a canvas: grid lines, then one polyline per data map with the newest
    /// point at the right edge. A class despite its name, since callers add it to a panel.
    /// </summary>
    public class ILineGraph : Canvas
    {
        /// <summary>
        /// Horizontal distance between two points, in device-independent pixels.
        /// </summary>
        private const double PointSpacing = 3;

        private string _toolTipText;

        public ILineGraph()
        {
            ClipToBounds = true;
        }

        public IList<DataMap> DataMaps { get; } = new List<DataMap>();
        public bool ShowLabel { get; set; }
        public string GraphLabel { get; set; }
        public Style GraphLabelStyle { get; set; }
        public Style ToolTipTextBlockStyle { get; set; }

        public string ToolTipText
        {
            get => _toolTipText;
            set
            {
                _toolTipText = value;
                ToolTip = string.IsNullOrEmpty(value) ? null : new TextBlock { Text = value, Style = ToolTipTextBlockStyle };
            }
        }

        internal double MinY { get; set; }
        internal double MaxY { get; set; }
        internal Color FillColor { get; set; }
        internal Color GridLineColor { get; set; }
        internal bool ShowGridLines { get; set; }
        internal int HorizontalCells { get; set; }
        internal int VerticalCells { get; set; }
        internal bool CanFill { get; set; }
        internal bool ShowYLabel { get; set; }

        public void SetMargin(Thickness margin) => Margin = margin;

        public void SetCursor(Cursor cursor) => Cursor = cursor;

        /// <summary>
        /// A point for a map the graph does not hold is dropped.
        /// </summary>
        public void AddDataPoint(string mapName, DataPoint point)
        {
            DataMaps.FirstOrDefault(m => m.Name == mapName)?.Add(point);
        }

        /// <summary>
        /// Redraws the graph at the given size. Allowing aliasing draws hard, unsmoothed edges.
        /// </summary>
        internal void Draw(double width, double height, bool allowAliasing)
        {
            Children.Clear();
            if (width <= 0 || height <= 0) return;

            Width = width;
            Height = height;
            Background = new SolidColorBrush(FillColor);
            RenderOptions.SetEdgeMode(this, allowAliasing ? EdgeMode.Aliased : EdgeMode.Unspecified);

            if (ShowGridLines) Children.Add(DrawGridLines(width, height));

            var visible = (int)(width / PointSpacing) + 1;
            foreach (var map in DataMaps)
            {
                var points = map.Points;
                var line = new Polyline { Stroke = new SolidColorBrush(map.GraphLineColor), StrokeThickness = map.GraphLineThickness };
                for (var i = Math.Max(0, points.Count - visible); i < points.Count; i++)
                {
                    line.Points.Add(new Point(width - (points.Count - 1 - i) * PointSpacing, ToY(points[i].YValue, height)));
                }

                if (CanFill && line.Points.Count > 1)
                {
                    var c = map.GraphLineColor;
                    Children.Add(new Polygon
                    {
                        Fill = new SolidColorBrush(Color.FromArgb(0x40, c.R, c.G, c.B)),
                        Points = new PointCollection(line.Points) { new Point(width, height), new Point(line.Points[0].X, height) }
                    });
                }
                Children.Add(line);
            }

            if (ShowLabel) Children.Add(new TextBlock { Text = GraphLabel, Style = GraphLabelStyle, Margin = new Thickness(4, 2, 0, 0) });
            if (ShowYLabel)
            {
                var label = new TextBlock { Text = MaxY.ToString("0.##"), Margin = new Thickness(0, 2, 4, 0) };
                SetRight(label, 0);
                Children.Add(label);
            }
        }

        private double ToY(double value, double height)
        {
            if (MaxY <= MinY) return height;
            var y = height - (value - MinY) / (MaxY - MinY) * height;
            return Math.Max(0, Math.Min(height, y));
        }

        private Path DrawGridLines(double width, double height)
        {
            var lines = new GeometryGroup();
            for (var i = 1; i < VerticalCells; i++)
            {
                var y = height * i / VerticalCells;
                lines.Children.Add(new LineGeometry(new Point(0, y), new Point(width, y)));
            }
            for (var i = 1; i < HorizontalCells; i++)
            {
                var x = width * i / HorizontalCells;
                lines.Children.Add(new LineGeometry(new Point(x, 0), new Point(x, height)));
            }
            return new Path { Data = lines, Stroke = new SolidColorBrush(GridLineColor), StrokeThickness = 1 };
        }
    }
}
