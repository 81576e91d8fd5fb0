namespace Prisarex.NativeMethods.Services
{
    /// <summary>
    /// The SERVICE_CONTROL_* codes that ControlService sends to a service.
    /// </summary>
    public enum ServiceCommands
    {
        ServiceControlStop = 1,
        ServiceControlPause = 2,
        ServiceControlContinue = 3
    }
}
