/*
 * Describes a properties dialog for one item of type T: window icon, title, a dialog command,
 * Okay, Cancel and CloseWindow actions, and a WindowClosed event raised through OnWindowClosed.
 */
using System;
using System.Windows;
using Prisarex.Extensions.MVVM.Interfaces;
using WindowsDashboard.Modules.Base.Commands;

namespace WindowsDashboard.Modules.Base.ViewModels
{
    public interface IPropertiesViewModelBase<T> : ISubscribe
    {
        T CurrentItem { get; set; }
        
        Uri WindowIcon { get; set; }

        string Title { get; set; }

        StandardDialogCommand<T> StandardDialogCommand { get; }

        void Okay();

        void Cancel();

        void CloseWindow();

        event EventHandler WindowClosed;

        void OnWindowClosed(object sender, EventArgs e);
    }
}
