/*
 * Declares the machine summary as one bindable model. It holds computer and domain identity,
 * operating system and license, processor, cache and memory details. It also holds lists of memory
 * slots, disk drives and video drivers, built from the sibling model interfaces. Every scalar
 * value is a string, so formatting happens before a value is stored.
 */
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    public interface ISystemInfoModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe
    {
        #region Properties

        #region Domain : string

        string Domain { get; set; }

        #endregion

        #region DomainRole : string

        /// <summary>
        /// Stored as text rather than as a numeric code, so consumers compare display strings.
        /// </summary>
        string DomainRole { get; set; }

        #endregion

        #region Language : string

        string Language { get; set; }

        #endregion

        #region L2CacheSize : string

        string L2CacheSize { get; set; }

        #endregion

        #region L3CacheSize : string

        string L3CacheSize { get; set; }

        #endregion

        #region InstallDate : string

        /// <summary>
        /// A string, not a DateTime, so sorting or comparing install dates requires parsing.
        /// </summary>
        string InstallDate { get; set; }

        #endregion

        #region Manufacturer : string

        string Manufacturer { get; set; }

        #endregion

        #region MaxMemory : string

        string MaxMemory { get; set; }

        #endregion

        #region Model : string

        string Model { get; set; }

        #endregion

        #region Name : string

        string Name { get; set; }

        #endregion

        #region OSVersion : string

        string OSVersion { get; set; }

        #endregion

        #region ProcessorId : string

        string ProcessorId { get; set; }

        #endregion

        #region ProcessorDesc : string

        string ProcessorDesc { get; set; }

        #endregion

        #region ProcessorSpeed : string

        string ProcessorSpeed { get; set; }

        #endregion

        #region ProcessorCount : string

        /// <summary>
        /// Kept as text even though it is a count; parse it before doing any arithmetic.
        /// </summary>
        string ProcessorCount { get; set; }

        #endregion

        #region ProcessorWidth : string

        string ProcessorWidth { get; set; }

        #endregion

        #region Revision : string

        string Revision { get; set; }

        #endregion

        #region SerialNumber : string

        string SerialNumber { get; set; }

        #endregion

        #region SocketDesignation : string

        string SocketDesignation { get; set; }

        #endregion

        #region SystemType : string

        string SystemType { get; set; }

        #endregion

        #region TotalMemory : string

        string TotalMemory { get; set; }

        #endregion

        #region Version : string

        string Version { get; set; }

        #endregion

        #region WindowsKey : string

        /// <summary>
        /// Holds a product key as plain text; treat it as sensitive when logging or exporting this
        /// model.
        /// </summary>
        string WindowsKey { get; set; }

        #endregion

        #region WindowsLicense : string

        string WindowsLicense { get; set; }

        #endregion

        #region MemSlots : IList<IMemorySlotModel>

        /// <summary>
        /// MemSlots, DiskDrives and VideoDrivers are settable IList values with no change
        /// notification of their own. Bound views pick up changes when a list is replaced, unless
        /// the implementation does more.
        /// </summary>
        IList<IMemorySlotModel> MemSlots { get; set; }

        #endregion

        #region DiskDrives : IList<IDiskDriveModel>

        IList<IDiskDriveModel> DiskDrives { get; set; }

        #endregion

        #region VideoDrivers : IList<IVideoDriverInfoModel>

        IList<IVideoDriverInfoModel> VideoDrivers { get; set; }

        #endregion

        #endregion
    }
}
