using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using FirstFloor.ModernUI.Presentation;
using FirstFloor.ModernUI.Windows.Controls;
using Unity;
using WindowsDashboard.Assets.Constants;
using WindowsDashboard.Logging;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Connections.ViewModels;
using WindowsDashboard.Modules.Connections.Views;
using WindowsDashboard.Modules.Events.ViewModels;
using WindowsDashboard.Modules.Events.Views;
using WindowsDashboard.Modules.InstalledApps.ViewModels;
using WindowsDashboard.Modules.InstalledApps.Views;
using WindowsDashboard.Modules.Networking.ViewModels;
using WindowsDashboard.Modules.Networking.Views;
using WindowsDashboard.Modules.Performance.ViewModels;
using WindowsDashboard.Modules.Performance.Views;
using WindowsDashboard.Modules.Processes.ViewModels;
using WindowsDashboard.Modules.Processes.Views;
using WindowsDashboard.Modules.Services.ViewModels;
using WindowsDashboard.Modules.Services.Views;
using WindowsDashboard.Modules.Sessions.ViewModels;
using WindowsDashboard.Modules.Sessions.Views;
using WindowsDashboard.Modules.StartUp.ViewModels;
using WindowsDashboard.Modules.StartUp.Views;
using WindowsDashboard.Modules.SystemInfo.ViewModels;
using WindowsDashboard.Modules.SystemInfo.Views;
using WindowsDashboard.Shell.Commands;
using WindowsDashboard.Shell.Controllers;
using WindowsDashboard.Shell.Models;
using WindowsDashboard.Shell.Views;
using Prisarex.Extensions.MVVM.Models;
using Prisarex.Models.OperatingSystem;
using Prisarex.WMI.Hardware.Processor;

namespace WindowsDashboard.Shell.ViewModels
{
    /// <summary>
    /// The main window's view model, a container singleton built before the window exists: the
    /// module list and menu, the connection to a machine, and the window state.
    /// </summary>
    public class ShellViewModel : ModelBase, IShellViewModel
    {
        #region Fields

        private readonly IUnityContainer _container;
        private readonly GlobalMembers _globals = App.GlobalMembers;
        private bool _isLocalOnlyMode;
        // Not a number lets the window take its default place.
        private double _windowTop = double.NaN;
        private double _windowLeft = double.NaN;
        private bool _windowIsTopMost;
        private string _title = VersionConstants.ApplicationTitle;
        private bool _showMask;
        private bool _menuEnabled = true;
        private Uri _contentSourceUri;
        private bool _clearUriFromCache;
        private object _activeContent;
        private Type _currentModuleType;
        private bool _isViewLoading;
        private LinkGroupCollection _menuLinkGroups;

        #endregion

        #region Construction

        public ShellViewModel(IUnityContainer container, ILoggingService loggingService)
        {
            _container = container;
            LoggingService = loggingService;
            HelpCommand = new HelpCommand(this);
            ShellCommand = new ShellCommand(this);
            Modules = new IModuleItem[0];
            ProcessModules = new IModuleItem[0];
        }

        #endregion

        #region Properties

        public ILoggingService LoggingService { get; }

        public ICommand HelpCommand { get; }

        /// <summary>
        /// Restarts the dashboard as administrator.
        /// </summary>
        public ICommand ShellCommand { get; }

        public bool IsTaskManagerMode { get; private set; }

        /// <summary>
        /// Read when the shell is built, before the window binds to it.
        /// </summary>
        public bool IsAdminMode { get; } = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);

        public double WindowTop
        {
            get => _windowTop;
            set => NotifyOfChange(value, ref _windowTop);
        }

        public double WindowLeft
        {
            get => _windowLeft;
            set => NotifyOfChange(value, ref _windowLeft);
        }

        public bool WindowIsTopMost
        {
            get => _windowIsTopMost;
            set => NotifyOfChange(() => WindowIsTopMost, value, ref _windowIsTopMost, () =>
            {
                if (value) OnAlwaysOnTopEvent(this, EventArgs.Empty);
                else OnNotAlwaysOnTopEvent(this, EventArgs.Empty);
            });
        }

        public string Title
        {
            get => _title;
            set => NotifyOfChange(value, ref _title);
        }

        public bool ShowMask
        {
            get => _showMask;
            set => NotifyOfChange(value, ref _showMask);
        }

