using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.InstalledApps.Models
{
    /// <summary>
    /// One Win32_OptionalFeature; InstallState 1 is enabled, 2 disabled, 3 absent (its payload
    /// removed), anything else unknown.
    /// </summary>
    public class OptionalFeatureModel : ModelBase, IOptionalFeatureModel
    {
        private string _name;
        private string _packageName;
        private int _installState;
        private string _installStateText;

        public string Name
        {
            get { return _name; }
            set { NotifyOfChange(() => Name, value, ref _name); }
        }

        public string PackageName
        {
            get { return _packageName; }
            set { NotifyOfChange(() => PackageName, value, ref _packageName); }
        }

        public int InstallState
        {
            get { return _installState; }
            set { NotifyOfChange(() => InstallState, value, ref _installState, () => NotifyOfChange(GetInstallStateText(value), ref _installStateText, nameof(InstallStateText))); }
        }

        public string InstallStateText => _installStateText ?? GetInstallStateText(_installState);

        private static string GetInstallStateText(int installState)
        {
            switch (installState)
            {
                case 1: return "Enabled";
                case 2: return "Disabled";
                case 3: return "Absent";
                default: return "Unknown";
            }
        }
    }
}
