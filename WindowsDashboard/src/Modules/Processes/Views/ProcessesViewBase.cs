/*
 * Gives the processes view a non-generic base class that fixes ScreenBase to IProcessModel items
 * and adds no behaviour of its own.
 */
using System.Windows;

using Prisarex.Extensions;
using Prisarex.Helpers;

using WindowsDashboard.Modules.Processes.Models;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Shell.Models;
using WindowsDashboard.Shell.ViewModels;


namespace WindowsDashboard.Modules.Processes.Views
{
    public class ProcessesViewBase : ScreenBase<IProcessModel>
    {
        #region Public Constructors

        public ProcessesViewBase()
        {

        }

        #endregion

    }
}
