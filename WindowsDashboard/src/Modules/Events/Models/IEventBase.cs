/*
 * Gives event views a support command and a method that takes a support link type.
 */
using WindowsDashboard.Modules.Events.Commands;

namespace WindowsDashboard.Modules.Events.Models
{
    public interface IEventBase
    {
        GetSupportCommand GetSupportCommand { get; set; }

        void GetSupportLink(Enums.EventSupportLink supportType);
    }
}
