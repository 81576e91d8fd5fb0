// Stand-in for ModernUI.WPF (see AssemblyInfo.cs).
using System;
using System.Collections.ObjectModel;

namespace FirstFloor.ModernUI.Presentation
{
    /// <summary>
    /// A named link to a page (or a theme dictionary).
    /// </summary>
    public class Link
    {
        public string DisplayName { get; set; }
        public Uri Source { get; set; }
    }

    public class LinkCollection : ObservableCollection<Link>
    {
    }
}
