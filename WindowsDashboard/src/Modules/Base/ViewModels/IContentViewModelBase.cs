/*
 * Shared contract for dashboard content view models that load and refresh data. It covers busy and
 * load-time state, a WPF DispatcherTimer with a refresh interval and counter, a WMI
 * ManagementScope, operating system info and CSV export. Content is built through BuildUI and
 * refreshed through UpdateUI, ProcessData or UpdateAsync. Paired events with On… raisers announce
 * a build, its completion, updating, updated and property opening, and the type is disposable.
 */
using System;
using System.Management;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.Models.OperatingSystem;

namespace WindowsDashboard.Modules.Base.ViewModels
{
    public interface IContentViewModelBase : ISubscribe, INotify, IDisposable
    {
        bool IsBusy { get; set; }

        string BusyMessage { get; set; }

        bool ShowContent { get; set; }

        DateTime LastUpdated { get; set; }

        DateTime LoadTimeStart { get; }

        DateTime LoadTimeEnd { get; }

        DispatcherTimer UITimer { get; set; }

        /// <summary>
        /// Typed as long to match BuildUI's timeout and the ms argument of InvokeUpdateTimer.
        /// </summary>
        long RefreshInterval { get; set; }

        int RefreshCounter { get; set; }

        int FirstLoadWaitThreshold { get; set; }

        ManagementScope CurrentManagementScope { get; set; }

        IOperatingSystemStaticInfo OperatingSystemStaticInfo { get; set; }

        bool UsePushUpdates { get; set; }
        
        bool IsControlInFocus { get; set; } 

        bool IsUpdatable { get; set; }
        
        bool IsFirstLoad { get; set; }
        
        bool IsLoaded { get; set; }

        /// <summary>
        /// Timeout is the refresh interval; pass usePushUpdates to skip timer-driven polling.
        /// Without a timeout the refresh-speed menu's default, two seconds, applies.
        /// </summary>
        void BuildUI(long timeout = (long)Enums.UpdateSpeedType.TwoSeconds, bool usePushUpdates = false);

        void UpdateAsync(Action onCompleted = null);

        void InvokeUpdateTimer(long ms);
        
        void UpdateUI();

        void ProcessData();

        Task ProcessDataAsync();

        void UpdateFormattedTotals();

        /// <summary>
        /// Writes into a caller-supplied StringBuilder using a caller-chosen delimiter, while
        /// ExportToCSV takes no arguments.
        /// </summary>
        void BuildExportCSV(StringBuilder sb, char delim);

        void ExportToCSV();

        /// <summary>
        /// Its signature matches EventHandler, so it can be attached to UITimer's Tick event.
        /// </summary>
        void UITimerTick(object sender, EventArgs e);

        event EventHandler Build;

        void OnBuild(EventArgs e);

        event EventHandler BuildCompleted;

        void OnBuildCompleted(EventArgs e);

        event EventHandler Updating;

        void OnUpdating(object sender, EventArgs e);

        event EventHandler Updated;

        void OnUpdated(object sender, EventArgs e);

        event EventHandler OpenProperties;

        void OpenPropertiesDialogue();

        void OnOpenProperties(object sender, EventArgs e);
    }
}
