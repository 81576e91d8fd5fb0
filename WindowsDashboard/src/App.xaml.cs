using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using FirstFloor.ModernUI.Presentation;
using WindowsDashboard.Helpers;
using WindowsDashboard.Logging;
using WindowsDashboard.Shell.Models;
using Prisarex.AstronomyV3.SettingsManager;
using Prisarex.UI.Helpers;

namespace WindowsDashboard
{
    public partial class App
    {
        //For Admin Request
        private const int ERROR_CANCELLED = 1223;

        /// <summary>
        /// Mutex between processes/instances
        /// </summary>
        private static Mutex _instanceMutex;

        /// <summary>
        /// Memebers
        /// </summary>
        private static Bootstrapper _bootstrapper;

        public static UserSettings UserSettings { get; private set; }
        public static GlobalMembers GlobalMembers { get; private set; }

        /// <summary>
        /// Main Constructor
        /// </summary>
        public App()
        {
            GlobalMembers = new GlobalMembers();
            UserSettings = new UserSettings();

            // Settings load in the constructor, before OnStartup calls UpdateTheme, so the saved
            // theme is applied on first show.
            var settingsManager = new SettingsProvider(GetSettingsFileName());
            settingsManager.LoadSettings(UserSettings);

            //Create Profile Storge Path
            Directory.CreateDirectory(GlobalMembers.ProfileTempPath);
            Directory.CreateDirectory(GlobalMembers.TempImagePath);

            DispatcherUnhandledException += OnDispatcherUnhandledException;
        }

        /// <summary>
        /// Updates Theme
        /// </summary>
        public static void UpdateTheme()
        {
            var selectedTheme = UserSettings.ApplicationThemeUri;

            // All merged dictionaries are dropped first so the styles of the earlier theme do not
            // stay behind.
            Current.Resources.MergedDictionaries.Clear();

            StyleHelper.LoadDictionary("/FirstFloor.ModernUI;component/Assets/ModernUI.xaml");
            StyleHelper.LoadDictionary("/WindowsDashboard;component/Assets/Styles/Themes/CommonTheme.xaml");

            var newTheme = AppearanceManager.Current;
            newTheme.ThemeSource = selectedTheme;
            newTheme.AccentColor = UserSettings.ApplicationAccentColor;
            newTheme.FontSize = UserSettings.FontSize;

            var themeDictionary = "/WindowsDashboard;component/Assets/Styles/Themes/DarkTheme.xaml";
            // Any theme other than the light one uses the dark dictionary.
            if (selectedTheme == AppearanceManager.LightThemeSource)
            {
                themeDictionary = "/WindowsDashboard;component/Assets/Styles/Themes/LightTheme.xaml";
            }

            StyleHelper.LoadDictionary(themeDictionary);
            // Global and toolbar styles load after the theme dictionary so they can use its
            // resources.
            StyleHelper.LoadDictionary("/WindowsDashboard;component/Assets/Styles/GlobalStyles.xaml");
            StyleHelper.LoadDictionary("/WindowsDashboard;component/Assets/Styles/ToolBarStyles.xaml");
        }

        /// <summary>
        /// Function is used to ensure single instances/tabs of the window
        /// </summary>
        public static bool StartInstance(string param)
        {
            // Each mode has its own mutex name, so one task manager instance and one normal
            // instance can run side by side.
            _instanceMutex = param == "taskmgr"
                ? new Mutex(true, @"{AE525717-CF46-4DD2-9A86-7724FA681925}")
                : new Mutex(true, @"{FAFA3789-3648-4F29-9DC3-8A04BC52533C}");

            try
            {
                // Returns true when another instance already holds the mutex.
                return !_instanceMutex.WaitOne(TimeSpan.Zero, true);
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex is acquired by this call, so this instance keeps it and
                // continues.
                return false;
            }
            catch (Exception)
            {
                //we've been killed!
                _instanceMutex.Close();
                return false;
            }
        }

