/*
 * Gives the event screen a non-generic base class by closing ScreenBase over the event model type.
 */
using WindowsDashboard.Modules.Base.Models;
using WindowsDashboard.Modules.Base.ViewModels;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Events.Models;
using WindowsDashboard.Modules.Events.ViewModels;

namespace WindowsDashboard.Modules.Events.Views
{
    public class EventsViewBase : ScreenBase<IEventModel>
    {
    }
}
