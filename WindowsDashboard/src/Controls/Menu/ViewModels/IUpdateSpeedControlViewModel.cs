/*
 * Describes the refresh-speed menu: the current UpdateSpeedType, its menu items, the command that
 * picks a speed and an Action<int> callback. A MenuUpdated event with its OnMenuUpdated raiser and
 * a Reset method complete the contract.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Prisarex.AstronomyV3.SettingsManager;
using Prisarex.Extensions.MVVM.Interfaces;
using WindowsDashboard.Controls.Menu.Commands;
using WindowsDashboard.Controls.Menu.Models;
using WindowsDashboard.Logging;

namespace WindowsDashboard.Controls.Menu.ViewModels
{
	public interface IUpdateSpeedControlViewModel : ISubscribe
	{
        Enums.UpdateSpeedType CurrentSpeed { get; set; }

        Action<int> UpdateCallBack { get; set; }

        IList<IMenuItemModel> SpeedMenuItems { get; set; }

        MenuSpeedCommand MenuSpeedCommand { get; set; }

        void Reset();

        event EventHandler MenuUpdated;

        void OnMenuUpdated(object sender, EventArgs e);
	}
}
