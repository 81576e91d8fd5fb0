/*
 * Base window for property dialogs. While the window is open, it sets the ShowMask flag on the
 * shared App.GlobalMembers.Dispatcher. It closes on Escape unless allowEscape is false.
 */
#region Using Directives

using System.Windows;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows.Controls;

#endregion

namespace WindowsDashboard.Modules.Base.Views
{
	public class PropertiesViewBase : ModernWindow
	{
#pragma warning disable CC0021
		public PropertiesViewBase(bool allowEscape = true, bool isTopMost = false)
#pragma warning restore CC0021
		{
			var dispatcher = App.GlobalMembers.Dispatcher;
			this.Topmost = isTopMost;
			this.PreviewKeyUp += (s, e) =>
			{
				if (!allowEscape) return;
				if (e.Key != Key.Escape) return;
				this.Close();
			};
			this.Loaded += (a, b) =>
			{
				dispatcher.ShowMask = true;
				// The window takes focus once loaded, so its PreviewKeyUp Escape handler can
				// receive keys.
				this.Focus();
			};
			this.Closing += (a, b) =>
			{
				// The flag is cleared on Closing, so closing the window by any route, including
				// Escape, removes the mask.
				dispatcher.ShowMask = false;
			};
		}
	}
}
