/*
 * Installs or uninstalls the task manager through the settings view model, depending on the
 * command parameter, and is disabled while the app runs in task manager mode.
 */
using System;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Settings.ViewModels;

namespace WindowsDashboard.Modules.Settings.Commands
{
  public class ProfessionalCommand : CommandBase
  {
    private readonly ISettingsProfessionalViewModel _vm;

    public ProfessionalCommand(ISettingsProfessionalViewModel vm)
    {
      _vm = vm;
    }

    public override bool CanExecute(object parameter)
    {
      return !_vm.IsTaskManagerMode;
    }

    public override void Execute(object parameter)
    {
      if (parameter == null)
        return;

      // The comparison ignores case, so "Install" also matches; any other text does nothing.
      switch (parameter.ToString().ToLower())
      {
        case "install":
          _vm.InstallTaskManager();
          break;
        case "uninstall":
          _vm.UninstallTaskManager();
          break;
      }
    }
  }
}
