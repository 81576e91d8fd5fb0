using Prisarex.Extensions.MVVM.Models;
using WindowsDashboard.Assets.Constants;

namespace WindowsDashboard.Modules.About.ViewModels
{
    public class AboutViewModel : ModelBase, IAboutViewModel
    {
        public string Title => VersionConstants.ApplicationTitle;
        public string Version => $"{VersionConstants.VersionPhrase} ({VersionConstants.ApplicationVersion})";
        public string Company => VersionConstants.Company;
        public string Copyright => VersionConstants.CopyrightInfo;
        public string Developers => VersionConstants.Developers;
        public string Testers => VersionConstants.Testers;
        public string MinimumWindows => VersionConstants.MinWindowsVersionName;
    }
}
