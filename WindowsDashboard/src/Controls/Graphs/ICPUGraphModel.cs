/*
 * Describes one CPU graph entry: an Index, the line graph to draw and the WPF Grid that hosts it,
 * all settable.
 */
using System.Diagnostics.Eventing.Reader;
using System.Windows;
using System.Windows.Controls;
using Color = System.Drawing.Color;
using Grid = System.Windows.Controls.Grid;
using Prisarex.UI.Graphs.Models;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.ViewModels;

namespace WindowsDashboard.Controls.Graphs
{
    public interface ICPUGraphModel
	{
        int Index { get; set; }

        ILineGraph Graph { get; set; }

        Grid Grid { get; set; }
    }
}
