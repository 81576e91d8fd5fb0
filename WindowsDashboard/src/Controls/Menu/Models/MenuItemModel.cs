/*
 * Holds the display and command data for one menu entry. IsCheckable, IsChecked and IsEnabled
 * raise change notification through NotifyOfChange, so a bound menu sees them flip. Tag, Header,
 * ToolTipText, Command and CommandParameter are plain properties, so later changes to them are not
 * announced.
 */
using System;
using System.Windows.Controls;
using WindowsDashboard.Modules.Base.Commands;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Controls.Menu.Models
{
    public class MenuItemModel : ModelBase, IMenuItemModel
    {
        private bool _isCheckable;
        private bool _isEnabled;
        private bool _isChecked;

        public Guid Tag { get; set; }
        public string Header { get; set; }
        public string ToolTipText { get; set; }
        public CommandBase Command { get; set; }
        /// <summary>
        /// Reset in the speed view model compares this against the current speed as a boxed int, so
        /// it must hold that type: an int 2000 matches, but a long or a string "2000" does not.
        /// </summary>
        public object CommandParameter { get; set; }
        public bool IsCheckable
        {
            get { return _isCheckable; }
            set { NotifyOfChange(value, ref _isCheckable); }
        }
        public bool IsChecked
        {
            get { return _isChecked; }
            set { NotifyOfChange(value, ref _isChecked); }
        }
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { NotifyOfChange(value, ref _isEnabled); }
        }
    }
}
