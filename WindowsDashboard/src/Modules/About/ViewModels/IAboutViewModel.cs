namespace WindowsDashboard.Modules.About.ViewModels
{
    /// <summary>
    /// The product's identity for the About page, from VersionConstants.
    /// </summary>
    public interface IAboutViewModel
    {
        string Title { get; }
        string Version { get; }
        string Company { get; }
        string Copyright { get; }
        string Developers { get; }
        string Testers { get; }
        string MinimumWindows { get; }
    }
}
