/*
 * Lays out live CPU usage line graphs in a scrollable grid: one graph per logical processor plus
 * one combined graph, with ShowAllCPUs choosing which set is shown. On the first Loaded event,
 * Build creates every graph and a "Rendering" placeholder, then ResetGridLayout places the chosen
 * set into _contentGrid. Each Update call appends privileged-time and processor-time readings to
 * every graph. It can also redraw them at the current grid shape, and it reveals them once the
 * control has a height. None of the dependency properties has a change callback, so placement
 * changes only when ResetGridLayout is called again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WindowsDashboard.Helpers;
using WindowsDashboard.Modules.Performance.Models;
using Prisarex.Extensions;
using Prisarex.UI.Graphs.Controllers;
using Prisarex.UI.Graphs.Models;
using Color = System.Windows.Media.Color;
using Point = System.Windows.Point;

namespace WindowsDashboard.Controls.Graphs
{
  public class CPUGraphControl : Grid
  {
    #region C'Tor
    /// <summary>
    /// Creates only the empty scroll viewer and the two nested grids. The graphs are built later,
    /// on Loaded, because they read dependency properties set from XAML and need the control's
    /// laid-out size.
    /// </summary>
    public CPUGraphControl()
    {
      _userSettings = App.UserSettings;
      _graphGridCPUAll = new CPUGraphModel();
      _graphGridCPUList = new List<ICPUGraphModel>();

      VerticalAlignment = VerticalAlignment.Stretch;
      HorizontalAlignment = HorizontalAlignment.Stretch;

      _scrollViewer = new ScrollViewer() { VerticalScrollBarVisibility = ScrollBarVisibility.Visible };
      Children.Add(_scrollViewer);

      _mainGrid = new Grid() { VerticalAlignment = VerticalAlignment.Stretch, HorizontalAlignment = HorizontalAlignment.Stretch };
      _scrollViewer.Content = _mainGrid;

      _contentGrid = new Grid();
      _mainGrid.Children.Add(_contentGrid);

      // Loaded can fire more than once, for example when the control is removed from the visual
      // tree and added back. The flag keeps Build from creating a second set of graphs.
      Loaded += (s, e) =>
                {
                  if (!_isLoaded)
                  {
                    Build();
                  }
                };
    }
    #endregion
    #region Dependency Properties

    /// <summary>
    /// These are registered without metadata, so until XAML sets them the ints are 0, ShowAllCPUs
    /// is false and the colors are the default Color.
    /// </summary>
    public static readonly DependencyProperty ShowAllCPUsProperty = DependencyProperty.Register(nameof(ShowAllCPUs), typeof(bool), typeof(CPUGraphControl));
    public static readonly DependencyProperty MaxGraphsPerRowProperty = DependencyProperty.Register(nameof(MaxGraphsPerRow), typeof(int), typeof(CPUGraphControl));
    public static readonly DependencyProperty MaxRowCompressionFactorProperty = DependencyProperty.Register(nameof(MaxRowCompressionFactor), typeof(int), typeof(CPUGraphControl));
    public static readonly DependencyProperty ScrollPaddingProperty = DependencyProperty.Register(nameof(ScrollPadding), typeof(int), typeof(CPUGraphControl));
    public static readonly DependencyProperty HorizontalCellCountProperty = DependencyProperty.Register(nameof(HorizontalCellCount), typeof(int), typeof(CPUGraphControl));
    public static readonly DependencyProperty VerticalCellCountProperty = DependencyProperty.Register(nameof(VerticalCellCount), typeof(int), typeof(CPUGraphControl));
    public static readonly DependencyProperty GraphLine1ColorProperty = DependencyProperty.Register(nameof(GraphLine1Color), typeof(Color), typeof(CPUGraphControl));
    public static readonly DependencyProperty GraphLine2ColorProperty = DependencyProperty.Register(nameof(GraphLine2Color), typeof(Color), typeof(CPUGraphControl));
    public static readonly DependencyProperty GraphMarginProperty = DependencyProperty.Register(nameof(GraphMargin), typeof(int), typeof(CPUGraphControl));
    public static readonly DependencyProperty GraphGridMarginProperty = DependencyProperty.Register(nameof(GraphGridMargin), typeof(int), typeof(CPUGraphControl));
    #endregion

    #region Control Properties
    public bool ShowAllCPUs
    {
      get { return (bool)GetValue(ShowAllCPUsProperty); }
      set { SetValue(ShowAllCPUsProperty, value); }
    }
    /// <summary>
    /// Must be positive, because it divides the CPU count whenever rows are worked out in
    /// ResetGridLayout and Update.
    /// </summary>
    public int MaxGraphsPerRow
    {
      get { return (int)GetValue(MaxGraphsPerRowProperty); }
      set { SetValue(MaxGraphsPerRowProperty, value); }
    }
    /// <summary>
    /// Once the row count reaches this value, each graph's vertical cell count is divided by it. A
    /// value of 0 makes DrawGraph return without drawing.
    /// </summary>
    public int MaxRowCompressionFactor
    {
      get { return (int)GetValue(MaxRowCompressionFactorProperty); }
      set { SetValue(MaxRowCompressionFactorProperty, value); }
    }
    public int ScrollPadding
    {
      get { return (int)GetValue(ScrollPaddingProperty); }
      set { SetValue(ScrollPaddingProperty, value); }
    }
    public int HorizontalCellCount
    {
      get { return (int)GetValue(HorizontalCellCountProperty); }
      set { SetValue(HorizontalCellCountProperty, value); }
    }
    public int VerticalCellCount
    {
      get { return (int)GetValue(VerticalCellCountProperty); }
      set { SetValue(VerticalCellCountProperty, value); }
    }
    public Color GraphLine1Color
    {
      get { return (Color)GetValue(GraphLine1ColorProperty); }
      set { SetValue(GraphLine1ColorProperty, value); }
    }
    public Color GraphLine2Color
    {
      get { return (Color)GetValue(GraphLine2ColorProperty); }
      set { SetValue(GraphLine2ColorProperty, value); }
    }
    public int GraphMargin
    {
      get { return (int)GetValue(GraphMarginProperty); }
      set { SetValue(GraphMarginProperty, value); }
    }
    public int GraphGridMargin
    {
      get { return (int)GetValue(GraphGridMarginProperty); }
      set { SetValue(GraphGridMarginProperty, value); }
    }
    #endregion

    #region Control Methods
    /// <summary>
    /// Draws each graph at the current ActualWidth and ActualHeight, so it needs the control laid
    /// out and the style resources present. Each per-CPU graph is first drawn as if all CPUs sat in
    /// one row. ResetGridLayout then redraws the shown set with its real rows and columns.
    /// </summary>
    public void Build()
    {
      // The placeholder is added to this control, not to _contentGrid, so the Clear calls in
      // ResetGridLayout leave it in place. ShowAllGraphs hides it.
      _renderText = new TextBlock()
                    {
                      TextAlignment = TextAlignment.Center,
                      Text = "Rendering Graph(s)...",
                      Style = Application.Current.FindResource("GraphLabelStyle") as Style,
                      VerticalAlignment = VerticalAlignment.Center,
                      HorizontalAlignment = HorizontalAlignment.Center
                    };
      Children.Add(_renderText);



      // Graphs are labelled by zero-based index, and Update pairs graph i with
      // logicalProcessors[i], so the reading list must follow the same order.
      var numOfCpus = App.GlobalMembers.LogicalProcessorCount;

      for (var i = 0; i < numOfCpus; i++)
      {
        var graphGrid = BuildCpuGraph($"CPU {i}", true);
        DrawGraph(graphGrid.Graph, 1, numOfCpus, _userSettings.AllowAliasing);
        _graphGridCPUList.Add(graphGrid);
      }
      // Replaces the empty model the constructor created. The combined graph is built with its
      // label hidden, while the per-CPU graphs show theirs.
      _graphGridCPUAll = BuildCpuGraph("All CPU's", false);
      DrawGraph(_graphGridCPUAll.Graph, 1, 1, _userSettings.AllowAliasing);

      ResetGridLayout();

      _isLoaded = true;
    }
    /// <summary>
    /// Called once per sample with the combined reading and one reading per logical processor. Data
    /// points are appended on every call; redrawGraph only decides whether visuals and tooltips are
    /// refreshed. Any exception, such as one from a reading list shorter than the graph list, is
    /// caught and ignored. Graphs earlier in the loop keep the point already added to them.
    /// </summary>
    public void Update(ILogicalProcessorModel allCpus, IList<ILogicalProcessorModel> logicalProcessors, bool redrawGraph)
    {
      try
      {
        // The short stamp becomes each data point's X value; the long form appears only in the
        // tooltip text.
        string shortTimeStamp = DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt zzz");
        string longTimeStamp = DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToLongTimeString();

        for (var i = 0; i < _graphGridCPUList.Count; i++)
        {
          ICPUGraphModel cpu = _graphGridCPUList[i];

          // An empty reading list skips every per-CPU graph, but the combined graph below is still
          // updated.
          if (logicalProcessors.Any())
          {
            // Uses the same grid shape as ResetGridLayout so a redraw keeps each graph's size. For
            // example, 12 CPUs with 8 per row gives ceil(1.5) = 2 rows and 8 graphs per row.
            int numOfRows = (int)Math.Ceiling((double)_graphGridCPUList.Count / MaxGraphsPerRow);
            int graphsPerRow = _graphGridCPUList.Count > MaxGraphsPerRow ? MaxGraphsPerRow : _graphGridCPUList.Count;

            UpdateGraph(logicalProcessors[i], cpu.Graph, $"CPU {i}", shortTimeStamp, longTimeStamp, redrawGraph, numOfRows, graphsPerRow);
          }
        }

        UpdateGraph(allCpus, _graphGridCPUAll.Graph, "All CPU's", shortTimeStamp, longTimeStamp, redrawGraph, 1, 1);

        // ActualHeight is 0 before the first layout pass, so the graphs stay hidden behind the
        // placeholder until an update arrives after layout.
        if (ActualHeight > 0)
        {
          ShowAllGraphs();
        }
      }
      catch
      {
      }
    }
    /// <summary>
    /// Rebuilds _contentGrid from nothing for the current ShowAllCPUs value. The graph objects are
    /// reused; only their placement and drawn size change.
    /// </summary>
    public void ResetGridLayout()
    {
      _contentGrid.Children.Clear();
      _contentGrid.RowDefinitions.Clear();
      _contentGrid.ColumnDefinitions.Clear();

      if (ShowAllCPUs)
      {
        int numOfCPUs = _graphGridCPUList.Count;
        // For example, 6 CPUs with MaxGraphsPerRow 4 gives ceil(1.5) = 2 rows.
        int numOfRows = Convert.ToInt32(Math.Ceiling((double)numOfCPUs / MaxGraphsPerRow));

        for (int r = 0; r < numOfRows; r++)
        {
          _contentGrid.RowDefinitions.Add(new RowDefinition());
        }

        for (int i = 0; i < numOfCPUs; i++)
        {
          // Row and column come from the index. With 4 per row, i = 5 gives row ceil(6/4) - 1 = 1
          // and column 5 - 4 = 1.
          var rowNum = Convert.ToInt32(Math.Ceiling((i + 1d) / MaxGraphsPerRow)) - 1;
          var colNum = i - (rowNum * MaxGraphsPerRow);
          var graphsPerRow = numOfCPUs > MaxGraphsPerRow ? MaxGraphsPerRow : numOfCPUs;

          // Columns are added only while the first row fills, so the grid gets graphsPerRow
          // columns, and a short last row leaves its trailing cells empty.
          if (rowNum == 0)
          {
            _contentGrid.ColumnDefinitions.Add(new ColumnDefinition());
          }
          ICPUGraphModel cpu = _graphGridCPUList[i];

          DrawGraph(cpu.Graph, numOfRows, graphsPerRow, _userSettings.AllowAliasing);
          _contentGrid.Children.Add(cpu.Grid);
          Grid.SetRow(cpu.Grid, rowNum);
          Grid.SetColumn(cpu.Grid, colNum);
        }
      }
      else
      {
        // The combined graph fills the single default cell, so no row or column definitions are
        // added.
        ICPUGraphModel allCPUs = _graphGridCPUAll;

        DrawGraph(allCPUs.Graph, 1, 1, _userSettings.AllowAliasing);
        _contentGrid.Children.Add(allCPUs.Grid);
      }
    }
    /// <summary>
    /// Reveals only the set that ShowAllCPUs selects and hides the placeholder. It dereferences
    /// _renderText without a check, so it relies on Build having run.
    /// </summary>
    public void ShowAllGraphs()
    {
      if (ShowAllCPUs)
      {
        foreach (var g in _graphGridCPUList)
        {
          g.Grid.Visibility = Visibility.Visible;
        }
      }
      else
      {
        _graphGridCPUAll.Grid.Visibility = Visibility.Visible;
      }
      _renderText.Visibility = Visibility.Hidden;
    }
    /// <summary>
    /// Unlike ShowAllGraphs, every reference here is null-checked, so it can be called before Build
    /// has created the graph grids or the placeholder.
    /// </summary>
    public void HideAllGraphs()
    {
      if(ShowAllCPUs)
      {
        foreach (var grid in _graphGridCPUList)
        {
          if (grid?.Grid != null)
          {
            grid.Grid.Visibility = Visibility.Hidden;
          }
        }         
      }
      else
      {
        if (_graphGridCPUAll?.Grid != null)
        {
          _graphGridCPUAll.Grid.Visibility = Visibility.Hidden;
        }
      }
      
      if(_renderText == null)
      {
        return;
      }

      _renderText.Visibility = Visibility.Visible;
    }
    #endregion      
    #region Private Methods        
    /// <summary>
    /// Creates one line graph with a fixed Y range of 0 to 100 and two series keyed by name.
    /// UpdateGraph adds points under those same two name strings, so the strings must match
    /// exactly. The graph is wrapped in its own hidden Grid, and that Grid is what ResetGridLayout
    /// places.
    /// </summary>
    private ICPUGraphModel BuildCpuGraph(string graphLabel, bool showLabel)
    {
      var styles = Application.Current;
      var graphGrid = new CPUGraphModel();

      var lineGraph = GraphController.BuildGraph(
                                                 graphLabel,
                                                 0.0d, //Graph Min Y value
                                                 100.0d, //Graph Max Y value
                                                 10, //Graph numYLines
                                                 10, //Graph numXLines (only used for clarity in graph gridlines)
                                                 Colors.Transparent, //Graph Fill Color
                                                 Color.FromArgb(0x80, 0x00, 0x80, 0x00), //Graph Gridline Color 
                                                 true);

      // The line colors are copied into the series here, so later changes to GraphLine1Color or
      // GraphLine2Color do not reach graphs already built. DrawGraph overwrites these thicknesses
      // on every draw.
      lineGraph.DataMaps.Add(new DataMap("CPU Privileged Time", (3 * 24 * 60 * 60))
                             {
                               XaxisLabel = "Timestamp",
                               YaxisLabel = "Privileged Time (%)",
                               GraphLineColor = GraphLine1Color,
                               GraphLineThickness = 1.6,
                             });
      lineGraph.DataMaps.Add(new DataMap("CPU Processor Time", (3 * 24 * 60 * 60))
                             {
                               XaxisLabel = "Timestamp",
                               YaxisLabel = "Processor Time (%)",
                               GraphLineColor = GraphLine2Color,
                               GraphLineThickness = 2
                             });

      graphGrid.Graph = lineGraph;
      graphGrid.Graph.SetMargin(new Thickness(GraphMargin));
      graphGrid.Graph.SetCursor(Cursors.Hand);
      lineGraph.ShowLabel = showLabel;
      lineGraph.GraphLabel = graphLabel;
      lineGraph.GraphLabelStyle = styles.FindResource("GraphLabelStyle") as Style;
      lineGraph.ToolTipTextBlockStyle = styles.FindResource("ToolTipTextBlockStyle") as Style;
      lineGraph.ToolTipText = $"";

      // Hidden rather than Collapsed, so the graph keeps its cell in the layout while the
      // placeholder shows.
      graphGrid.Grid = new Grid() { Visibility = Visibility.Hidden };
      graphGrid.Grid.Children.Add(graphGrid.Graph);
      graphGrid.Grid.Margin = new Thickness(GraphGridMargin);
      graphGrid.Grid.Style = styles.FindResource("GridGraphGridStyle") as Style;

      return graphGrid;
    }
    /// <summary>
    /// Passes the reading as both numeric arguments of each DataPoint. When refreshUi is false, the
    /// point is stored but neither the drawing nor the tooltip changes until a later refreshed
    /// update.
    /// </summary>
    private void UpdateGraph(ILogicalProcessorModel logProcInfo, ILineGraph graph, string cpuLabel, string shortTimeStamp, string longTimeStamp, bool refreshUi, int numOfRows, int numGraphsPerRow)
    {
      graph.AddDataPoint("CPU Privileged Time", new DataPoint(shortTimeStamp, logProcInfo.PercentPrivilegedTime, logProcInfo.PercentPrivilegedTime));
      graph.AddDataPoint("CPU Processor Time", new DataPoint(shortTimeStamp, logProcInfo.PercentProcessorTime, logProcInfo.PercentProcessorTime));

      
      if(!refreshUi)
      {
        return;
      }
      DrawGraph(graph, numOfRows, numGraphsPerRow, _userSettings.AllowAliasing);      
      graph.ToolTipText = $"Current Reading ({cpuLabel}):\n" +
                          $"({longTimeStamp})\n\n" +
                          $"Percent Processor Time:  {logProcInfo.PercentProcessorTimeFormatted}%\n" +
                          $"Percent Privileged Time:  {logProcInfo.PercentPrivilegedTimeFormatted}%";
    }
    /// <summary>
    /// Scales the shared cell counts and the line thickness to how many graphs share the space,
    /// then hands the control's size to GraphController.
    /// </summary>
    private void DrawGraph(ILineGraph graph, int numOfRows, int graphsPerRow, bool allowAliasing)
    {
      // Horizontal cells are divided among the graphs in a row, rounding up. For example, 20 cells
      // over 8 graphs gives ceil(2.5) = 3.
      int horizontalCellCount = Convert.ToInt32(Math.Ceiling((double)HorizontalCellCount / graphsPerRow));

      // A zero factor would divide by zero below, so the method returns without drawing and leaves
      // the line thickness unchanged.
      if (MaxRowCompressionFactor == 0)
      {
        return;
      }

      // Vertical cells shrink only once the row count reaches the factor. With a factor of 2 and
      // VerticalCellCount 10, one row keeps 10 cells and two or more rows get 10 / 2 = 5.
      int verticalCellCount = numOfRows >= MaxRowCompressionFactor ? VerticalCellCount / MaxRowCompressionFactor : VerticalCellCount;
      // Lines get 0.1 thinner for each graph beyond the first. For example, 2 rows of 4 gives (8 -
      // 1) * 0.1 = 0.7, so the two series become max(0.9, 1.0) = 1.0 and max(1.3, 1.4) = 1.4. A
      // single graph keeps 1.6 and 2.0.
      double thicknessDelta = (numOfRows * graphsPerRow - 1) * 0.1;

      // Relies on exactly the two series that BuildCpuGraph adds, in that order.
      graph.DataMaps.First().GraphLineThickness = (1.60 - thicknessDelta) > 1.0 ? (1.60 - thicknessDelta) : 1.0;
      graph.DataMaps[1].GraphLineThickness = (2.0 - thicknessDelta) > 1.4 ? (2.0 - thicknessDelta) : 1.4;

      // Every graph is given the whole control's size minus ScrollPadding, together with the row
      // and column counts.
      var width = (ActualWidth - ScrollPadding);
      var height = ActualHeight;
      GraphController.UpdateGraph(width, height, graph, graphsPerRow, numOfRows, MaxRowCompressionFactor, horizontalCellCount, verticalCellCount, GraphMargin, allowAliasing);
    }
    #endregion

    #region Private Members
    private readonly UserSettings _userSettings;
    private readonly ScrollViewer _scrollViewer;
    private readonly Grid _mainGrid;
    private readonly Grid _contentGrid;
    /// <summary>
    /// Null until Build runs; only HideAllGraphs checks for that.
    /// </summary>
    private TextBlock _renderText;
    /// <summary>
    /// Starts as a model with no Graph or Grid and is replaced in Build.
    /// </summary>
    private ICPUGraphModel _graphGridCPUAll;
    private readonly IList<ICPUGraphModel> _graphGridCPUList;
    /// <summary>
    /// Set at the end of Build so that repeated Loaded events do not rebuild the graphs.
    /// </summary>
    private bool _isLoaded = false;
    #endregion
  }
}
