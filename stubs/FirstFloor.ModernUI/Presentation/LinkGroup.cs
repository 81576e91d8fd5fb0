// Stand-in for ModernUI.WPF (see AssemblyInfo.cs).
using System.Collections.ObjectModel;

namespace FirstFloor.ModernUI.Presentation
{
    /// <summary>
    /// A named group of links in a window's menu.
    /// </summary>
    public class LinkGroup
    {
        public string DisplayName { get; set; }
        public LinkCollection Links { get; } = new LinkCollection();
    }

    public class LinkGroupCollection : ObservableCollection<LinkGroup>
    {
    }
}
