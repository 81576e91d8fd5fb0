using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Prisarex.NativeMethods.Extensions.Processes
{
    /// <summary>
    /// Process calls of this machine through kernel32.
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// The 32- and 64-bit modules of the process from a Toolhelp snapshot; none when the process
        /// has exited or cannot be opened.
        /// </summary>
        public static IEnumerable<ModuleEntry> GetModulesForProcess(int pid)
        {
            var modules = new List<ModuleEntry>();
            IntPtr snapshot;
            // The snapshot fails with ERROR_BAD_LENGTH while the module list is changing: retry.
            do
            {
                snapshot = CreateToolhelp32Snapshot(SnapModule | SnapModule32, pid);
            } while (snapshot == InvalidHandle && Marshal.GetLastWin32Error() == ErrorBadLength);

            if (snapshot == InvalidHandle)
                return modules;
            try
            {
                var entry = new ModuleEntry32 { Size = Marshal.SizeOf(typeof(ModuleEntry32)) };
                for (var ok = Module32First(snapshot, ref entry); ok; ok = Module32Next(snapshot, ref entry))
                {
                    modules.Add(new ModuleEntry
                    {
                        ModuleName = entry.ModuleName,
                        ModulePath = entry.ExePath,
                        ModuleBaseAddr = entry.BaseAddress,
                        ModuleBaseSize = entry.BaseSize
                    });
                }
            }
            finally
            {
                CloseHandle(snapshot);
            }
            return modules;
        }

        /// <summary>
        /// Sets the processors the process may run on; false when it cannot be opened or the mask
        /// is refused.
        /// </summary>
        public static bool SetProcessorAffinity(IntPtr mask, int pid)
        {
            var process = OpenProcess(ProcessSetInformation | ProcessQueryInformation, false, pid);
            if (process == IntPtr.Zero)
                return false;
            try
            {
                return SetProcessAffinityMask(process, mask);
            }
            finally
            {
                CloseHandle(process);
            }
        }

        private const int SnapModule = 0x8;
        private const int SnapModule32 = 0x10;
        private const int ErrorBadLength = 24;
        private const int ProcessSetInformation = 0x200;
        private const int ProcessQueryInformation = 0x400;
        private static readonly IntPtr InvalidHandle = new IntPtr(-1);

        /// <summary>MODULEENTRY32W.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct ModuleEntry32
        {
            public int Size;
            public int ModuleId;
            public int ProcessId;
            public int GlobalUsage;
            public int ProcessUsage;
            public IntPtr BaseAddress;
            public uint BaseSize;
            public IntPtr Module;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string ModuleName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string ExePath;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateToolhelp32Snapshot(int flags, int processId);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "Module32FirstW")]
        private static extern bool Module32First(IntPtr snapshot, ref ModuleEntry32 entry);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "Module32NextW")]
        private static extern bool Module32Next(IntPtr snapshot, ref ModuleEntry32 entry);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(int access, bool inheritHandle, int processId);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetProcessAffinityMask(IntPtr process, IntPtr mask);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);
    }
}
