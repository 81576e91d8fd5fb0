// Stand-in for ModernUI.WPF (see AssemblyInfo.cs).
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace FirstFloor.ModernUI.Windows
{
    /// <summary>
    /// Loads a new instance of the compiled XAML at a relative pack URI (such as
    /// /Modules/Processes/Views/ProcessesView.xaml) on every call.
    /// </summary>
    public class DefaultContentLoader : IContentLoader
    {
        public virtual Task<object> LoadContentAsync(Uri uri, CancellationToken cancellationToken)
        {
            return Task.FromResult(LoadContent(uri));
        }

        protected virtual object LoadContent(Uri uri)
        {
            return Application.LoadComponent(uri);
        }
    }
}
