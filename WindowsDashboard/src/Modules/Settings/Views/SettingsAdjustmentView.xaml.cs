using System.Windows.Input;
using WindowsDashboard.Helpers;
using WindowsDashboard.Modules.Settings.ViewModels;

namespace WindowsDashboard.Modules.Settings.Views
{
  public partial class SettingsAdjustmentView
  {
    public SettingsAdjustmentView()
    {
      // The view model is created before InitializeComponent so bindings resolve against it on
      // first load. The container keeps one instance (Bootstrapper).
      DataContext = App.GlobalMembers.Dispatcher.GetInstance<ISettingsAdjustmentViewModel>();
      InitializeComponent();      
    }

    public void FloatingPointPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      // Only keystrokes made of digits, dots and minus signs pass; this filters typed text only,
      // so a pasted or malformed value such as "1-." can still reach MaxBeforeDecimal.
      e.Handled = !ValidationHelper.EvaluateExpression(e.Text, @"[0-9.-]+");
    }
  }
}
