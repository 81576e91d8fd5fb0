/*
 * Holds one installed application's uninstall-style attributes for display and normalizes raw
 * values as they are assigned. Several setters derive other properties: DisplayIcon resolves an
 * icon file path, InstallDateValue is parsed into InstallDate, which in turn fills
 * InstallDateFormatted, and ModifyPath and UninstallString are rewritten as lowercase command
 * lines. Properties shown in the UI raise change notification through NotifyOfChange, while plain
 * auto-properties do not. ProcessEstimatedSize has to be called explicitly after
 * EstimatedSizeValue and InstallLocationSize are set.
 */
using System;
using Prisarex.Extensions.MVVM.Models;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.InstalledApps.Controllers;
using WindowsDashboard.Helpers;

namespace WindowsDashboard.Modules.InstalledApps.Models
{
    public class InstalledApplicationModel : ModelBase, IInstalledApplicationModel
    {
        #region Fields

        /// <summary>
        /// Taken from App's static members in the constructor; these supply the temp image folder
        /// and the floating-point display setting.
        /// </summary>
        private readonly GlobalMembers _globals;
        private readonly UserSettings _userSettings;
        private string _displayIconPath;
        private string _installDateValue;
        private string _estimatedSizeFormatted;
        private string _displayIcon;
        private string _installDateFormatted;
        private DateTime _installDate;
        private bool _noRemove;
        private bool _noRepair;
        private bool _noModify;
        private string _modifyPath;
        private string _uninstallString;
        private string _publisher;
        private string _displayName;
        private string _displayVersion;
        private string _installLocation;
        private string _volume;
        #endregion

