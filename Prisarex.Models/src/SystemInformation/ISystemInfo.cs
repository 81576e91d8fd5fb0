/*
 * A plain settable record of machine details: names, domain, hardware vendor and model, time zone
 * and DST flags.
 */
namespace Prisarex.Models.SystemInformation
{
    public interface ISystemInfo
    {
       string CurrentTimeZone { get; set; }
       string DnsHostName { get; set; }
       string Domain { get; set; }
       /// <summary>
       /// Held as a bare int, so its values carry no names in this code.
       /// </summary>
       int DomainRole { get; set; }
       string Manufacturer { get; set; }
       string Model { get; set; }
       string NetBiosName { get; set; }
       string PrimaryOwner { get; set; }
       /// <summary>
       /// An array, so it can list several roles or none, or be null.
       /// </summary>
       string[] Roles { get; set; }
       string Status { get; set; }
       string SystemType { get; set; }
       bool IsDstInEffect { get; set; }
       bool IsDstSupported { get; set; }
    }
}