        public bool MenuEnabled
        {
            get => _menuEnabled;
            set => NotifyOfChange(value, ref _menuEnabled);
        }

        /// <summary>
        /// Setting it also records the module whose page it is in CurrentModuleType.
        /// </summary>
        public Uri ContentSourceUri
        {
            get => _contentSourceUri;
            set => NotifyOfChange(() => ContentSourceUri, value, ref _contentSourceUri, () =>
                CurrentModuleType = Modules.FirstOrDefault(m => string.Equals(m.ViewPath, value?.OriginalString, StringComparison.OrdinalIgnoreCase))?.ViewType);
        }

        public bool ClearUriFromCache
        {
            get => _clearUriFromCache;
            set => NotifyOfChange(value, ref _clearUriFromCache);
        }

        public object ActiveContent
        {
            get => _activeContent;
            set => NotifyOfChange(value, ref _activeContent);
        }

        public Type CurrentModuleType
        {
            get => _currentModuleType;
            private set => NotifyOfChange(value, ref _currentModuleType);
        }

        public bool IsViewLoading
        {
            get => _isViewLoading;
            set => NotifyOfChange(value, ref _isViewLoading);
        }

        public IModuleItem[] Modules { get; private set; }

        public IModuleItem[] ProcessModules { get; private set; }

        public LinkGroupCollection MenuLinkGroups
        {
            get => _menuLinkGroups;
            set => NotifyOfChange(value, ref _menuLinkGroups);
        }

        #endregion

        #region Start

