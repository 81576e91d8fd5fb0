namespace Prisarex.Models.Processes
{
    /// <summary>
    /// WMI implements no Win32 classes related to Modules.
    /// https://docs.microsoft.com/en-us/windows/win32/wmisdk/processes-and-modules
    /// </summary>
    /// <see cref="https://docs.microsoft.com/en-us/windows/win32/toolhelp/tlhelp32-functions#modules"/>
    public interface IModuleInfo : IProcessInfoBase
    {
        /// <summary>
        /// Module entries add file and load details on top of the shared process fields.
        /// </summary>
        string FilePath { get; set; }
        /// <summary>
        /// ulong so 64-bit load addresses fit.
        /// </summary>
        ulong BaseAddress { get; set; }
        int Handle { get; set; }
    }
}
