/*
 * Shows or hides the shell view; the interface is internal, so only this assembly can use it.
 */
namespace WindowsDashboard.Shell.Views
{
    internal interface IShellView
    {
        void ShowView();
        void HideView();
    }
}
