/*
 * Holds a machine's system summary as bindable properties for the dashboard: 24 string values plus
 * lists of memory slots, disk drives and video drivers. Each property reads its private backing
 * field and writes through NotifyOfChange from ModelBase. That call receives the property
 * expression, the new value and the field by reference, so the field update and the change
 * notification happen in one step. A producer fills the model by plain property assignment, in any
 * order, since no setter reads or sets another property. The constructor is the only code here
 * that writes fields directly.
 */
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    /// <summary>
    /// Bindable system summary for the dashboard. Every scalar is held as display text, so
    /// formatting happens before assignment and the view binds the strings as given.
    /// </summary>
    public class SystemInfoModel : ModelBase, ISystemInfoModel
    {
        /// <summary>
        /// Like every string field here, this stays null until its setter runs, because the
        /// constructor initialises only the slot and disk lists. A bound view shows nothing for it
        /// until then.
        /// </summary>
        private string _domain;
        public string Domain
        {
            get => _domain;
            // Each setter passes its property expression and backing field to NotifyOfChange, so a
            // renamed property must also be renamed inside its lambda or the change is raised
            // under the old name.
            set => NotifyOfChange(() => Domain, value, ref _domain);
        }

        private string _domainRole;
        public string DomainRole
        {
            get => _domainRole;
            set => NotifyOfChange(() => DomainRole, value, ref _domainRole);
        }

        /// <summary>
        /// The install date is kept as text, so its format is whatever the producer chose. The
        /// model does not parse or validate it.
        /// </summary>
        private string _installDate;
        public string InstallDate
        {
            get => _installDate;
            set => NotifyOfChange(() => InstallDate, value, ref _installDate);
        }

        private string _language;
        public string Language
        {
            get => _language;
            set => NotifyOfChange(() => Language, value, ref _language);
        }

        /// <summary>
        /// Cache sizes arrive as already-formatted text, and no raw number is kept alongside them.
        /// Code that needs to compare or sort them must parse the strings back.
        /// </summary>
        private string _l2CacheSize;
        public string L2CacheSize
        {
            get => _l2CacheSize;
            set => NotifyOfChange(() => L2CacheSize, value, ref _l2CacheSize);
        }

        private string _l3CacheSize;
        public string L3CacheSize
        {
            get => _l3CacheSize;
            set => NotifyOfChange(() => L3CacheSize, value, ref _l3CacheSize);
        }
        
        private string _manufacturer;
        public string Manufacturer
        {
            get => _manufacturer;
            set => NotifyOfChange(() => Manufacturer, value, ref _manufacturer);
        }

        /// <summary>
        /// MaxMemory and TotalMemory are independent strings. Nothing here checks one against the
        /// other or derives one from the other, so the producer must keep them consistent.
        /// </summary>
        private string _maxMemory;
        public string MaxMemory
        {
            get => _maxMemory;
            set => NotifyOfChange(() => MaxMemory, value, ref _maxMemory);
        }

        private string _model;
        public string Model
        {
            get => _model;
            set => NotifyOfChange(() => Model, value, ref _model);
        }

        private string _name;
        public string Name
        {
            get => _name;
            set => NotifyOfChange(() => Name, value, ref _name);
        }

        /// <summary>
        /// OSVersion and Version are separate properties with no link between them in this class.
        /// Setting one leaves the other unchanged.
        /// </summary>
        private string _osVersion;
        public string OSVersion
        {
            get => _osVersion;
            set => NotifyOfChange(() => OSVersion, value, ref _osVersion);
        }

        private string _processorId;
        public string ProcessorId
        {
            get => _processorId;
            set => NotifyOfChange(() => ProcessorId, value, ref _processorId);
        }

        private string _processorDesc;
        public string ProcessorDesc
        {
            get => _processorDesc;
            set => NotifyOfChange(() => ProcessorDesc, value, ref _processorDesc);
        }

        private string _processorSpeed;
        public string ProcessorSpeed
        {
            get => _processorSpeed;
            set => NotifyOfChange(() => ProcessorSpeed, value, ref _processorSpeed);
        }

        /// <summary>
        /// The processor count is also held as text, so any code that loops or sums over it must
        /// parse it first.
        /// </summary>
        private string _processorCount;
        public string ProcessorCount
        {
            get => _processorCount;
            set => NotifyOfChange(() => ProcessorCount, value, ref _processorCount);
        }

        private string _processorWidth;
        public string ProcessorWidth
        {
            get => _processorWidth;
            set => NotifyOfChange(() => ProcessorWidth, value, ref _processorWidth);
        }

        private string _revision;
        public string Revision
        {
            get => _revision;
            set => NotifyOfChange(() => Revision, value, ref _revision);
        }

        private string _serialNumber;
        public string SerialNumber
        {
            get => _serialNumber;
            set => NotifyOfChange(() => SerialNumber, value, ref _serialNumber);
        }

        private string _socketDesignation;
        public string SocketDesignation
        {
            get => _socketDesignation;
            set => NotifyOfChange(() => SocketDesignation, value, ref _socketDesignation);
        }

        private string _systemType;
        public string SystemType
        {
            get => _systemType;
            set => NotifyOfChange(() => SystemType, value, ref _systemType);
        }

        private string _totalMemory;
        public string TotalMemory
        {
            get => _totalMemory;
            set => NotifyOfChange(() => TotalMemory, value, ref _totalMemory);
        }

        private string _version;
        public string Version
        {
            get => _version;
            set => NotifyOfChange(() => Version, value, ref _version);
        }

        private string _windowsKey;
        public string WindowsKey
        {
            get => _windowsKey;
            set => NotifyOfChange(() => WindowsKey, value, ref _windowsKey);
        }

        private string _windowsLicense;
        public string WindowsLicense
        {
            get => _windowsLicense;
            set => NotifyOfChange(() => WindowsLicense, value, ref _windowsLicense);
        }

        /// <summary>
        /// Slot, disk and video lists raise a change only when the whole list is replaced; adding
        /// to the existing list does not notify through these setters.
        /// </summary>
        private System.Collections.Generic.IList<IMemorySlotModel> _memSlots;
        /// <summary>
        /// The getter returns the stored list reference itself, not a copy. Changes a caller makes
        /// through it are seen by every other holder of the model, and the view is not notified of
        /// them.
        /// </summary>
        public System.Collections.Generic.IList<IMemorySlotModel> MemSlots
        {
            get => _memSlots;
            set => NotifyOfChange(() => MemSlots, value, ref _memSlots);
        }

        private System.Collections.Generic.IList<IDiskDriveModel> _diskDrives;
        public System.Collections.Generic.IList<IDiskDriveModel> DiskDrives
        {
            get => _diskDrives;
            set => NotifyOfChange(() => DiskDrives, value, ref _diskDrives);
        }

        private System.Collections.Generic.IList<IVideoDriverInfoModel> _videoDrivers;
        public System.Collections.Generic.IList<IVideoDriverInfoModel> VideoDrivers
        {
            get => _videoDrivers;
            set => NotifyOfChange(() => VideoDrivers, value, ref _videoDrivers);
        }

        /// <summary>
        /// Both lists start empty rather than null so bindings and loops work before the first
        /// load; VideoDrivers has no default and is null until assigned.
        /// </summary>
        public SystemInfoModel()
        {
            // The fields are set directly rather than through MemSlots and DiskDrives, so
            // construction raises no change notifications before anything is bound.
            _memSlots = new System.Collections.Generic.List<IMemorySlotModel>();
            _diskDrives = new System.Collections.Generic.List<IDiskDriveModel>();
        }
    }
}
