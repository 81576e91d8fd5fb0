/*
 * Declares the view model for writing a message to a session, with the text, the recipient's
 * client name and machine, a command, and the method that sends it.
 */
#region Using Directives

using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Sessions.Commands;
using WindowsDashboard.Modules.Sessions.Models;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.Sessions.ViewModels
{
    public interface ISendMessageViewModel : IPropertiesViewModelBase<ISessionModel>, ISubscribe
    {
        string Message { get; set; }
        string ClientName { get; set; }
        string ClientMachine { get; set; }
        SendMessageCommand SendMessageCommand { get; }
        void SendMessageToRecipient();
    }
}
