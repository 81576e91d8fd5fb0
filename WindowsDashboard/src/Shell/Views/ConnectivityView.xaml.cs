using System.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using WindowsDashboard.Assets.Constants;

namespace WindowsDashboard.Shell.Views
{
    /// <summary>
    /// Connects the dashboard to a machine, or disconnects it, through the shell view model.
    /// </summary>
    public partial class ConnectivityView
    {
        public ConnectivityView()
        {
            DataContext = App.GlobalMembers.Dispatcher;
            InitializeComponent();
        }

        private void ConnectClick(object sender, RoutedEventArgs e)
        {
            App.GlobalMembers.Dispatcher.Connect(MachineBox.Text.Trim(), UserBox.Text.Trim(), PasswordBox.SecurePassword);
        }

        private void DisconnectClick(object sender, RoutedEventArgs e)
        {
            var globals = App.GlobalMembers;
            if (!globals.IsConnected) return;

            var question = string.Format(DialogConstants.Disconnect, globals.PreferredMachineName);
            if (ModernDialog.ShowMessage(question, VersionConstants.ApplicationTitle, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                globals.Dispatcher.Disconnect();
        }
    }
}
