// Stand-in for ModernUI.WPF (see AssemblyInfo.cs).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace FirstFloor.ModernUI.Windows
{
    /// <summary>
    /// Loads the page a ModernWindow shows for a content source.
    /// </summary>
    public interface IContentLoader
    {
        Task<object> LoadContentAsync(Uri uri, CancellationToken cancellationToken);
    }
}
