using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using WindowsDashboard.Tests.Libraries;
using Xunit;

namespace WindowsDashboard.Tests.Build
{
    /// <summary>
    /// Reads the compiled XAML (BAML) of the built assemblies without loading WPF, and checks that
    /// every page the code navigates to and every resource key it looks up is there.
    /// </summary>
    public class ResourcesTests
    {
        private static readonly string Source = Path.Combine(Stubs.Root, "WindowsDashboard", "src");

        private static Dictionary<string, byte[]> Baml(string assembly)
        {
            var path = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(ResourcesTests).Assembly.CodeBase).LocalPath), assembly);
            var asm = Assembly.LoadFrom(path);
            var name = asm.GetName().Name;
            var result = new Dictionary<string, byte[]>();
            using (var reader = new ResourceReader(asm.GetManifestResourceStream(name + ".g.resources")))
                foreach (DictionaryEntry entry in reader)
                    using (var stream = (Stream)entry.Value)
                    using (var copy = new MemoryStream())
                    {
                        stream.CopyTo(copy);
                        result[(string)entry.Key] = copy.ToArray();
                    }
            return result;
        }

        private static IEnumerable<string> Matches(string pattern, params string[] extensions) =>
            extensions.SelectMany(e => Directory.EnumerateFiles(Source, "*" + e, SearchOption.AllDirectories))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), pattern).Cast<Match>())
                .Select(m => m.Groups[1].Value).Distinct();

        [Fact]
        public void EveryXamlPathTheCodeLoads_IsCompiledIntoTheAssembly()
        {
            var baml = Baml("WindowsDashboard.exe");
            var paths = Matches(@"""(?:/WindowsDashboard;component)?(/[\w/.]+)\.xaml""", ".cs", ".xaml").ToList();

            Assert.Contains("/Shell/Views/ConnectivityView", paths);
            Assert.All(paths, p => Assert.True(baml.ContainsKey(p.Substring(1).ToLowerInvariant() + ".baml"), p + ".xaml"));
        }

        [Fact]
        public void EveryResourceKeyTheCodeLooksUp_IsDefinedInACompiledDictionary()
        {
            var defined = Baml("WindowsDashboard.exe").Values.Concat(Baml("FirstFloor.ModernUI.dll").Values)
                .Select(b => Encoding.UTF8.GetString(b)).ToList();
            var keys = Matches(@"FindResource\(@?""(\w+)""\)", ".cs")
                .Concat(Matches(@"\{(?:Static|Dynamic)Resource (\w+)\}", ".xaml")).ToList();

            Assert.Contains("StandardProgressGold", keys);
            Assert.All(keys, k => Assert.True(defined.Any(text => text.Contains(k)), k));
        }
    }
}
