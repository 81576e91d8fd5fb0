using System;
using WindowsDashboard.Modules.Base.Commands;
using WindowsDashboard.Modules.Events.Models;

namespace WindowsDashboard.Modules.Events.Commands
{
    /// <summary>
    /// Opens a support link for the event; the parameter names the link, as an EventSupportLink or
    /// its name from XAML.
    /// </summary>
    public class GetSupportCommand : CommandBase
    {
        private readonly IEventBase _vm;

        public GetSupportCommand(IEventBase vm)
        {
            _vm = vm;
        }

        public override void Execute(object parameter)
        {
            var type = parameter as Enums.EventSupportLink? ??
                       (Enums.EventSupportLink)Enum.Parse(typeof(Enums.EventSupportLink), parameter.ToString(), true);
            _vm.GetSupportLink(type);
        }
    }
}
