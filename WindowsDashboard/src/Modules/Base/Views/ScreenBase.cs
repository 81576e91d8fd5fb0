using WindowsDashboard.Modules.Base.ViewModels;

namespace WindowsDashboard.Modules.Base.Views
{
    /// <summary>
    /// Base of the shell's module pages: the view model comes from the shell for this page type
    /// before the subclass runs SetEvents, and it is in focus while the page is shown.
    /// </summary>
    public class ScreenBase<T> : ModuleViewBase<T>
    {
        public ScreenBase()
        {
            ViewModel = App.GlobalMembers.Dispatcher?.GetViewModel(GetType()) as IModuleViewModelBase<T>;
        }

        protected override void SetEvents()
        {
            base.SetEvents();

            var shell = App.GlobalMembers.Dispatcher;
            IsVisibleChanged += (s, e) => ViewModel.IsControlInFocus = (bool)e.NewValue;
            ViewModel.Build += (s, e) => shell.IsViewLoading = true;
            ViewModel.BuildCompleted += (s, e) => shell.IsViewLoading = false;
        }
    }
}
