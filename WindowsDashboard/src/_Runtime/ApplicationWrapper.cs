using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace WindowsDashboard._Runtime
{
    /// <summary>
    /// A wrapper class to hook the AssemblyResolve event of the AppDomain
    /// and provide the WPF's application instance.
    /// </summary>
    public class ApplicationWrapper
    {
        /// <summary>
        /// Public Constructor
        /// </summary>
        public ApplicationWrapper() { }

        /// <summary>
        /// Windows Dashboard starts from here
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The handler is attached before App is created, because App and its dependencies may
            // need assemblies that are only embedded as resources.
            AppDomain.CurrentDomain.AssemblyResolve += OnResolveAssembly;

            //Start App
            new App().Run();
        }

        /// <summary>
        /// Captures resolving assemblies and loads them from the embedded resources
        /// </summary>
        private static Assembly OnResolveAssembly(object sender, ResolveEventArgs args)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = new AssemblyName(args.Name);

            var path = assemblyName.Name + ".dll";
            // Satellite assemblies are looked up under a culture folder prefix, for example
            // "de\Name.dll".
            if (assemblyName.CultureInfo.Equals(CultureInfo.InvariantCulture) == false) path = $@"{assemblyName.CultureInfo}\{path}";

            using (Stream stream = executingAssembly.GetManifestResourceStream(path))
            {
                // Returning null lets normal assembly resolution carry on.
                if (stream == null) return null;
                byte[] assemblyRawBytes = new byte[stream.Length];
                stream.Read(assemblyRawBytes, 0, assemblyRawBytes.Length);
                return Assembly.Load(assemblyRawBytes);
            }
        }
    }
}
