/*
 * Sends a typed text message to one user session and closes the window once it has gone. The
 * constructor fills the title, the client name and the machine name from the session model, and
 * binds a SendMessageCommand to this instance. SendMessageToRecipient builds the text from the
 * session's user account, the session's client name and the trimmed Message. It hands that text
 * and a separate date string to SessionController.TransmitMessage, along with the preferred
 * machine name from the app-wide globals.
 */
using System;
using System.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Sessions.Commands;
using WindowsDashboard.Modules.Sessions.Controllers;
using WindowsDashboard.Modules.Sessions.Models;
using Prisarex.Extensions.MVVM.Interfaces;

namespace WindowsDashboard.Modules.Sessions.ViewModels
{
    public class SendMessageViewModel : PropertiesViewModelBase<ISessionModel>, ISendMessageViewModel, ISubscribe
    {
        /// <summary>
        /// Taken from App.GlobalMembers when the view model is created; its PreferredMachineName is
        /// the first argument passed to TransmitMessage.
        /// </summary>
        readonly GlobalMembers _globals;

        #region Properties

        string _message;
        public string Message
        {
            get { return _message; }
            set { NotifyOfChange(value, ref _message, nameof(Message)); }
        }

        string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set { NotifyOfChange(value, ref _clientName, nameof(ClientName)); }
        }

        string _clientMachine;
        public string ClientMachine
        {
            get { return _clientMachine; }
            set { NotifyOfChange(value, ref _clientMachine, nameof(ClientMachine)); }
        }

        public SendMessageCommand SendMessageCommand { get; private set; }
        #endregion

        #region Constructor / Destructors

        public SendMessageViewModel(ISessionModel currentSession)
            : base(currentSession)
        {
            _globals = App.GlobalMembers;
            Title = string.Format("Send a message to \"{0}\"", CurrentItem.WindowStationName);

            // ClientName shows the session's user account, not CurrentItem.ClientName, which is
            // the name the sent message uses.
            ClientName = currentSession.UserAccount;
            ClientMachine = currentSession.WindowStationName;

            SendMessageCommand = new SendMessageCommand(this);
        }
        #endregion

        #region Methods


        public void SendMessageToRecipient()
        {
            try
            {
                // The leading space and the parentheses are part of the string, and the date and
                // time follow the current culture's short formats.
                var date = string.Format(" ({0} at {1})",
                    DateTime.Now.ToShortDateString(),
                    DateTime.Now.ToShortTimeString());

                // The client name falls back to the window station name when it is empty.
                var rcpt = !string.IsNullOrEmpty(CurrentItem.ClientName) ? CurrentItem.ClientName : CurrentItem.WindowStationName;

                // A null Message throws here; nothing is sent and the failure is shown below.
                var fullMessage =
                    string.Format("   Message from {0} ({1})\n\n", CurrentItem.UserAccount, rcpt) +
                    string.Format("   {0}", Message.Trim());

                // The date is passed apart from the body, so the controller decides where it goes.
                SessionController.TransmitMessage(_globals.PreferredMachineName, CurrentItem.SessionId, date, fullMessage);
            }
            catch (Exception ex)
            {
                // The window stays open so the user can try again or close it.
                ModernDialog.ShowMessage(ex.Message, "The message could not be sent.", MessageBoxButton.OK);
                return;
            }
            // Reached only when TransmitMessage returns without throwing, since the catch block
            // returns first.
            CloseWindow();
        }
        #endregion
    }
}
