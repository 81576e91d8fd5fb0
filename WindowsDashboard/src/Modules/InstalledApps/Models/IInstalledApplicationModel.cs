using System;
using Prisarex.Extensions.MVVM.Interfaces;
using WindowsDashboard.Modules.Base.Models;

namespace WindowsDashboard.Modules.InstalledApps.Models
{
    /// <summary>
    /// An installed application entry; the Value fields hold the raw text and the typed and
    /// Formatted fields are derived from it.
    /// </summary>
    public interface IInstalledApplicationModel : IModelBase
    {
        string Path { get; set; }
        string Architecture { get; set; }
        string Comments { get; set; }
        string Contact { get; set; }
        string DisplayIcon { get; set; }
        string DisplayIconPath { get; set; }
        string DisplayName { get; set; }
        string DisplayVersion { get; set; }
        string EstimatedSizeValue { get; set; }
        /// <summary>
        /// Byte count produced from EstimatedSizeValue by ProcessEstimatedSize.
        /// </summary>
        long EstimatedSize { get; set; }
        string EstimatedSizeFormatted { get; set; }
        string[] Files { get; set; }
        string HelpLink { get; set; }
        string HelpTelephone { get; set; }
        string InstallDateValue { get; set; }
        DateTime InstallDate { get; set; }
        string InstallDateFormatted { get; set; }
        /// <summary>
        /// Numeric form of InstallDate so the date column sorts by date rather than by its text.
        /// </summary>
        long InstallDateOrdinal { get; set; }
        string InstallLocation { get; set; }
        long InstallLocationSize { get; set; }
        string InstallSource { get; set; }
        string InstallerFolder { get; set; }
        string Language { get; set; }
        string ModifyPath { get; set; }
        /// <summary>
        /// The NoModify, NoRepair and NoRemove flags decide which maintenance actions are offered
        /// for the application.
        /// </summary>
        bool NoModify { get; set; }
        bool NoRepair { get; set; }
        bool NoRemove { get; set; }
        string Publisher { get; set; }
        string UninstallString { get; set; }
        string UrlInfoAbout { get; set; }
        string UrlUpdateInfo { get; set; }
        string Volume { get; set; }

        /// <summary>
        /// The conversion from bytes is the default and currently 
        /// the only measurement required for the installed application.
        /// If others need to be considered, this function can be 
        /// renamed to something else and/or included with a list of 
        /// desired units via enumerator.        
        /// </summary>
        void ProcessEstimatedSize();
    }

    /// <summary>
    /// A drive and its total size; TotalSizeFormatted is derived from TotalSize.
    /// </summary>
    public interface IInstalledDrive
    {
        string Drive { get; set; }

        long TotalSize { get; set; }

        string TotalSizeFormatted { get; }
    }
}
