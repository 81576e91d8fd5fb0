/*
 * Declares the main window view model. It combines container lookup, connection handling, and
 * process and module navigation and help with window placement, content navigation and the module
 * lists behind the menu. Each lifecycle notice is an event paired with a public On method, so
 * other code can both subscribe to and raise it. These notices cover show, hide, topmost on and
 * off, the four connection phases and closing.
 */
#region Using Directives

using System;
using System.ComponentModel;
using FirstFloor.ModernUI.Presentation;
using WindowsDashboard.Logging;
using WindowsDashboard.Shell.Models;
using Prisarex.Extensions.MVVM.Interfaces;

#endregion

namespace WindowsDashboard.Shell.ViewModels
{
    public interface IShellViewModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe, IContainerNavigation, IConnect, IProcessNavigation, IModuleNavigation, IHelpNavigation
    {
        #region Properties

        #region LoggingService : ILoggingService

        /// <summary>
        /// Get-only, so the shell owns the logging service and callers cannot replace it.
        /// </summary>
        ILoggingService LoggingService { get; }

        #endregion

        #region IsTaskManagerMode : bool

        bool IsTaskManagerMode { get; }

        #endregion

        #region IsAdminMode : bool

        bool IsAdminMode { get; }

        #endregion

        #region WindowTop : double

        double WindowTop { get; set; }

        #endregion

        #region WindowLeft : double

        double WindowLeft { get; set; }

        #endregion

        #region WindowIsTopMost : bool

        bool WindowIsTopMost { get; set; }

        #endregion

        #region Title : string

        string Title { get; set; }

        #endregion

        #region ShowMask : bool

        bool ShowMask { get; set; }

        #endregion

        #region MenuEnabled : bool

        bool MenuEnabled { get; set; }

        #endregion

        #region ContentSourceUri : Uri

        Uri ContentSourceUri { get; set; }

        #endregion

        #region ClearUriFromCache : bool

        /// <summary>
        /// Kept beside ContentSourceUri as a separate flag; setting the Uri alone does not say
        /// whether cached content should be dropped.
        /// </summary>
        bool ClearUriFromCache { get; set; }

        #endregion

        #region ActiveContent : object

        object ActiveContent { get; set; }

        #endregion

        #region CurrentModuleType

        /// <summary>
        /// Get-only: callers read which module type is current but change it only through
        /// navigation members.
        /// </summary>
        Type CurrentModuleType { get; }

        #endregion

        #region IsViewLoading : bool

        bool IsViewLoading { get; set; }

        #endregion

        #region Modules : IModuleItem[]

        /// <summary>
        /// Callers cannot assign a new array here or in ProcessModules. Each IModuleItem still has
        /// settable IsLoaded and IsVisible flags.
        /// </summary>
        IModuleItem[] Modules { get; }

        #endregion

        #region ProcessModules : IModuleItem[]

        IModuleItem[] ProcessModules { get; }

        #endregion

        #region MenuLinkGroups : LinkGroupCollection

        LinkGroupCollection MenuLinkGroups { get; set; }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// The parameter defaults to null, so callers may omit it and implementations must handle
        /// the null case.
        /// </summary>
        void Initialize(string parameter = null);
        void Show();
        void Hide();
        /// <summary>
        /// IsAdminMode has no setter, so this method is the interface's only way to request admin
        /// mode.
        /// </summary>
        void RunInAdminMode();

        #endregion

        #region Events

        #region ShowEvent : EventHandler

        event EventHandler ShowEvent;
        void OnShowEvent(object sender, EventArgs e);

        #endregion

        #region HideEvent : EventHandler

        event EventHandler HideEvent;
        void OnHideEvent(object sender, EventArgs e);

        #endregion

        #region AlwaysOnTopEvent

        event EventHandler AlwaysOnTopEvent;
        void OnAlwaysOnTopEvent(object sender, EventArgs e);

        #endregion

        #region NotAlwaysOnTopEvent

        event EventHandler NotAlwaysOnTopEvent;
        void OnNotAlwaysOnTopEvent(object sender, EventArgs e);

        #endregion

        #region Connecting

        event EventHandler Connecting;
        void OnConnecting(object sender, EventArgs e);

        #endregion

        #region Connected

        event EventHandler Connected;
        void OnConnected(object sender, EventArgs e);

        #endregion

        #region Disconnecting

        event EventHandler Disconnecting;
        void OnDisconnecting(object sender, EventArgs e);

        #endregion

        #region Disconnected

        event EventHandler Disconnected;
        void OnDisconnected(object sender, EventArgs e);

        #endregion

        #region Closing

        /// <summary>
        /// Uses CancelEventHandler, so a handler can set Cancel to true to stop the close.
        /// </summary>
        event CancelEventHandler Closing;
        void OnClosing(object sender, CancelEventArgs e);

        #endregion

        #endregion
    }
}
