/*
 * Describes one bindable menu entry: a Guid tag, header and tooltip text, a command with its
 * parameter, and checkable, checked and enabled flags.
 */
using System;
using Prisarex.Extensions.MVVM.Interfaces;
using WindowsDashboard.Modules.Base.Commands;

namespace WindowsDashboard.Controls.Menu.Models
{
    public interface IMenuItemModel : ISubscribe
    {
        Guid Tag { get; set; }

        string Header { get; set; }
        
        string ToolTipText { get; set; }

        CommandBase Command { get; set; }

        object CommandParameter { get; set; }

        bool IsCheckable { get; set; }

        bool IsChecked { get; set; }

        bool IsEnabled { get; set; }
    }
}
