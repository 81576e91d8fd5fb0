/*
 * Declares the settings page for installing or removing task manager mode, with message and
 * caption text for display.
 */
namespace WindowsDashboard.Modules.Settings.ViewModels
{
    public interface ISettingsProfessionalViewModel
    {
        #region Properties

        #region TaskManagerMessage : string

        string TaskManagerMessage { get; set; }

        #endregion

        #region InstalledCaption : string

        string InstalledCaption { get; set; }

        #endregion

        #region IsTaskManagerMode : bool

        /// <summary>
        /// Both flags lack setters, so callers cannot assign them; install, uninstall and Update
        /// are the interface's means of acting on that state.
        /// </summary>
        bool IsTaskManagerMode { get; }

        #endregion

        #region IsTaskManagerInstalled : bool

        bool IsTaskManagerInstalled { get; }

        #endregion

        #endregion

        #region Methods

        void InstallTaskManager();
        void UninstallTaskManager();
        void Update();

        #endregion
    }
}
