/*
 * Pairs a CPU line graph with its host Grid. Index starts at -1, and CPUGraphControl never assigns
 * it.
 */
using System.Windows.Controls;
using Prisarex.UI.Graphs.Models;

namespace WindowsDashboard.Controls.Graphs
{
  public class CPUGraphModel : ICPUGraphModel
  {
    public int Index { get; set; }
    public ILineGraph Graph { get; set; }
    public Grid Grid { get; set; }

    public CPUGraphModel()
    {
      Index = -1;
    }
  }
}
