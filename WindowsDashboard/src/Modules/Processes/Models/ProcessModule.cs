/*
 * Plain data for one module loaded in a process; SizeFormatted is not derived from Size here, so
 * callers set both.
 */
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.Processes.Models
{
    public class ProcessModule : ModelBase, IProcessModule
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public long BaseAddress { get; set; }
        public long Size { get; set; }
        public string SizeFormatted { get; set; }
    }
}
