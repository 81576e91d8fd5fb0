/*
 * Declares one installed memory module as a bindable model. Bank and slot labels, manufacturer,
 * part number, capacity and speed are strings, and the configured voltage is a long.
 */
#region Using Directives

using System.ComponentModel;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.SystemInfo.Models
{
    public interface IMemorySlotModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe
    {
        #region Properties

        #region BankLabel : string

        string BankLabel { get; set; }

        #endregion

        #region Capacity : string

        string Capacity { get; set; }

        #endregion

        #region ConfiguredVoltage : long

        /// <summary>
        /// The only numeric field in this model; the interface does not fix its unit.
        /// </summary>
        long ConfiguredVoltage { get; set; }

        #endregion

        #region Label : string

        string Label { get; set; }

        #endregion

        #region Manufacturer : string

        string Manufacturer { get; set; }

        #endregion

        #region PartNumber : string

        string PartNumber { get; set; }

        #endregion

        #region Slot : string

        string Slot { get; set; }

        #endregion

        #region Speed : string

        string Speed { get; set; }

        #endregion

        #endregion
    }
}
