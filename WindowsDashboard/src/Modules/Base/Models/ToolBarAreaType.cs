/*
 * Toolbar area kinds: a search area or an event filter.
 */
namespace WindowsDashboard.Modules.Base.Models
{
    public enum ToolBarAreaType
    {
        Search,

        EventFilter
    }
}
