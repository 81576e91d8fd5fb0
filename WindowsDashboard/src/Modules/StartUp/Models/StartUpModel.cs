/*
 * Holds one startup entry as a bindable grid row, and each property except DisplayKey stores its
 * value through ModelBase.NotifyOfChange so the grid sees changes. StartUpViewModel fills the
 * descriptive fields once, when it creates the row, and on later refresh passes rewrites only
 * StatusPath and IsEnabled. Publisher and DisplayName may be set from a worker task after the row
 * is already in the list.
 */
using System.IO;
using Prisarex.Extensions.MVVM.Models;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Modules.StartUp.Models
{
    /// <summary>
    /// One startup entry as shown in the grid. DisplayKey is the registry value name used for
    /// matching and state changes, and it raises no change notification.
    /// </summary>
    public class StartUpModel : ModelBase, IStartUpModel
    {
        #region properties
        private string _path;
        public string Path
        {
            get { return _path; }
            set { NotifyOfChange(() => Path, value, ref _path); }
        }

        /// <summary>
        /// Together with DisplayKey, this forms the key that finds this row again on the next
        /// refresh; it is set only when the row is created.
        /// </summary>
        private string _registryHive;
        public string RegistryHive
        {
            get { return _registryHive; }
            set { NotifyOfChange(() => RegistryHive, value, ref _registryHive); }
        }

        private string _displayIcon;
        public string DisplayIcon
        {
            get { return _displayIcon; }
            set { NotifyOfChange(() => DisplayIcon, value, ref _displayIcon); }
        }

        /// <summary>
        /// Begins as "Loading..." and is then set to the file description, or to the registry value
        /// name if that description is empty or "N/A".
        /// </summary>
        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            set { NotifyOfChange(() => DisplayName, value, ref _displayName); }
        }

        private ApplicationRegLocation _appType;
        public ApplicationRegLocation AppType
        {
            get { return _appType; }
            set { NotifyOfChange(() => AppType, value, ref _appType); }
        }

        public string DisplayKey { get; set; }

        /// <summary>
        /// Comes from IconHelper.GetIcon, called with the temp image folder and FilePath.
        /// </summary>
        private string _displayIconPath;
        public string DisplayIconPath
        {
            get { return _displayIconPath; }
            set { NotifyOfChange(() => DisplayIconPath, value, ref _displayIconPath); }
        }

        /// <summary>
        /// The command string read from the registry, exported as the CSV Path column; FilePath is
        /// parsed out of it.
        /// </summary>
        private string _exePath;
        public string ExePath
        {
            get { return _exePath; }
            set { NotifyOfChange(() => ExePath, value, ref _exePath); }
        }
                
        /// <summary>
        /// Unlike the path fields above, this is rewritten on every refresh pass.
        /// </summary>
        private string _statusPath;
        public string StatusPath
        {
            get { return _statusPath; }
            set { NotifyOfChange(() => StatusPath, value, ref _statusPath); }
        }

        /// <summary>
        /// Parsed from ExePath by GetFilePathFromExecutionString; open-location, file properties
        /// and online search each return without acting when it is empty.
        /// </summary>
        private string _filePath;
        public string FilePath
        {
            get { return _filePath; }
            set { NotifyOfChange(() => FilePath, value, ref _filePath); }
        }

        /// <summary>
        /// Holds "x86" or "x64", and is always "x86" on a 32-bit system.
        /// </summary>
        private string _architecture;
        public string Architecture
        {
            get { return _architecture; }
            set { NotifyOfChange(() => Architecture, value, ref _architecture); }
        }

        /// <summary>
        /// Shows "Loading..." until the background task sets it to the file's publisher.
        /// </summary>
        private string _publisher;
        public string Publisher
        {
            get { return _publisher; }
            set { NotifyOfChange(() => Publisher, value, ref _publisher); }
        }
        
        /// <summary>
        /// Setting IsEnabled also sets IsEnabledFormatted, so the formatted text cannot be assigned
        /// any other way.
        /// </summary>
        private bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                NotifyOfChange(() => IsEnabled, value, ref _isEnabled);
                // Search and CSV export use this text, "Enabled" or "Disabled", not the bool.
                IsEnabledFormatted = value ? "Enabled" : "Disabled";
            }
        }

        private string _isEnabledFormatted;
        public string IsEnabledFormatted
        {
            get { return _isEnabledFormatted; }
            private set { NotifyOfChange(() => IsEnabledFormatted, value, ref _isEnabledFormatted); }
        }
        #endregion
    }
}
