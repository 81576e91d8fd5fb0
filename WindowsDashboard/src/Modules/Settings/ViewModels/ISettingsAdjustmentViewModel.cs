/*
 * Declares the adjustment settings page. Each choice there is a list plus a selected value: unit
 * models with SelectedUnit, floating-point counts with SelectedFloatingPoint, and hour counts with
 * SelectedEventInHours. The lists are observable collections, so bound views can follow changes to
 * their items.
 */
#region Using Directives

using System.ComponentModel;
using WindowsDashboard.Modules.Settings.Models;
using Prisarex.Extensions.Models;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.Settings.ViewModels
{
    public interface ISettingsAdjustmentViewModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe
    {
        #region Properties

        #region UnitModels : IObservableCollectionEx<IUnitModel>

        IObservableCollectionEx<IUnitModel> UnitModels { get; set; }

        #endregion

        #region SelectedUnit : IUnitModel

        /// <summary>
        /// Nothing in the interface requires this to be one of the items in UnitModels.
        /// </summary>
        IUnitModel SelectedUnit { get; set; }

        #endregion

        #region FloatingPoints : IObservableCollectionEx<int>

        IObservableCollectionEx<int> FloatingPoints { get; set; }

        #endregion

        #region SelectedFloatingPoint : int

        /// <summary>
        /// Stored as a plain int; the interface does not force it to match an entry of
        /// FloatingPoints.
        /// </summary>
        int SelectedFloatingPoint { get; set; }

        #endregion

        #region MaxBeforeDecimal : string

        string MaxBeforeDecimal { get; set; }

        #endregion

        #region SelectedEventInHours

        /// <summary>
        /// Same rule as SelectedFloatingPoint: membership in EventInHoursList is not enforced here.
        /// </summary>
        int SelectedEventInHours { get; set; }

        #endregion

        #region EventInHoursList : IObservableCollectionEx

        IObservableCollectionEx<int> EventInHoursList { get; set; }

        #endregion

        #endregion
    }
}
