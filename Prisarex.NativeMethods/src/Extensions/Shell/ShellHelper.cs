using System;
using System.Runtime.InteropServices;

namespace Prisarex.NativeMethods.Extensions.Shell
{
    /// <summary>
    /// Explorer calls through shell32.
    /// </summary>
    public static class ShellHelper
    {
        /// <summary>
        /// Opens Explorer's Properties dialog of the file; false when the shell refuses.
        /// </summary>
        public static bool ShowFileProperties(string path)
        {
            var info = new ShellExecuteInfo
            {
                Size = Marshal.SizeOf(typeof(ShellExecuteInfo)),
                Mask = SeeMaskInvokeIdList,
                Verb = "properties",
                File = path,
                Show = SwShow
            };
            return ShellExecuteEx(ref info);
        }

        private const int SeeMaskInvokeIdList = 0xC;
        private const int SwShow = 5;

        /// <summary>SHELLEXECUTEINFOW.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct ShellExecuteInfo
        {
            public int Size;
            public int Mask;
            public IntPtr Window;
            public string Verb;
            public string File;
            public string Parameters;
            public string Directory;
            public int Show;
            public IntPtr InstApp;
            public IntPtr IdList;
            public string Class;
            public IntPtr ClassKey;
            public int HotKey;
            public IntPtr Icon;
            public IntPtr Process;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "ShellExecuteExW")]
        private static extern bool ShellExecuteEx(ref ShellExecuteInfo info);
    }
}
