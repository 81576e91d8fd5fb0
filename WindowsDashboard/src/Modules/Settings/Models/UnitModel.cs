/*
 * Holds one memory unit option, pairing a display label with the Units value it selects. Both
 * properties raise change notification when set.
 */
using Prisarex.Extensions.MVVM.Models;
using WindowsDashboard.Modules.Base.Models;

namespace WindowsDashboard.Modules.Settings.Models
{
  public class UnitModel : ModelBase, IUnitModel
  {
    private string _displayName;
    private Units _unitSize;

    public string DisplayName
    {
      get { return _displayName; }
      set { NotifyOfChange(() => DisplayName, value, ref _displayName); }
    }

    public Units UnitSize
    {
      get { return _unitSize; }
      set { NotifyOfChange(() => UnitSize, value, ref _unitSize); }
    }
  }
}
