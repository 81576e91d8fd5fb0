using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Prisarex.UI.Graphs.Controllers;
using Prisarex.UI.Graphs.Models;

namespace Prisarex.UI.Graphs.Views
{
    /// <summary>
    /// A titled history graph. It builds itself when loaded; a point for a map not yet added
    /// creates that map with the next colour. Points are kept while the graph is hidden.
    /// </summary>
    public class HistoricGraphControl : Grid
    {
        /// <summary>
        /// Three days of one-second samples.
        /// </summary>
        private const int MaxPoints = 3 * 24 * 60 * 60;

        private static readonly Color[] LineColors =
        {
            Color.FromRgb(0xFF, 0xCC, 0x00), Color.FromRgb(0x1B, 0xA1, 0xE2), Color.FromRgb(0xE5, 0x14, 0x00), Color.FromRgb(0x60, 0xA9, 0x17)
        };

        private readonly TextBlock _header = new TextBlock { Margin = new Thickness(2) };
        private readonly Grid _graphHost = new Grid();
        private readonly TextBlock _message = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Visibility = Visibility.Collapsed };
        private readonly ILineGraph _graph = GraphController.BuildGraph("", 0, 100, 10, 20, Colors.Transparent, Color.FromArgb(0x80, 0x00, 0x80, 0x00), true);
        private int _graphMargin;
        private bool _isBuilt;

        public HistoricGraphControl()
        {
            // A height of its own, for rows that size to their content.
            MinHeight = 120;
            HorizontalCellCount = 20;
            VerticalCellCount = 10;
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition());
            Children.Add(_header);
            SetRow(_graphHost, 1);
            Children.Add(_graphHost);
            _graphHost.Children.Add(_graph);
            _graphHost.Children.Add(_message);

            Loaded += (s, e) =>
            {
                if (!_isBuilt) Build(false);
            };
        }

        public string ID { get; set; }
        public int ScrollPadding { get; set; }
        public int HorizontalCellCount { get; set; }
        public int VerticalCellCount { get; set; }

        public string HeaderTitle
        {
            get => _header.Text;
            set => _header.Text = value;
        }

        public int GraphMargin
        {
            get => _graphMargin;
            set
            {
                _graphMargin = value;
                _graph.SetMargin(new Thickness(value));
            }
        }

        public int GraphGridMargin
        {
            get => (int)_graphHost.Margin.Left;
            set => _graphHost.Margin = new Thickness(value);
        }

        public bool CanFillGraph
        {
            get => _graph.CanFill;
            set => _graph.CanFill = value;
        }

        public bool ShowYaxisLabel
        {
            get => _graph.ShowYLabel;
            set => _graph.ShowYLabel = value;
        }

        public double MaxY
        {
            get => _graph.MaxY;
            set => _graph.MaxY = value;
        }

        public string ToolTipText
        {
            get => _graph.ToolTipText;
            set => _graph.ToolTipText = value;
        }

        public void Build(bool allowAliasing)
        {
            _isBuilt = true;
            UpdateGraph(allowAliasing);
        }

        public void AddDataMap(string name, string xLabel, string yLabel, Color color, double thickness)
        {
            _graph.DataMaps.Add(new DataMap(name, MaxPoints) { XaxisLabel = xLabel, YaxisLabel = yLabel, GraphLineColor = color, GraphLineThickness = thickness });
        }

        public void AddDataPoint(string mapName, DataPoint point)
        {
            if (_graph.DataMaps.All(m => m.Name != mapName))
            {
                AddDataMap(mapName, "", "", LineColors[_graph.DataMaps.Count % LineColors.Length], 1.6);
            }
            _graph.AddDataPoint(mapName, point);
        }

        public void HideGraph(string message)
        {
            _message.Text = message;
            _message.Visibility = Visibility.Visible;
            _graph.Visibility = Visibility.Hidden;
        }

        public void ShowGraph()
        {
            _message.Visibility = Visibility.Collapsed;
            _graph.Visibility = Visibility.Visible;
        }

        public void UpdateGraph(bool allowAliasing)
        {
            GraphController.UpdateGraph(_graphHost.ActualWidth - ScrollPadding, _graphHost.ActualHeight, _graph, 1, 1, 1, HorizontalCellCount, VerticalCellCount, GraphMargin, allowAliasing);
        }

        /// <summary>
        /// afterRender runs once the graph is redrawn.
        /// </summary>
        public void UpdateGraph(bool allowAliasing, Action afterRender)
        {
            UpdateGraph(allowAliasing);
            afterRender();
        }
    }
}