        /// <summary>
        /// "taskmgr" starts the task manager mode and "local" the local-only mode; both hide the
        /// Connectivity page and connect to this machine at once, as does the AutoLogin setting.
        /// Otherwise the Connectivity page is shown.
        /// </summary>
        public void Initialize(string parameter = null)
        {
            IsTaskManagerMode = parameter == GeneralConstants.TaskManagerParameter;
            _isLocalOnlyMode = IsTaskManagerMode || parameter == GeneralConstants.LocalOnlyParameter;
            _globals.IsAdmin = IsAdminMode;
            // Dialogs open on top in task manager mode; the main window does the same.
            WindowIsTopMost = IsTaskManagerMode;

            Modules = new IModuleItem[]
            {
                new ModuleItem(ModuleConstants.ConnectivityName, ModuleConstants.ConnectivityDisplay, ModuleConstants.AdminGroup, typeof(ConnectivityView), "/Shell/Views/ConnectivityView.xaml", null),
                new ModuleItem(ModuleConstants.ActivityLogName, ModuleConstants.ActivityLogDisplay, ModuleConstants.AdminGroup, typeof(ActivityLogView), "/Shell/Views/ActivityLogView.xaml", null),
                new ModuleItem(ModuleConstants.SystemInfoName, ModuleConstants.SystemInfoDisplay, ModuleConstants.InformationGroup, typeof(SystemInfoView), "/Modules/SystemInfo/Views/SystemInfoView.xaml", typeof(ISystemInfoViewModel)),
                new ModuleItem(ModuleConstants.EventsName, ModuleConstants.EventsDisplay, ModuleConstants.InformationGroup, typeof(EventsView), "/Modules/Events/Views/EventsView.xaml", typeof(IEventsViewModel)),
                new ModuleItem(ModuleConstants.ProcessesName, ModuleConstants.ProcessesDisplay, ModuleConstants.ManagementGroup, typeof(ProcessesView), "/Modules/Processes/Views/ProcessesView.xaml", typeof(IProcessesViewModel)),
                // Memory figures, services, adapters and connections are read from this machine,
                // whichever machine is connected, so these pages are shown for the local one only.
                new ModuleItem(ModuleConstants.PerformanceName, ModuleConstants.PerformanceDisplay, ModuleConstants.ManagementGroup, typeof(PerformanceView), "/Modules/Performance/Views/PerformanceView.xaml", typeof(IPerformanceViewModel), true),
                new ModuleItem(ModuleConstants.ServicesName, ModuleConstants.ServicesDisplay, ModuleConstants.ManagementGroup, typeof(ServicesView), "/Modules/Services/Views/ServicesView.xaml", typeof(IServicesViewModel), true),
                new ModuleItem(ModuleConstants.NetworkingName, ModuleConstants.NetworkingDisplay, ModuleConstants.NetworkingGroup, typeof(NetworkingView), "/Modules/Networking/Views/NetworkingView.xaml", typeof(INetworkingViewModel), true),
                new ModuleItem(ModuleConstants.ConnectionsName, ModuleConstants.ConnectionsDisplay, ModuleConstants.NetworkingGroup, typeof(ConnectionsView), "/Modules/Connections/Views/ConnectionsView.xaml", typeof(IConnectionsViewModel), true),
                new ModuleItem(ModuleConstants.SessionsName, ModuleConstants.SessionsDisplay, ModuleConstants.NetworkingGroup, typeof(SessionsView), "/Modules/Sessions/Views/SessionsView.xaml", typeof(ISessionsViewModel)),
                new ModuleItem(ModuleConstants.StartUpName, ModuleConstants.StartUpDisplay, ModuleConstants.SoftwareGroup, typeof(StartUpView), "/Modules/StartUp/Views/StartUpView.xaml", typeof(IStartUpViewModel)),
                new ModuleItem(ModuleConstants.InstalledAppsName, ModuleConstants.InstalledAppsDisplay, ModuleConstants.SoftwareGroup, typeof(InstalledApplicationView), "/Modules/InstalledApps/Views/InstalledApplicationView.xaml", typeof(IInstalledApplicationViewModel)),
                new ModuleItem(ModuleConstants.OptionalFeatureName, ModuleConstants.OptionalFeatureDisplay, ModuleConstants.SoftwareGroup, typeof(OptionalFeatureView), "/Modules/InstalledApps/Views/OptionalFeatureView.xaml", typeof(IOptionalFeatureViewModel))
            };

            // The tabs of the process properties dialog; each tab's view resolves its own view model.
            // Modules (Toolhelp32) and Connections (netstat) read this machine: local-only, like the pages above.
            ProcessModules = new IModuleItem[]
            {
                new ModuleItem(ModuleConstants.SingleProcessName, ModuleConstants.SingleProcessDisplay, ModuleConstants.ProcessPropertiesGroup, typeof(SingleProcessView), "/Modules/Processes/Views/SingleProcessView.xaml", typeof(ISingleProcessViewModel)),
                new ModuleItem(ModuleConstants.ThreadName, ModuleConstants.ThreadDisplay, ModuleConstants.ProcessPropertiesGroup, typeof(ThreadView), "/Modules/Processes/Views/ThreadView.xaml", typeof(IThreadViewModel)),
                new ModuleItem(ModuleConstants.ProcessModuleName, ModuleConstants.ProcessModuleDisplay, ModuleConstants.ProcessPropertiesGroup, typeof(ProcessModuleView), "/Modules/Processes/Views/ProcessModuleView.xaml", typeof(IProcessModuleViewModel), true),
                new ModuleItem(ModuleConstants.ProcessConnectionsName, ModuleConstants.ProcessConnectionsDisplay, ModuleConstants.ProcessPropertiesGroup, typeof(ProcessConnectionsView), "/Modules/Processes/Views/ProcessConnectionsView.xaml", typeof(IProcessConnectionsViewModel), true)
            };

            FindModule(ModuleConstants.ConnectivityName).IsVisible = !_isLocalOnlyMode;
            BuildMenu();
            GoToModule(ModuleConstants.ConnectivityName);

            if (_isLocalOnlyMode || App.UserSettings.AutoLogin) Connect(null, null, null);
        }

        #endregion

        #region Connection

