/*
 * Exposes opening help both as a bindable ICommand and as a direct method.
 */
#region Using Directives

using System.Windows.Input;

#endregion

namespace WindowsDashboard.Shell.Models
{
    public interface IHelpNavigation
    {
        ICommand HelpCommand { get; }
        void OpenHelp();
    }
}
