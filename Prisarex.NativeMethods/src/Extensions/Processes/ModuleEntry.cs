using System;

namespace Prisarex.NativeMethods.Extensions.Processes
{
    /// <summary>
    /// One module loaded by a process, as MODULEENTRY32 gives it.
    /// </summary>
    public class ModuleEntry
    {
        public string ModuleName { get; set; }
        public string ModulePath { get; set; }
        public IntPtr ModuleBaseAddr { get; set; }
        public long ModuleBaseSize { get; set; }
    }
}
