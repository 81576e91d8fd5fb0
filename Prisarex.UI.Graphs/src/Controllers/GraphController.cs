using System;
using System.Windows.Media;
using Prisarex.UI.Graphs.Models;

namespace Prisarex.UI.Graphs.Controllers
{
    /// <summary>
    /// Creates line graphs and lays them out as cells of a grid of graphs.
    /// </summary>
    public static class GraphController
    {
        /// <summary>
        /// numYLines and numXLines are the number of grid cells, up and across, until UpdateGraph
        /// gives others.
        /// </summary>
        public static ILineGraph BuildGraph(string label, double minY, double maxY, int numYLines, int numXLines, Color fillColor, Color gridLineColor, bool showGridLines)
        {
            return new ILineGraph
            {
                GraphLabel = label,
                MinY = minY,
                MaxY = maxY,
                VerticalCells = numYLines,
                HorizontalCells = numXLines,
                FillColor = fillColor,
                GridLineColor = gridLineColor,
                ShowGridLines = showGridLines
            };
        }

        /// <summary>
        /// Sizes the graph as one of graphsPerRow graphs across the width and redraws it. The rows
        /// share the height until there are maxRowCompressionFactor of them; past that each row
        /// keeps height / maxRowCompressionFactor and the rows scroll.
        /// </summary>
        public static void UpdateGraph(double width, double height, ILineGraph graph, int graphsPerRow, int numOfRows, int maxRowCompressionFactor, int horizontalCellCount, int verticalCellCount, int graphMargin, bool allowAliasing)
        {
            var rows = Math.Min(numOfRows, maxRowCompressionFactor);
            graph.HorizontalCells = horizontalCellCount;
            graph.VerticalCells = verticalCellCount;
            graph.Draw(width / graphsPerRow - 2 * graphMargin, height / rows - 2 * graphMargin, allowAliasing);
        }
    }
}
