/*
 * Declares one disk drive as a bindable model together with the list of its partitions. All the
 * descriptive fields, Size included, are strings. Because of that, any arithmetic on capacity has
 * to be done before a value is stored here.
 */
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    public interface IDiskDriveModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe
    {
        #region Properties

        #region DriveNumber : string

        string DriveNumber { get; set; }

        #endregion

        #region Availability : string

        string Availability { get; set; }

        #endregion

        #region Size : string

        string Size { get; set; }

        #endregion

        #region Model : string

        string Model { get; set; }

        #endregion

        #region InterfaceType : string

        string InterfaceType { get; set; }

        #endregion

        #region MediaType : string

        string MediaType { get; set; }

        #endregion

        #region SerialNumber : string

        string SerialNumber { get; set; }

        #endregion

        #region Partitions : IList<IDiskPartitionModel>

        /// <summary>
        /// IList itself raises no collection-change notice. Bound views therefore see new
        /// partitions only through assigning a new list or through whatever the implementation
        /// adds.
        /// </summary>
        IList<IDiskPartitionModel> Partitions { get; set; }

        #endregion

        #endregion
    }
}
