/*
 * Declares one partition as a bindable model: its name, purpose, partition type, bootable flag and
 * a DriveTypes value, plus space figures. FreeSpace, Size and SpaceUsed are display strings, while
 * PercentUsed stays numeric.
 */
#region Using Directives

using System.ComponentModel;
using static WindowsDashboard.Enums;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    public interface IDiskPartitionModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe
    {
        #region Properties

        #region Name : string

        string Name { get; set; }

        #endregion

        #region FreeSpace : string

        string FreeSpace { get; set; }

        #endregion

        #region Size : string

        string Size { get; set; }

        #endregion

        #region PercentUsed : double

        /// <summary>
        /// The interface does not fix the scale, whether 0 to 1 or 0 to 100. Keep the
        /// implementation that sets it and any view bound to it consistent when changing either.
        /// </summary>
        double PercentUsed { get; set; }

        #endregion

        #region SpaceUsed : string

        string SpaceUsed { get; set; }

        #endregion

        #region DriveType

        DriveTypes DriveType { get; set; }

        #endregion

        #region PartitionType : string

        string PartitionType { get; set; }

        #endregion

        #region Purpose : string

        string Purpose { get; set; }

        #endregion

        #region IsBootable : bool

        bool IsBootable { get; set; }

        #endregion

        #endregion
    }
}
