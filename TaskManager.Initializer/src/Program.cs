using System.Diagnostics;
using System.IO;

namespace TaskManager.Initializer
{
    /// <summary>
    /// Windows starts this program in place of taskmgr.exe (the Image File Execution Options
    /// Debugger value) as TaskManager.Initializer.exe "path\taskmgr.exe" [arguments]; it starts the
    /// dashboard beside it in task manager mode and ignores those arguments.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            Process.Start(Path.Combine(folder, "WindowsDashboard.exe"), "taskmgr");
        }
    }
}
