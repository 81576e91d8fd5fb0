/*
 * Holds one memory slot's details, all as strings except ConfiguredVoltage, which is a long. Each
 * getter returns its private field, and each setter passes a lambda naming the property, the new
 * value and the field by reference to the inherited NotifyOfChange. SystemInfoViewModel sets its
 * MemSlots from SystemInfoController.GetMemSlotViews. Its CSV export writes one row per slot from
 * Slot, Label, Capacity and Speed only, so BankLabel, ConfiguredVoltage, Manufacturer and
 * PartNumber do not appear in that export.
 */
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    public class MemorySlotModel : ModelBase, IMemorySlotModel
    {
        private string _capacity;
        private string _label;
        /// <summary>
        /// Exported under "Memory Slot", while _label goes under "Slot Label"; they are separate
        /// values, and the export writes both on the same row.
        /// </summary>
        private string _slot;
        private string _speed;
        private string _bankLabel;
        private long _configuredVoltage;
        private string _manufacturer;
        private string _partNumber;

        public string BankLabel
        {
            get
            {
                return _bankLabel;
            }
            set
            {
                NotifyOfChange(() => BankLabel, value, ref _bankLabel);
            }
        }
        public string Capacity
        {
            get
            {
                return _capacity;
            }
            set
            {
                NotifyOfChange(() => Capacity, value, ref _capacity);
            }
        }
        public long ConfiguredVoltage
        {
            get
            {
                return _configuredVoltage;
            }
            set
            {
                NotifyOfChange(() => ConfiguredVoltage, value, ref _configuredVoltage);
            }
        }
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                NotifyOfChange(() => Label, value, ref _label);
            }
        }
        public string Manufacturer
        {
            get
            {
                return _manufacturer;
            }
            set
            {
                NotifyOfChange(() => Manufacturer, value, ref _manufacturer);
            }
        }
        public string PartNumber
        {
            get
            {
                return _partNumber;
            }
            set
            {
                NotifyOfChange(() => PartNumber, value, ref _partNumber);
            }
        }
        public string Slot
        {
            get
            {
                return _slot;
            }
            set
            {
                NotifyOfChange(() => Slot, value, ref _slot);
            }
        }
        public string Speed
        {
            get
            {
                return _speed;
            }
            set
            {
                NotifyOfChange(() => Speed, value, ref _speed);
            }
        }
    }
}