        /// <summary>
        /// Releases and closes the instance mutex
        /// </summary>
        /// <param name="code"></param>
        public static void KillInstance(int code = 0)
        {
            //No mutex to release
            if (_instanceMutex == null) return;

            //"Release" shoudl always work, it will just silently fail if we didnt establish the...
            //...mutex correctly
            if (code == 0)
            {
                try { _instanceMutex.ReleaseMutex(); }
                catch (Exception) { }
            }

            //Close it off
            _instanceMutex.Close();
        }


        /// <summary>
        /// Restarts Applications in admin Mode
        /// </summary>
        /// <returns></returns>
        public static bool RestartInAdminMode()
        {
            var exeName = Process.GetCurrentProcess().MainModule.FileName;
            if (!File.Exists(exeName)) return false;

            // Restart program and run as admin
            var startInfo = new ProcessStartInfo(exeName) { UseShellExecute = true, Verb = "runas" };

            try
            {
                // The mutex is released before the elevated copy starts, or that copy would see an
                // instance running and exit.
                KillInstance();
                Process.Start(startInfo);

                //Close app
                Current.Shutdown(1);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                //If the user declines admin, catch the exception and move on!!
                // The mutex released above is taken again, so this instance stays the only one.
                StartInstance(GlobalMembers.Dispatcher.IsTaskManagerMode ? "taskmgr" : null);
                if (ex.NativeErrorCode != ERROR_CANCELLED)
                {
                    WriteLog("Unable to Run in Admin Mode", ex);
                }
            }

            return false;
        }

        /// <summary>
        /// Gets Full File name of Settings File
        /// </summary>
        private static string GetSettingsFileName()
        {
            return $"{ApplicationHelper.GetApplicationStoragePath()}\\usersettings.AstronomyDashboard";
        }

        /// <summary>
        /// Startup
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            UpdateTheme();

            // Only a single command line argument is used as the mode; anything else starts the
            // normal mode.
            var param = e.Args.Length == 1 ? e.Args[0] : null;
            // Task manager starts share one named event: a later start sets it and the running
            // instance shows its hidden window.
            var showEvent = param == "taskmgr" ? new EventWaitHandle(false, EventResetMode.AutoReset, @"{AE525717-CF46-4DD2-9A86-7724FA681925}-Show") : null;
            if (StartInstance(param))
            {
                showEvent?.Set();
                //Kill app - we are already running
                Current.Shutdown(1);
                return;
            }

            //Bootstrapper takes care for formatting our IoC container
            _bootstrapper = new Bootstrapper();
            _bootstrapper.Run(param);

            // Show is called on the UI thread, once for each later task manager start.
            if (showEvent == null) return;
            new Thread(() =>
            {
                while (showEvent.WaitOne())
                    Dispatcher.BeginInvoke(new Action(() => GlobalMembers.Dispatcher.Show()));
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Called when App is closing
        /// </summary>
        /// <param name="e"></param>
        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);

            var settingsManager = new SettingsProvider(GetSettingsFileName());
            settingsManager.SaveSettings(UserSettings);

            try
            {
                // A missing folder skips the delete; settings are already saved by this point.
                if (!Directory.Exists(GlobalMembers.ProfileTempPath)) return;
                Directory.Delete(GlobalMembers.ProfileTempPath, true);
            }
            catch { }
        }

        /// <summary>
        /// Crash Catchall
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // The exception is marked handled so the application keeps running after the
            // connection is dropped.
            _bootstrapper?.Disconnect();
            WriteLog("An Unhandled Exception has occurred", e.Exception);
            e.Handled = true;
        }

        /// <summary>
        /// WriteToLog
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        private static void WriteLog(string message, Exception exception)
        {
            // Before the bootstrapper sets the dispatcher nothing can be logged, so early failures
            // are dropped.
            var log = GlobalMembers.Dispatcher?.GetInstance<ILoggingService>();
            if (log == null) return;
            (log as ILoggingService)?.WriteException(message, exception);
        }
    }
}