        #region Properties
        public string Path               { get; set; }
        public string Architecture       { get; set; }
        public string Comments           { get; set; }
        public string Contact            { get; set; }
        public string DisplayIcon        
        {
            get
            {
                return _displayIcon;
            }
            set
            {
                _displayIcon     = value;
                // GetIcon reads InstallerFolder, InstallLocation and UninstallString as they stand
                // at this moment, so those should be assigned before DisplayIcon.
                DisplayIconPath = InstalledApplicationController.GetIcon(_globals.TempImagePath, value, InstallerFolder, InstallLocation, UninstallString);
            }
        }
        public string DisplayIconPath
        {
            get
            {
                return _displayIconPath;
            }
            set
            {
                NotifyOfChange(value, ref _displayIconPath, "DisplayIconPath");
            }
        }
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                NotifyOfChange(value, ref _displayName, "DisplayName");
            }
        }
        public string DisplayVersion
        {
            get
            {
                return _displayVersion;
            }
            set
            {
                NotifyOfChange(value, ref _displayVersion, "DisplayVersion");
            }
        }
        public string EstimatedSizeValue { get; set; }
        public long   EstimatedSize      { get; set; }
        public string EstimatedSizeFormatted
        {
            get
            {
                return _estimatedSizeFormatted;
            }
            set
            {
                NotifyOfChange(value, ref _estimatedSizeFormatted, "EstimatedSizeFormatted");
            }
        }
        public string[] Files           { get; set; } 
        public string HelpLink          { get; set; }
        public string HelpTelephone     { get; set; }
        public string InstallDateValue   
        {
            get
            {
                return _installDateValue;
            }
            set
            {
                _installDateValue = value;
                ProcessInstallDate(value);
            }
        }
        public DateTime InstallDate     
        {
            get
            {
                return _installDate;
            }
            set
            {
                _installDate = value;
                // The default DateTime yields an empty string. Otherwise 7 March 2021 gives
                // "03/07/2021"; "/" in a custom format is the current culture's date separator.
                InstallDateFormatted = value != default(DateTime) ? $"{value:MM/dd/yyyy}" : "";
            }
        }
        public string InstallDateFormatted 
        {
            get
            {
                return _installDateFormatted;
            }
            set
            {
                NotifyOfChange(value, ref _installDateFormatted, "InstallDateFormatted");
            }
        }
        /// <summary>
        /// Holds the date as a yyyymmdd number (for example 20210307) so dates sort numerically; it
        /// is 0 when parsing failed.
        /// </summary>
        public long InstallDateOrdinal     { get; set; }
        public string InstallLocation   
        {
            get
            {
                return _installLocation;
            }
            set
            {
                NotifyOfChange(value, ref _installLocation, "InstallLocation");
            }
        }
        public long InstallLocationSize { get; set; }
        public string InstallSource     { get; set; }
        public string InstallerFolder   { get; set; }
        public string Language          { get; set; }
        public bool NoModify
        {
            get
            {
                return _noModify;
            }
            set
            {
                NotifyOfChange(value, ref _noModify, "NoModify");
            }
        }
        public bool NoRepair
        {
            get
            {
                return _noRepair;
            }
            set
            {
                NotifyOfChange(value, ref _noRepair, "NoRepair");
            }
        }
        public bool NoRemove
        {
            get
            {
                return _noRemove;
            }
            set
            {
                NotifyOfChange(value, ref _noRemove, "NoRemove");
            }
        }
        public string ModifyPath
        {
            get
            {
                return _modifyPath;
            }
            set
            {
                // The incoming raw value is compared with the stored normalized value, and no
                // change notification is raised.
                if (_modifyPath == value) return;
                _modifyPath = SetModifyPath(value);
            }
        }        
        public string Publisher
        {
            get
            {
                return _publisher;
            }
            set
            {
                NotifyOfChange(value, ref _publisher, "Publisher");
            }
        }
        public string UninstallString
        {
            get
            {
                return _uninstallString;
            }
            set
            {
                if (_uninstallString == value) return;
                // Stored after normalization, so the getter returns the lowercase, unquoted form
                // rather than the assigned text.
                _uninstallString = SetUninstallPath(value);
            }
        }
        public string UrlInfoAbout      { get; set; }
        public string UrlUpdateInfo     { get; set; }
        public string Volume 
        {
            get
            {
                return _volume;
            }
            set
            {
                NotifyOfChange(value, ref _volume, "Volume");
            }
        }
        #endregion

        public InstalledApplicationModel()
        {
            _globals      = App.GlobalMembers;
            _userSettings = App.UserSettings;
        }

        public void ProcessEstimatedSize()
        {
            var estSize        = EstimatedSizeValue;
            // EstimatedSizeValue is read as kilobytes, and the larger of it and
            // InstallLocationSize wins. For example, "2048" gives 2,097,152; with
            // InstallLocationSize 3,000,000 the result is 3,000,000. Non-numeric text makes
            // Convert.ToInt64 throw.
            var longEstSize    = !string.IsNullOrEmpty(estSize) ? Math.Max(Convert.ToInt64(estSize) * 1024, InstallLocationSize) : InstallLocationSize;            
            EstimatedSize      = longEstSize;
            // A size of zero is shown as empty rather than "0".
            EstimatedSizeFormatted = longEstSize != 0 ? StringHelper.FormatUnitValue(longEstSize, Units.InMb, _userSettings.FloatingPoint) : "";
        }

        private void ProcessInstallDate(string value) 
        {
            // Empty input clears only the formatted text; InstallDate and InstallDateOrdinal keep
            // their previous values.
            if (string.IsNullOrEmpty(value))
            {
                InstallDateFormatted = "";
                return;
            }

            try
            {
                // "20210307" parses to year 2021, month 3, day 7 with ordinal 20210307. An
                // unparseable year returns early with nothing changed, and input too short for
                // Substring throws into the outer catch.
                if (value.IndexOf("/", StringComparison.Ordinal) == -1) // format = yyyymmdd
                {
                    int year;
                    if(!int.TryParse(value.Substring(0, 4), out year)) return;
                    var month = Convert.ToInt32(value.Substring(4, 2));
                    var day   = Convert.ToInt32(value.Substring(6, 2));
                    try
                    {
                        InstallDate         = new DateTime(year, month, day);
                        InstallDateOrdinal  = Convert.ToInt64(value);
                    }
                    catch
                    {
                        // Reached when the parts are numeric but form no real date, such as month
                        // 13. InstallDate keeps its previous value.
                        InstallDateOrdinal  = 0;
                        InstallDateFormatted = "";
                    }
                }
                else // format = M/d/yyyy
                {
                    // "3/7/2021" splits into month 3, day 7 and year 2021. The ordinal is built as
                    // "2021"+"03"+"07" = 20210307, which matches the compact form. Fewer than
                    // three parts throws into the outer catch.
                    var strDateParts    = value.Split('/');
                    var year            = Convert.ToInt32(strDateParts[2]);
                    var month           = Convert.ToInt32(strDateParts[0].PadLeft(2, '0'));
                    var day             = Convert.ToInt32(strDateParts[1].PadLeft(2, '0'));
                    try
                    {
                        InstallDate        = new DateTime(year, month, day);
                        InstallDateOrdinal = Convert.ToInt64(strDateParts[2] + strDateParts[0].PadLeft(2, '0') + strDateParts[1].PadLeft(2, '0'));
                    }
                    catch
                    {
                        InstallDateOrdinal  = 0;
                        InstallDateFormatted = "";
                    }
                }
            }
            catch
            {
                // ignored
            }
        } 

        /// <summary>
        /// Lowercases the whole command and, for msiexec, turns every "/x" into "/i" so that the
        /// modify command installs or repairs rather than removes. For example, "MsiExec.exe
        /// /X{ABC}" becomes "msiexec.exe /i{abc}". Null or empty input becomes "".
        /// </summary>
        private static string SetModifyPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";
            var newPath = path.ToLower();
            if (newPath.Contains("msiexec.exe") && newPath.Contains("/x"))
                newPath = newPath.Replace("/x", "/i");
            return newPath;
        }

        private static string SetUninstallPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";
            // Every double quote is removed, not just the ones around the executable path.
            var newPath = path.ToLower().Replace("\"", ""); // aka, remove quotes;
            // This is the reverse of SetModifyPath: "MsiExec.exe /I{ABC}" becomes "msiexec.exe
            // /x{abc}", so the uninstall command removes the product.
            if (newPath.Contains("msiexec.exe") && newPath.Contains("/i"))
                newPath = newPath.Replace("/i", "/x");
            return newPath;
        }
    }
}
