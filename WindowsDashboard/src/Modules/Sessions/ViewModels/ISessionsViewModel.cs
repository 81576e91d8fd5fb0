/*
 * Declares the session list view model over ISessionModel, with disconnect and logoff addressed by
 * session id and a context-menu command. Sending a message and ending a remote connection each
 * pair an event with a public On method, so other code can both subscribe to and trigger them.
 */
#region Using Directives

using System;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Sessions.Commands;
using WindowsDashboard.Modules.Sessions.Models;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Modules.Sessions.ViewModels
{
    public interface ISessionsViewModel : IModuleViewModelBase<ISessionModel>, IContentViewModelBase
    {
        ContextMenuCommand ContextMenuCommand { get; set; }
        void TransmitMessage();
        void Disconnect(int sessionId);
        void Logoff(int sessionId);
        event EventHandler SendMessage;
        void OnSendMessage(object sender, EventArgs e);
        event EventHandler EndRemoteConnection;
        void OnEndRemoteConnection(object sender, EventArgs e);
    }
}
