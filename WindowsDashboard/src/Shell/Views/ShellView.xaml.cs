using System.Windows;
using FirstFloor.ModernUI.Windows.Controls;

namespace WindowsDashboard.Shell.Views
{
    public partial class ShellView : ModernWindow, IShellView
    {
        /// <summary>
        /// Main Constructor
        /// </summary>
        public ShellView()
        {
            // The dispatcher must already be set by the bootstrapper, or the event subscriptions
            // below fail.
            var dispatcher = App.GlobalMembers.Dispatcher;
            DataContext = dispatcher;

            InitializeComponent();

            //Window Triggers
            dispatcher.ShowEvent += (a, b) =>
            {
                Topmost = dispatcher.WindowIsTopMost;

                try
                {
                    Show();
                    // Only a minimized (or hidden) window is restored, so a maximized one stays
                    // maximized when the window is activated again.
                    if (WindowState == WindowState.Minimized) WindowState = WindowState.Normal;
                    ShowInTaskbar = true;
                }
                catch { }
            };

            // Any activation of the window is reported back to the shell view model.
            Activated += (a, b) =>
            {
                dispatcher.OnShowEvent(this, null);
            };

            dispatcher.AlwaysOnTopEvent += (a, b) =>
            {
                Topmost = true;
            };

            dispatcher.NotAlwaysOnTopEvent += (a, b) =>
            {
                Topmost = false;
            };

            //Override Close event - Simply hide the application
            dispatcher.Closing += (a, b) =>
            {
                HideApplication();
            };

            Closing += dispatcher.OnClosing;
        }

        /// <summary>
        /// Shows View
        /// </summary>
        public void ShowView()
        {
            Show();
        }

        /// <summary>
        /// Hides View
        /// </summary>
        public void HideView()
        {
            Hide();
        }

        /// <summary>
        /// Hides the window in task manager mode
        /// </summary>
        private void HideApplication()
        {
            // Outside task manager mode the window is left as it is.
            if (!App.GlobalMembers.Dispatcher.IsTaskManagerMode) return;

            ShowInTaskbar = false;
            WindowState = WindowState.Minimized;
            Hide();
        }
    }
}
