namespace Prisarex.Models.Services
{
    //https://docs.microsoft.com/en-us/windows/win32/cimwin32prov/win32-service?redirectedfrom=MSDN
    //https://docs.microsoft.com/en-us/windows/win32/cimwin32prov/computer-system-hardware-classes
    public interface IServiceInfo
    {
        /// <summary>
        /// Contract for one service.
        /// </summary>
        bool AcceptPause { get; set; }
        bool AcceptStop { get; set; }
        string DisplayName { get; set; }
        string Description { get; set; }
        string Name { get; set; }
        string PathName { get; set; }
        int ProcessId { get; set; }
        /// <summary>
        /// StartMode, State and ServiceType are kept as raw text, not enums.
        /// </summary>
        string StartMode { get; set; }
        string StartName { get; set; }
        string State { get; set; }
        string ServiceType { get; set; }
        /// <summary>
        /// Separate flag because StartMode text alone does not show a delayed start.
        /// </summary>
        bool IsDelayedAutoStart { get; set; }
    }
}
