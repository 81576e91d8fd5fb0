/*
 * Declares a bindable unit choice that pairs the display string shown to the user with the Units
 * value it stands for.
 */
#region Using Directives

using System.ComponentModel;
using WindowsDashboard.Modules.Base.Models;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.Settings.Models
{
    public interface IUnitModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe
    {
        #region Properties

        #region DisplayName : string

        string DisplayName { get; set; }

        #endregion

        #region UnitSize : Units

        Units UnitSize { get; set; }

        #endregion

        #endregion
    }
}
