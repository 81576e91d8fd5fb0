/*
 * Holds one physical disk's details as strings, plus its partitions as a list of
 * IDiskPartitionModel. Every getter returns its private field. Every setter hands the inherited
 * NotifyOfChange a lambda naming the property, the new value and the field by reference, so
 * storing the value and any change notice are left to that base method. In SystemInfoViewModel's
 * CSV export, each drive writes one row from DriveNumber, Model, InterfaceType, SerialNumber and
 * Size, and then one row per partition; Availability and MediaType are not written there.
 */
using System.Collections.Generic;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    public class DiskDriveModel : ModelBase, IDiskDriveModel
    {
        private string _driveNumber;
        private string _availability;
        private string _size;
        private string _model;
        private string _interfaceType;
        private string _mediaType;
        private string _serialNumber;
        private IList<IDiskPartitionModel> _partitions;

        /// <summary>
        /// Written as the first cell of the drive's own CSV row and of each of its partition rows,
        /// which is what ties a partition row to its disk.
        /// </summary>
        public string DriveNumber
        {
            get
            {
                return _driveNumber;
            }
            set
            {
                NotifyOfChange(() => DriveNumber, value, ref _driveNumber);
            }
        }
        public string Availability
        {
            get
            {
                return _availability;
            }
            set
            {
                NotifyOfChange(() => Availability, value, ref _availability);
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
        public string Model
        {
            get
            {
                return _model;
            }
            set
            {
                NotifyOfChange(() => Model, value, ref _model);
            }
        }
        public string InterfaceType
        {
            get
            {
                return _interfaceType;
            }
            set
            {
                NotifyOfChange(() => InterfaceType, value, ref _interfaceType);
            }
        }
        public string MediaType
        {
            get
            {
                return _mediaType;
            }
            set
            {
                NotifyOfChange(() => MediaType, value, ref _mediaType);
            }
        }
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                NotifyOfChange(() => SerialNumber, value, ref _serialNumber);
            }
        }
        /// <summary>
        /// The export loops over this list for every drive, so it has to be set before export; an
        /// empty list gives the drive row alone.
        /// </summary>
        public IList<IDiskPartitionModel> Partitions
        {
            get
            {
                return _partitions;
            }
            set
            {
                NotifyOfChange(() => Partitions, value, ref _partitions);
            }
        }
    }
}
