/*
 * Holds one partition's details: names, sizes and types as strings, the used share as a double, a
 * drive type from Enums.DriveTypes and a bootable flag. Each property reads its private field and
 * writes through the inherited NotifyOfChange, which takes a lambda naming the property, the new
 * value and the field by reference. SystemInfoViewModel's export writes only Name, SpaceUsed,
 * PartitionType and Purpose for each partition. Each of those rows starts with the parent drive's
 * DriveNumber.
 */
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    public class DiskPartitionModel : ModelBase, IDiskPartitionModel
    {
        private string _name;
        private string _freeSpace;
        private string _size;
        private double _percentUsed;
        private string _spaceUsed;
        private Enums.DriveTypes _driveType;
        private string _partitionType;
        private string _purpose;
        private bool _isBootable;
        
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                NotifyOfChange(() => Name, value, ref _name);
            }
        }

        public string FreeSpace
        {
            get
            {
                return _freeSpace;
            }
            set
            {
                NotifyOfChange(() => FreeSpace, value, ref _freeSpace);
            }
        }
        
        public string Size
        {
            get
            {
                return _size;
            }
            set
            {
                NotifyOfChange(() => Size, value, ref _size);
            }
        }

        /// <summary>
        /// The one space-related value kept as a number; FreeSpace, Size and SpaceUsed are all
        /// strings.
        /// </summary>
        public double PercentUsed
        {
            get
            {
                return _percentUsed;
            }
            set
            {
                NotifyOfChange(() => PercentUsed, value, ref _percentUsed);
            }
        }

        public string SpaceUsed
        {
            get
            {
                return _spaceUsed;
            }
            set
            {
                NotifyOfChange(() => SpaceUsed, value, ref _spaceUsed);
            }
        }

        public Enums.DriveTypes DriveType
        {
            get
            {
                return _driveType;
            }
            set
            {
                NotifyOfChange(() => DriveType, value, ref _driveType);
            }
        }
        
        public string PartitionType
        {
            get
            {
                return _partitionType;
            }
            set
            {
                NotifyOfChange(() => PartitionType, value, ref _partitionType);
            }
        }

        public string Purpose
        {
            get
            {
                return _purpose;
            }
            set
            {
                NotifyOfChange(() => Purpose, value, ref _purpose);
            }
        }

        /// <summary>
        /// Together with DriveType and PercentUsed, one of the non-string members here; none of the
        /// three is written by the CSV export.
        /// </summary>
        public bool IsBootable
        {
            get
            {
                return _isBootable;
            }
            set
            {
                NotifyOfChange(() => IsBootable, value, ref _isBootable);
            }
        }
    }
}
