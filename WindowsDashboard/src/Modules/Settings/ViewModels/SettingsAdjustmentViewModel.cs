/*
 * Exposes the adjustment settings as fixed option lists for memory units, decimal places and event
 * ranges, plus the current choice for each. Every property's change callback writes the new value
 * into the shared user settings object. The constructor builds the lists first and then loads each
 * choice from those settings, so each selection can be looked up in its list.
 */
using System;
using System.Linq;
using Prisarex.Extensions.Models;
using Prisarex.Extensions.MVVM.Models;
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Settings.Models;

namespace WindowsDashboard.Modules.Settings.ViewModels
{
  public class SettingsAdjustmentViewModel : ModelBase, ISettingsAdjustmentViewModel
  {
    private readonly UserSettings _userSettings;
    private IUnitModel _selectedUnit;
    private int _selectedFloatingPoint;
    private string _maxBeforeDecimal;
    private bool _allowAliasing;
    private int _selectedEventInHours;

    public IObservableCollectionEx<IUnitModel> UnitModels { get; set; }
    public IUnitModel SelectedUnit
    {
      get { return _selectedUnit; }
      set
      {
        // The value is copied to a local so the callback writes the value that was passed in.
        var selectedUnit = value;
        NotifyOfChange(() => SelectedUnit, value, ref _selectedUnit,
          () =>
          {
            _userSettings.MemUnits = selectedUnit.UnitSize;
          });
      }
    }

    public IObservableCollectionEx<int> FloatingPoints { get; set; }
    public int SelectedFloatingPoint
    {
      get { return _selectedFloatingPoint; }
      set
      {
        var selectedFloatingPoint = value;
        NotifyOfChange(() => SelectedFloatingPoint, value, ref _selectedFloatingPoint,
          () => 
          {
            _userSettings.FloatingPoint = selectedFloatingPoint;
          });
      }
    }
    public string MaxBeforeDecimal
    {
      get { return _maxBeforeDecimal; }
      set
      {
        var maxBeforeDecimal = value;
        NotifyOfChange(() => MaxBeforeDecimal, value, ref _maxBeforeDecimal,
          () =>
          {
            // An emptied text box, or text that is no number, leaves the stored setting unchanged
            // instead of failing the conversion.
            if (string.IsNullOrEmpty(_maxBeforeDecimal)) return;
            // Parsing uses the current culture, so "2.5" is stored as 2.5 where the dot is the
            // decimal separator. The text must be parsed again here because the setting is a
            // double while the property is a string.
            if (double.TryParse(maxBeforeDecimal, out var max)) _userSettings.MaxBeforeDecimal = max;
          });
      }
    }

    public bool AllowAliasing
    {
      get { return _allowAliasing; }
      set
      {
        var allowAliasing = value;
        NotifyOfChange(() => AllowAliasing, value, ref _allowAliasing,
          () =>
          {
            _userSettings.AllowAliasing = allowAliasing;
          });
      }
    }

    public int SelectedEventInHours
    {
      get { return _selectedEventInHours; }
      set
      {
        var selectedEventInHours = value;
        NotifyOfChange(() => SelectedEventInHours, value, ref _selectedEventInHours,
          () =>
          {
            _userSettings.EventRangeInHours = selectedEventInHours;
          });
      }
    }

    public IObservableCollectionEx<int> EventInHoursList { get; set; }

    public SettingsAdjustmentViewModel()
    {
      _userSettings = App.UserSettings;
      // The lists must exist before the selections below are assigned, since SelectedUnit searches
      // UnitModels.
      SetUnitModels();
      SetFloatingPointsValues();
      SetEventInHoursValues();

      // If no unit matches the stored MemUnits this is null; the field is still null, so nothing
      // changes and the setter's callback does not run.
      SelectedUnit = UnitModels.FirstOrDefault(p => p.UnitSize == _userSettings.MemUnits);
      // The stored value is not checked against FloatingPoints, so a value outside 0 to 4 is kept
      // but matches no list item.
      SelectedFloatingPoint = _userSettings.FloatingPoint;
      SelectedEventInHours = _userSettings.EventRangeInHours;
      // ToString also uses the current culture, so the text round-trips through the TryParse in
      // the setter.
      MaxBeforeDecimal = _userSettings.MaxBeforeDecimal.ToString();
      AllowAliasing = _userSettings.AllowAliasing;
    }

    private void SetUnitModels()
    {
      // Only these three units are offered; a stored MemUnits of any other value leaves no unit
      // selected.
      UnitModels = new ObservableCollectionEx<IUnitModel>
      {
        new UnitModel
        {
          DisplayName = "Kilobytes",
          UnitSize = Units.InKb
        },
        new UnitModel
        {
          DisplayName = "Megabytes",
          UnitSize = Units.InMb
        },
        new UnitModel
        {
          DisplayName = "Gigabytes",
          UnitSize = Units.InGb
        }
      };
    }
    private void SetFloatingPointsValues()
    {
      // Offers 0 to 4 decimal places.
      FloatingPoints = new ObservableCollectionEx<int>
        {
          0,1,2,3,4
        };
    }
    private void SetEventInHoursValues()
    {
      // Offers event ranges from 3 to 72 hours.
      EventInHoursList = new ObservableCollectionEx<int>
      {
        3,6,9,12,18,24,36,48,72
      };
    }
  }
}
