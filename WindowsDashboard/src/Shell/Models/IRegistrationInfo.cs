/*
 * Holds registration details as settable properties: a machine key, the first access date, a name,
 * a company and a serial.
 */
#region Using Directives

using System;

#endregion

namespace WindowsDashboard.Shell.Models
{
    public interface IRegistrationInfo
    {
        string MachineKey { get; set; }
        DateTime FirstAccessDate { get; set; }
        string Name { get; set; }
        string Company { get; set; }
        string Serial { get; set; }
    }
}
