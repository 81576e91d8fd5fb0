/*
 * Declares a bindable startup entry that is also an IRegistryItem. It carries display text, an
 * icon path, executable, status and file paths, architecture, publisher and an enabled flag.
 */
#region Using Directives

using System.ComponentModel;
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.Models.Base;

#endregion

namespace WindowsDashboard.Modules.StartUp.Models
{
    public interface IStartUpModel : IModelBase, INotify, INotifyPropertyChanged, ISubscribe, IRegistryItem
    {
        string DisplayKey { get; set; }
        string DisplayIconPath { get; set; }
        string ExePath { get; set; }
        string StatusPath { get; set; }
        string FilePath { get; set; }
        string Architecture { get; set; }
        string Publisher { get; set; }
        bool IsEnabled { get; set; }
        /// <summary>
        /// Get-only text form of IsEnabled; callers set IsEnabled and read this for display.
        /// </summary>
        string IsEnabledFormatted { get; }
    }
}
