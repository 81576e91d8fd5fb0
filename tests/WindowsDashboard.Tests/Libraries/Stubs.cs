using System;
using System.IO;

namespace WindowsDashboard.Tests.Libraries
{
    /// <summary>
    /// Puts the repository's stubs/bin first on PATH and gives the stub programs, and Mono's file
    /// registry for HKEY_LOCAL_MACHINE, fresh folders.
    /// </summary>
    internal static class Stubs
    {
        static Stubs()
        {
            var dir = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(Stubs).Assembly.CodeBase).LocalPath));
            while (!File.Exists(Path.Combine(dir.FullName, "WindowsDashboard.sln"))) dir = dir.Parent;
            Root = dir.FullName;
            var bin = Path.Combine(dir.FullName, "stubs", "bin");
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("STUBS_STATE_DIR", TempFolder());
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", TempFolder());
        }

        /// <summary>The repository's root folder.</summary>
        public static string Root { get; }

        public static void OnPath() { }

        public static string TempFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    }
}
