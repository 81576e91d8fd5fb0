/*
 * Keeps the chosen update speed and the checkable menu entries that pick it in step. Each entry's
 * command writes CurrentSpeed. The setter then checks the one entry whose parameter equals the
 * speed's int value and passes that int to UpdateCallBack. The constructor order matters: the
 * command must exist before the entries capture it, and the entries must exist before the first
 * speed is set, since Reset walks them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prisarex.Extensions;
using WindowsDashboard.Controls.Menu.Models;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Controls.Menu.Commands;
using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Controls.Menu.ViewModels
{
    public class UpdateSpeedControlViewModel : ModelBase, IUpdateSpeedControlViewModel
    {
        private Enums.UpdateSpeedType _currentSpeed;

        public Enums.UpdateSpeedType CurrentSpeed
        {
            get { return _currentSpeed; }
            set
            {
                this.NotifyOfChange(() => CurrentSpeed, value, ref _currentSpeed);
                // Runs on every assignment, not only on a change, so setting the same speed again
                // still re-checks the menu and calls the callback.
                Reset();
                UpdateCallBack?.Invoke((int)CurrentSpeed);
            }
        }

        public Action<int> UpdateCallBack { get; set; }
        public IList<IMenuItemModel> SpeedMenuItems { get; set; }
        public MenuSpeedCommand MenuSpeedCommand { get; set; }

        public UpdateSpeedControlViewModel(Enums.UpdateSpeedType initialSpeed = Enums.UpdateSpeedType.TwoSeconds,
                                            Action<int> callBack = null)
        {
            MenuSpeedCommand = new MenuSpeedCommand(this);
            SetMenuItems();
            CurrentSpeed = initialSpeed;
            // Assigned after the first speed is set, so the initial speed updates the check marks
            // but does not invoke the callback.
            UpdateCallBack = callBack;
        }

        /// <summary>
        /// Clears every check mark, then checks the entry whose CommandParameter equals the speed
        /// as an int; a speed whose value is 3000 checks "3 Seconds". A speed that matches no entry
        /// leaves every entry unchecked.
        /// </summary>
        public void Reset()
        {
            var setting = (int)CurrentSpeed;

            SpeedMenuItems
                .Apply(x =>
                {
                    x.IsChecked = false;
                });

            var toSet = Array.Find(SpeedMenuItems.ToArray(),
                x => x.CommandParameter.Equals(setting));

            if (toSet == null) { return; }

            toSet.IsChecked = true;
        }
        
        private void SetMenuItems()
        {
            // Each CommandParameter is a boxed int in milliseconds. MenuSpeedCommand turns it into
            // the speed, and Reset matches the speed back against it; 0 is the Paused entry.
            SpeedMenuItems = new ObservableCollection<IMenuItemModel>
            {
                new MenuItemModel
                {
                    Header = "Paused",
                    Command = MenuSpeedCommand,
                    CommandParameter = 0,
                    IsCheckable = true,
                    IsEnabled = true
                },
                new MenuItemModel
                {
                    Header = "1 Second",
                    Command = MenuSpeedCommand,
                    CommandParameter = 1000,
                    IsCheckable = true,
                    IsEnabled = true
                },
                new MenuItemModel
                {
                    Header = "2 Seconds",
                    Command = MenuSpeedCommand,
                    CommandParameter = 2000,
                    IsCheckable = true,
                    IsEnabled = true
                },
                new MenuItemModel
                {
                    Header = "3 Seconds",
                    Command = MenuSpeedCommand,
                    CommandParameter = 3000,
                    IsCheckable = true,
                    IsEnabled = true
                },
                new MenuItemModel
                {
                    Header = "4 Seconds",
                    Command = MenuSpeedCommand,
                    CommandParameter = 4000,
                    IsCheckable = true,
                    IsEnabled = true
                },
                new MenuItemModel
                {
                    Header = "5 Seconds",
                    Command = MenuSpeedCommand,
                    CommandParameter = 5000,
                    IsCheckable = true,
                    IsEnabled = true
                }
            };
        }

        public event EventHandler MenuUpdated;

        public void OnMenuUpdated(object sender, EventArgs e) 
            => MenuUpdated?.Invoke(sender, e);
    }
}
