/*
 * Properties view model for one process that only sets the window title from the item, so the name
 * notepad.exe with id 1234 gives "Properties for notepad.exe (1234)".
 */
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Processes.Models;

namespace WindowsDashboard.Modules.Processes.ViewModels
{
    public class ProcessPropertiesViewModel :
        PropertiesViewModelBase<IProcessModel>,
        IProcessPropertiesViewModel
    {
        #region Constructors
        public ProcessPropertiesViewModel(IProcessModel currentItem)
            : base(currentItem)
        {
            Title = $"Properties for {currentItem.Name} ({currentItem.IDProcess})";
        }
        #endregion
    }
}
