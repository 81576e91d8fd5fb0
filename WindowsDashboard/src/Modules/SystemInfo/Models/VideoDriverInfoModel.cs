/*
 * Holds one video driver's details for display and raises change notification through ModelBase.
 * The setters of AdapterRam, CurrentNumberOfColors and CurrentScanMode also rebuild a string
 * companion each time they run. Views can bind to the formatted text while the raw value stays
 * available. The remaining auto-properties raise no notification.
 */
using System;
using Prisarex.Extensions;
using Prisarex.Extensions.MVVM.Models;
using static Prisarex.Models.Enums;

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    public class VideoDriverInfoModel : ModelBase, IVideoDriverInfoModel
    {
        public string AdapterDACType { get; set; }

        private long _adapterRam;
        public long AdapterRam
        {
            get => _adapterRam;
            set
            {
                NotifyOfChange(value, ref _adapterRam);
                // AdapterRamFormatted is rebuilt from the new value, in GB units, after the raw
                // field is updated.
                AdapterRamFormatted = Helpers.StringHelper.FormatUnitValue(value, Base.Models.Units.InGb, 1, double.MaxValue, true);
            }
        }

        private string _adapterRamFormatted;
        public string AdapterRamFormatted
        {
            get => _adapterRamFormatted;
            // The setter is internal, so code outside the assembly can only read the formatted
            // text, which AdapterRam's setter keeps current.
            internal set => NotifyOfChange(value, ref _adapterRamFormatted);
        }

        private long _currentBitsPerPixel;
        public long CurrentBitsPerPixel
        {
            get => _currentBitsPerPixel;
            set => NotifyOfChange(value, ref _currentBitsPerPixel);
        }

        private long _currentHorizontalResolution;
        public long CurrentHorizontalResolution
        {
            get => _currentHorizontalResolution;
            set => NotifyOfChange(value, ref _currentHorizontalResolution);
        }

        private long _currentNumberOfColors;
        public long CurrentNumberOfColors
        {
            get => _currentNumberOfColors;
            set
            {
                NotifyOfChange(value, ref _currentNumberOfColors);
				// Reuses the GB unit formatting for the color count, with its last argument false,
				// and appends " Billion" to the result.
				CurrentNumberOfColorsFormatted = string.Format("{0} Billion", Helpers.StringHelper.FormatUnitValue(value, Base.Models.Units.InGb, 1, double.MaxValue, false));
            }
        }

        private string _currentNumberOfColorsFormatted;
		public string CurrentNumberOfColorsFormatted
        {
			get => _currentNumberOfColorsFormatted;
            internal set => NotifyOfChange(value, ref _currentNumberOfColorsFormatted);
        }

        private long _currentRefreshRate;
        public long CurrentRefreshRate
        {
            get => _currentRefreshRate;
            set => NotifyOfChange(value, ref _currentRefreshRate);
        }

        /// <summary>
        /// CurrentScanMode is the enum brought in by the static import of Prisarex.Models.Enums.
        /// Its display text comes from the ToDescription extension in Prisarex.Extensions.
        /// </summary>
        private CurrentScanMode _currentScanMode;
        public CurrentScanMode CurrentScanMode
        {
            get => _currentScanMode;
            set
            {
                NotifyOfChange(value, ref _currentScanMode);
                CurrentScanModeFormatted = value.ToDescription();
            }
        }

        private string _currentScanModeFormatted;
        public string CurrentScanModeFormatted
        {
            get => _currentScanModeFormatted;
            internal set => NotifyOfChange(value, ref _currentScanModeFormatted);
        }

        private long _currentVerticalResolution;
        public long CurrentVerticalResolution
        {
            get => _currentVerticalResolution;
            set => NotifyOfChange(value, ref _currentVerticalResolution);
        }

        /// <summary>
        /// These auto-properties never call NotifyOfChange, so changing them after binding does not
        /// refresh a view through this class.
        /// </summary>
        public string DeviceID { get; set; }
        public DateTime DriverDate { get; set; }
        public string DriverVersion { get; set; }
        public string InfFilename { get; set; }
        public string InfSection { get; set; }
        public string InstalledDisplayDrivers { get; set; }
        
        public long MaxRefreshRate { get; set; }
        public long MinRefreshRate { get; set; }

        public string Name { get; set; }
    }

}