        /// <summary>
        /// Connects to machine (empty for this one) and fills the connection members of
        /// GlobalMembers; a failure is logged and shown, and the Connectivity page stays.
        /// </summary>
        public async void Connect(string machine, string user, SecureString securePass)
        {
            if (_globals.IsConnected) Disconnect();

            var isLocal = ConnectionProvider.IsLocalMachine(machine);
            var name = isLocal ? Environment.MachineName : machine;

            OnConnecting(this, EventArgs.Empty);
            ShowMask = true;
            MenuEnabled = false;
            IsViewLoading = true;
            LoggingService.Preset(LogEntryType.ConnectionRequest, name);

            IWmiConnection connection = null;
            IOperatingSystemStaticInfo os = null;
            var processorCount = 0;
            string ip = null, failure;

            try
            {
                failure = await Task.Run(() =>
                {
                    connection = ConnectionProvider.Connect(machine, user, securePass);
                    if (!string.IsNullOrEmpty(connection.Messages)) return connection.Messages;

                    os = ConnectionProvider.GetOperatingSystemStaticInfo(connection.Manage);
                    // The same count the System Information page takes: logical processors per
                    // package times packages.
                    var processor = new ProcessorInfoProvider(connection.Manage, os.Version);
                    processor.Refresh();
                    processorCount = processor.Results[0].LogicalProcessors * processor.Results[0].Count;
                    ip = GetMachineIp(name);
                    return null;
                });
            }
            catch (Exception e)
            {
                failure = e.ToString();
            }

            ShowMask = false;
            MenuEnabled = true;
            IsViewLoading = false;

            if (failure != null)
            {
                var text = failure.Split('\n')[0].Trim();
                LoggingService.Write(LogEntryType.Error, $"{name}: Connection Failed", text, failure);
                ModernDialog.ShowMessage(text, VersionConstants.ApplicationTitle, MessageBoxButton.OK);
                return;
            }

            _globals.CurrentConnection = connection;
            _globals.IsConnected = true;
            _globals.IsLocalMachine = isLocal;
            _globals.PreferredMachineName = name;
            _globals.PreferredMachineIp = ip;
            _globals.SessionGuid = Guid.NewGuid();
            _globals.OperatingSystemStaticInfo = os;
            _globals.LogicalProcessorCount = processorCount;

            foreach (var module in Modules.Concat(ProcessModules).Where(m => m.IsLocalOnly)) module.IsVisible = isLocal;
            Title = $"{VersionConstants.ApplicationTitle} - {name}";
            BuildMenu();
            // Every page reads the process globals, so the Processes list is built from connect; in
            // task manager mode its page, shown first, builds it.
            if (!IsTaskManagerMode) ((IContentViewModelBase)GetViewModel(FindModule(ModuleConstants.ProcessesName).ViewType)).BuildUI();
            GoToModule(IsTaskManagerMode ? ModuleConstants.ProcessesName : ModuleConstants.SystemInfoName);

            LoggingService.Preset(LogEntryType.Connected, name);
            OnConnected(this, EventArgs.Empty);
        }

        /// <summary>
        /// Disposes the loaded modules and returns to the Connectivity page; with nothing
        /// connected only the pages are reset.
        /// </summary>
        public void Disconnect()
        {
            var wasConnected = _globals.IsConnected;
            var name = _globals.PreferredMachineName;

            OnDisconnecting(this, EventArgs.Empty);
            if (wasConnected) LoggingService.Preset(LogEntryType.DisconnectionRequest, name);

            foreach (var module in Modules)
            {
                (module.ViewModel as IDisposable)?.Dispose();
                (module.View as IDisposable)?.Dispose();
                module.ViewModel = null;
                module.View = null;
                module.IsLoaded = false;
                module.OnLoadedAction = null;
            }

            _globals.CurrentConnection = null;
            _globals.IsConnected = false;
            _globals.IsLocalMachine = false;
            _globals.PreferredMachineName = "";
            _globals.PreferredMachineIp = null;
            _globals.OperatingSystemStaticInfo = null;
            _globals.ProcessCollection = null;
            _globals.SelectedProcess = null;

            Title = VersionConstants.ApplicationTitle;
            ActiveContent = null;
            // The pages of the disposed view models are dropped at the next navigation.
            ClearUriFromCache = true;
            BuildMenu();
            GoToModule(ModuleConstants.ConnectivityName);

            if (wasConnected) LoggingService.Preset(LogEntryType.Disconnected, name);
            OnDisconnected(this, EventArgs.Empty);
        }

        private static string GetMachineIp(string name)
        {
            try
            {
                return Dns.GetHostAddresses(name).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? name;
            }
            catch (SocketException)
            {
                return name;
            }
        }

        #endregion

        #region Navigation

        public object GetInstance<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// Builds the module's view model the first time its page asks for it and keeps it until
        /// disconnect; the module's OnLoadedAction runs once its first build completes.
        /// </summary>
        public IContentViewModelBase GetViewModel(Type viewType)
        {
            var module = Modules.FirstOrDefault(m => m.ViewType == viewType);
            if (module?.ViewModelType == null) return null;

            if (module.ViewModel == null)
            {
                var vm = (IContentViewModelBase)_container.Resolve(module.ViewModelType);
                vm.BuildCompleted += (s, e) =>
                {
                    var action = module.OnLoadedAction;
                    module.OnLoadedAction = null;
                    action?.Invoke();
                };
                module.ViewModel = vm;
                module.IsLoaded = true;
            }

            ActiveContent = module.ViewModel;
            return (IContentViewModelBase)module.ViewModel;
        }

