/*
 * Declares one display adapter and its driver as a bindable model. Numeric readings such as
 * adapter memory, color count, resolution and refresh rates stay as long. Three of them also have
 * a get-only Formatted string for display. Scan mode uses the CurrentScanMode enum and the driver
 * date is a DateTime.
 */
#region Using Directives

using System;
using System.ComponentModel;
using Prisarex.Extensions.MVVM.Interfaces;
using static Prisarex.Models.Enums;

#endregion

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    public interface IVideoDriverInfoModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe
    {
        #region Properties

        #region AdapterDACType : string

        string AdapterDACType { get; set; }

        #endregion

        #region AdapterRam : long

        long AdapterRam { get; set; }

        /// <summary>
        /// No setter: callers set AdapterRam and read this text.
        /// </summary>
        string AdapterRamFormatted { get; }

        #endregion

        #region CurrentBitsPerPixel : long

        long CurrentBitsPerPixel { get; set; }

        #endregion

        #region CurrentHorizontalResolution : long

        long CurrentHorizontalResolution { get; set; }

        #endregion

        #region CurrentNumberOfColors : long

        long CurrentNumberOfColors { get; set; }

        /// <summary>
        /// Read-only display text for CurrentNumberOfColors; it is written only through the raw
        /// long.
        /// </summary>
        string CurrentNumberOfColorsFormatted { get; }

        #endregion

        #region CurrentRefreshRate : long

        long CurrentRefreshRate { get; set; }

        #endregion

        #region CurrentScanMode : CurrentScanMode

        /// <summary>
        /// The enum type comes from the static import of the shared Enums class and has the same
        /// name as this property.
        /// </summary>
        CurrentScanMode CurrentScanMode { get; set; }

        string CurrentScanModeFormatted { get; }

        #endregion

        #region CurrentVerticalResolution : long

        long CurrentVerticalResolution { get; set; }

        #endregion

        #region DeviceID : string

        string DeviceID { get; set; }

        #endregion

        #region DriverDate : DateTime

        /// <summary>
        /// DateTime cannot be null, so an unknown driver date needs a sentinel value chosen by the
        /// implementation.
        /// </summary>
        DateTime DriverDate { get; set; }

        #endregion

        #region DriverVersion : string

        string DriverVersion { get; set; }

        #endregion

        #region InfFilename : string

        string InfFilename { get; set; }

        #endregion

        #region InfSection : string

        string InfSection { get; set; }

        #endregion

        #region InstalledDisplayDrivers : string

        string InstalledDisplayDrivers { get; set; }

        #endregion

        #region MaxRefreshRate : long

        /// <summary>
        /// The interface does not enforce that MinRefreshRate, CurrentRefreshRate and
        /// MaxRefreshRate stay in order.
        /// </summary>
        long MaxRefreshRate { get; set; }

        #endregion

        #region MinRefreshRate : long

        long MinRefreshRate { get; set; }

        #endregion

        #region Name : string

        string Name { get; set; }

        #endregion

        #endregion
    }
}
