/*
 * Builds the Unity container that supplies every view and view model, then shows the shell. The
 * constructor registers all types through Configure, resolves the single shell view model and
 * publishes it as App.GlobalMembers.Dispatcher. Run then resolves the shell view, whose
 * constructor reads that property, so the constructor must finish before Run is called. App
 * creates one Bootstrapper in OnStartup and calls Disconnect from its unhandled-exception handler.
 */
using Unity;
using Unity.Lifetime;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.About.ViewModels;
using WindowsDashboard.Modules.Connections.ViewModels;
using WindowsDashboard.Modules.Events.ViewModels;
using WindowsDashboard.Modules.InstalledApps.ViewModels;
using WindowsDashboard.Modules.Networking.ViewModels;
using WindowsDashboard.Modules.Performance.ViewModels;
using WindowsDashboard.Modules.Processes.ViewModels;
using WindowsDashboard.Modules.Services.ViewModels;
using WindowsDashboard.Modules.Sessions.ViewModels;
using WindowsDashboard.Modules.Settings.ViewModels;
using WindowsDashboard.Modules.StartUp.ViewModels;
using WindowsDashboard.Modules.SystemInfo.ViewModels;
using WindowsDashboard.Shell.ViewModels;
using WindowsDashboard.Shell.Views;

namespace WindowsDashboard
{
    /// <summary>
    /// Takes care of building and resolving the IoC Container
    /// </summary>
    public class Bootstrapper
    {
        #region Fields

        /// <summary>
        /// Holds every registration; types registered without a lifetime manager are built anew on
        /// each Resolve.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// The shell view model; its registration is container-controlled, so this is the same
        /// instance that any later resolve of IShellViewModel from this container returns.
        /// </summary>
        private readonly IShellViewModel _dispatcher;

        #endregion

        #region Construction

        public Bootstrapper()
        {
            _container = new UnityContainer();
            Configure();

            // Must follow Configure, which maps IShellViewModel to ShellViewModel.
            _dispatcher = _container.Resolve<IShellViewModel>();

            //Set
            App.GlobalMembers.Dispatcher = _dispatcher;
        }

        #endregion

        #region Public Methods

        public void Run(string parameter = null)
        {
            // ShellView's constructor takes App.GlobalMembers.Dispatcher as its DataContext and
            // subscribes to its events, which is why the constructor sets that property first.
            var shellView = _container.Resolve<IShellView>();

            if (parameter == "taskmgr")
            {
                // A shell view that is not a Window ends Run here, so neither ShowView nor
                // Initialize is called.
                if (!(shellView is System.Windows.Window view)) return;

                view.Closing += (s, e) =>
                {
                    _dispatcher.OnClosing(this, null);
                    // Cancelling keeps the window and the process alive after the user closes it;
                    // the view model's OnClosing is told of the close instead.
                    e.Cancel = true;
                };
            }

            shellView.ShowView();
            // The parameter is passed on, so the view model sees the same "taskmgr" switch.
            _dispatcher.Initialize(parameter);
        }

        /// <summary>
        /// Forwards to the shell view model; App calls this before logging an unhandled exception.
        /// </summary>
        public void Disconnect()
        {
            _dispatcher.Disconnect();
        }

        #endregion

        /// <summary>
        /// Registers the instances and types of the container
        /// </summary>
        private void Configure()
        {
            //Register Container
            _container.RegisterInstance(_container);

            //Register LoggingServices
            _container.RegisterInstance<ILoggingService>(new LoggingService());

            //We want single instance of Settings
            _container.RegisterType<ISettingsAdjustmentViewModel, SettingsAdjustmentViewModel>(
                new ContainerControlledLifetimeManager());
            _container.RegisterType<ISettingsAppearanceViewModel, SettingsAppearanceViewModel>(
                new ContainerControlledLifetimeManager());

            //Register Shell - Singleton
            _container.RegisterType<IShellView, ShellView>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IShellViewModel, ShellViewModel>(new ContainerControlledLifetimeManager());

            //Register Dependencies
            _container.RegisterType<IConnectionsViewModel, ConnectionsViewModel>();
            _container.RegisterType<IEventsViewModel, EventsViewModel>();
            _container.RegisterType<INetworkingViewModel, NetworkingViewModel>();
            _container.RegisterType<IPerformanceViewModel, PerformanceViewModel>();
            _container.RegisterType<IProcessesViewModel, ProcessesViewModel>();
            _container.RegisterType<IStartUpViewModel, StartUpViewModel>();
            _container.RegisterType<IServicesViewModel, ServicesViewModel>();
            _container.RegisterType<ISessionsViewModel, SessionsViewModel>();
            _container.RegisterType<ISystemInfoViewModel, SystemInfoViewModel>();
            _container.RegisterType<IInstalledApplicationViewModel, InstalledApplicationViewModel>();
            _container.RegisterType<IOptionalFeatureViewModel, OptionalFeatureViewModel>();

            //Sub pages
            _container.RegisterType<ISingleProcessViewModel, SingleProcessViewModel>();
            _container.RegisterType<IThreadViewModel, ThreadViewModel>();
            _container.RegisterType<IProcessModuleViewModel, ProcessModuleViewModel>();
            _container.RegisterType<IProcessConnectionsViewModel, ProcessConnectionsViewModel>();

            _container.RegisterType<IAboutViewModel, AboutViewModel>();

            _container.Resolve<ILoggingService>();
        }
    }
}