        /// <summary>
        /// Opens the Processes page and selects the process, once the list is built.
        /// </summary>
        public void GoToProcess(int id)
        {
            var module = FindModule(ModuleConstants.ProcessesName);
            var vm = (IProcessesViewModel)GetViewModel(module.ViewType);
            if (vm.IsLoaded) vm.GoToProcess(id);
            else module.OnLoadedAction = () => vm.GoToProcess(id);
            GoToModule(ModuleConstants.ProcessesName);
        }

        /// <summary>
        /// The name from the Processes list, else from this machine's process table.
        /// </summary>
        public string GetProcessNameById(int id)
        {
            var process = _globals.ProcessCollection?.FirstOrDefault(p => p.IDProcess == id);
            if (process != null) return process.Name;

            try
            {
                return Process.GetProcessById(id).ProcessName;
            }
            catch (ArgumentException)
            {
                return GeneralConstants.NoneText;
            }
        }

        private IModuleItem FindModule(string friendlyName)
        {
            return Modules.First(m => m.FriendlyName == friendlyName);
        }

        private void GoToModule(string friendlyName)
        {
            ContentSourceUri = new Uri(FindModule(friendlyName).ViewPath, UriKind.Relative);
        }

        /// <summary>
        /// One menu group per module group, of the visible modules; only the Start group while
        /// nothing is connected.
        /// </summary>
        private void BuildMenu()
        {
            var groups = new LinkGroupCollection();
            var modules = Modules.Where(m => m.IsVisible && (_globals.IsConnected || m.GroupName == ModuleConstants.AdminGroup));

            foreach (var group in modules.GroupBy(m => m.GroupName))
            {
                var linkGroup = new LinkGroup { DisplayName = group.Key };
                foreach (var module in group)
                    linkGroup.Links.Add(new Link { DisplayName = module.DisplayName, Source = new Uri(module.ViewPath, UriKind.Relative) });
                groups.Add(linkGroup);
            }

            MenuLinkGroups = groups;
        }

        #endregion

        #region Window

        public void Show()
        {
            OnShowEvent(this, EventArgs.Empty);
        }

        public void Hide()
        {
            OnHideEvent(this, EventArgs.Empty);
        }

        public void RunInAdminMode()
        {
            App.RestartInAdminMode();
        }

        /// <summary>
        /// Writes the embedded help file to the profile folder, once a run, and opens it.
        /// </summary>
        public void OpenHelp()
        {
            var path = Path.Combine(_globals.ProfileTempPath, GeneralConstants.HelpFile);
            Directory.CreateDirectory(_globals.ProfileTempPath);

            if (!File.Exists(path))
            {
                using (var resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(GeneralConstants.HelpFilePath))
                using (var file = File.Create(path))
                {
                    resource.CopyTo(file);
                }
            }

            Process.Start(path);
        }

        #endregion

        #region Events

        public event EventHandler ShowEvent;
        public void OnShowEvent(object sender, EventArgs e) { ShowEvent?.Invoke(sender, e); }

        public event EventHandler HideEvent;
        public void OnHideEvent(object sender, EventArgs e) { HideEvent?.Invoke(sender, e); }

        public event EventHandler AlwaysOnTopEvent;
        public void OnAlwaysOnTopEvent(object sender, EventArgs e) { AlwaysOnTopEvent?.Invoke(sender, e); }

        public event EventHandler NotAlwaysOnTopEvent;
        public void OnNotAlwaysOnTopEvent(object sender, EventArgs e) { NotAlwaysOnTopEvent?.Invoke(sender, e); }

        public event EventHandler Connecting;
        public void OnConnecting(object sender, EventArgs e) { Connecting?.Invoke(sender, e); }

        public event EventHandler Connected;
        public void OnConnected(object sender, EventArgs e) { Connected?.Invoke(sender, e); }

        public event EventHandler Disconnecting;
        public void OnDisconnecting(object sender, EventArgs e) { Disconnecting?.Invoke(sender, e); }

        public event EventHandler Disconnected;
        public void OnDisconnected(object sender, EventArgs e) { Disconnected?.Invoke(sender, e); }

        public event CancelEventHandler Closing;
        public void OnClosing(object sender, CancelEventArgs e) { Closing?.Invoke(sender, e); }

        #endregion
    }
}
