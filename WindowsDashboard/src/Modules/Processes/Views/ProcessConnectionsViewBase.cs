/*
 * Gives the connections view a non-generic base class that fixes ModuleViewBase to connection
 * models and adds no behaviour of its own.
 */
using System.Windows;

using Prisarex.Extensions;

using WindowsDashboard.Modules.Connections.Models;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Shell.Models;
using WindowsDashboard.Shell.ViewModels;


namespace WindowsDashboard.Modules.Processes.Views
{
    public class ProcessConnectionsViewBase : ModuleViewBase<IConnectionModel>
    {
        #region Public Constructors

        public ProcessConnectionsViewBase()
        {

        }

        #endregion
    }
}
