using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Prisarex.Models.Services;
using Prisarex.NativeMethods.Services;

namespace Prisarex.NativeMethods.Extensions.Services
{
    /// <summary>
    /// Lists and controls the Win32 services of this machine through the Service Control Manager
    /// (advapi32). State, start mode and type are the names of the SERVICE_* constants, e.g.
    /// "ServiceRunning" and "ServiceAutoStart".
    /// </summary>
    public static class ServiceHelper
    {
        #region Texts

        internal enum ServiceState
        {
            ServiceStopped = 1,
            ServiceStartPending = 2,
            ServiceStopPending = 3,
            ServiceRunning = 4,
            ServiceContinuePending = 5,
            ServicePausePending = 6,
            ServicePaused = 7
        }

        internal enum ServiceStartMode
        {
            ServiceBootStart = 0,
            ServiceSystemStart = 1,
            ServiceAutoStart = 2,
            ServiceDemandStart = 3,
            ServiceDisabled = 4
        }

        [Flags]
        internal enum ServiceTypes
        {
            ServiceKernelDriver = 0x1,
            ServiceFileSystemDriver = 0x2,
            ServiceWin32OwnProcess = 0x10,
            ServiceWin32ShareProcess = 0x20,
            ServiceUserService = 0x40,
            ServiceUserServiceInstance = 0x80,
            ServiceInteractiveProcess = 0x100
        }

        private const int ServiceAcceptStop = 0x1;
        private const int ServiceAcceptPauseContinue = 0x2;

        /// <summary>
        /// Fills the fields that come from a status record.
        /// </summary>
        internal static ServiceInfo FromStatus(string name, string displayName, ServiceStatusProcess status)
        {
            return new ServiceInfo
            {
                Name = name,
                DisplayName = displayName,
                State = ((ServiceState)status.CurrentState).ToString(),
                ServiceType = ((ServiceTypes)status.ServiceType).ToString(),
                ProcessId = status.ProcessId,
                AcceptStop = (status.ControlsAccepted & ServiceAcceptStop) != 0,
                AcceptPause = (status.ControlsAccepted & ServiceAcceptPauseContinue) != 0
            };
        }

        internal static string StartModeText(int startType)
        {
            return ((ServiceStartMode)startType).ToString();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Lists every Win32 service with its configuration. isAdmin is accepted for the callers;
        /// the rights are whatever the SCM grants this user, and a service whose configuration it
        /// refuses keeps only its status fields.
        /// </summary>
        public static IServiceInfo[] GetServices(bool isAdmin)
        {
            var services = new List<IServiceInfo>();
            var scm = OpenManager();
            try
            {
                var resume = 0;
                var needed = 0;
                var size = Marshal.SizeOf(typeof(EnumServiceStatusProcess));
                bool done;
                do
                {
                    var bufferSize = Math.Max(needed, 0x10000);
                    var buffer = Marshal.AllocHGlobal(bufferSize);
                    try
                    {
                        done = EnumServicesStatusEx(scm, ScEnumProcessInfo, ServiceWin32, ServiceStateAll,
                            buffer, bufferSize, out needed, out var count, ref resume, null);
                        if (!done && Marshal.GetLastWin32Error() != ErrorMoreData)
                            throw new Win32Exception();

                        for (var i = 0; i < count; i++)
                        {
                            var entry = (EnumServiceStatusProcess)Marshal.PtrToStructure(
                                new IntPtr(buffer.ToInt64() + i * size), typeof(EnumServiceStatusProcess));
                            var info = FromStatus(entry.ServiceName, entry.DisplayName, entry.Status);
                            ReadConfig(scm, info);
                            services.Add(info);
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(buffer);
                    }
                } while (!done);
            }
            finally
            {
                CloseServiceHandle(scm);
            }

            return services.ToArray();
        }

        /// <summary>
        /// Reads one service by its service name; throws a Win32Exception when it cannot be opened.
        /// </summary>
        public static IServiceInfo GetServiceByName(string serviceName, bool isAdmin)
        {
            var scm = OpenManager();
            try
            {
                var service = OpenService(scm, serviceName, ServiceQueryStatus);
                if (service == IntPtr.Zero)
                    throw new Win32Exception();
                ServiceStatusProcess status;
                try
                {
                    if (!QueryServiceStatusEx(service, ScStatusProcessInfo, out status,
                            Marshal.SizeOf(typeof(ServiceStatusProcess)), out _))
                        throw new Win32Exception();
                }
                finally
                {
                    CloseServiceHandle(service);
                }

                var info = FromStatus(serviceName, serviceName, status);
                ReadConfig(scm, info);
                return info;
            }
            finally
            {
                CloseServiceHandle(scm);
            }
        }

        /// <summary>
        /// Asks the SCM to start the service; false when it refuses (e.g. already running).
        /// </summary>
        public static bool StartService(string serviceName)
        {
            return WithService(serviceName, ServiceStart, h => StartService(h, 0, null));
        }

        /// <summary>
        /// Sends a stop, pause or continue control; false when the service or the SCM refuses.
        /// </summary>
        public static bool SetServiceState(string serviceName, ServiceCommands command)
        {
            return WithService(serviceName, ServiceStop | ServicePauseContinue,
                h => ControlService(h, (int)command, out _));
        }

        #endregion

        #region Native calls

        private static IntPtr OpenManager()
        {
            var scm = OpenSCManager(null, null, ScManagerConnect | ScManagerEnumerateService);
            if (scm == IntPtr.Zero)
                throw new Win32Exception();
            return scm;
        }

        private static bool WithService(string serviceName, int access, Func<IntPtr, bool> action)
        {
            var scm = OpenSCManager(null, null, ScManagerConnect);
            if (scm == IntPtr.Zero)
                return false;
            try
            {
                var service = OpenService(scm, serviceName, access);
                if (service == IntPtr.Zero)
                    return false;
                try
                {
                    return action(service);
                }
                finally
                {
                    CloseServiceHandle(service);
                }
            }
            finally
            {
                CloseServiceHandle(scm);
            }
        }

        /// <summary>
        /// Adds start mode, path, account, display name, description and the delayed flag.
        /// </summary>
        private static void ReadConfig(IntPtr scm, ServiceInfo info)
        {
            var service = OpenService(scm, info.Name, ServiceQueryConfig);
            if (service == IntPtr.Zero)
                return;
            try
            {
                Query((IntPtr b, int s, out int n) => QueryServiceConfig(service, b, s, out n), buffer =>
                {
                    var config = (QueryServiceConfigW)Marshal.PtrToStructure(buffer, typeof(QueryServiceConfigW));
                    info.StartMode = StartModeText(config.StartType);
                    info.PathName = config.BinaryPathName;
                    info.StartName = config.ServiceStartName;
                    info.DisplayName = config.DisplayName;
                });
                Query((IntPtr b, int s, out int n) => QueryServiceConfig2(service, ServiceConfigDescription, b, s, out n),
                    buffer => info.Description = Marshal.PtrToStringUni(Marshal.ReadIntPtr(buffer)));
                Query((IntPtr b, int s, out int n) => QueryServiceConfig2(service, ServiceConfigDelayedAutoStartInfo, b, s, out n),
                    buffer => info.IsDelayedAutoStart = Marshal.ReadInt32(buffer) != 0);
            }
            finally
            {
                CloseServiceHandle(service);
            }
        }

        private delegate bool SizedQuery(IntPtr buffer, int size, out int needed);

        /// <summary>
        /// Runs a query once for its size, then into a buffer of that size.
        /// </summary>
        private static void Query(SizedQuery query, Action<IntPtr> read)
        {
            query(IntPtr.Zero, 0, out var needed);
            if (needed == 0)
                return;
            var buffer = Marshal.AllocHGlobal(needed);
            try
            {
                if (query(buffer, needed, out needed))
                    read(buffer);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        private const int ScManagerConnect = 0x1;
        private const int ScManagerEnumerateService = 0x4;
        private const int ServiceQueryConfig = 0x1;
        private const int ServiceQueryStatus = 0x4;
        private const int ServiceStart = 0x10;
        private const int ServiceStop = 0x20;
        private const int ServicePauseContinue = 0x40;
        private const int ScEnumProcessInfo = 0;
        private const int ScStatusProcessInfo = 0;
        private const int ServiceWin32 = 0x30;
        private const int ServiceStateAll = 0x3;
        private const int ServiceConfigDescription = 1;
        private const int ServiceConfigDelayedAutoStartInfo = 3;
        private const int ErrorMoreData = 234;

        /// <summary>SERVICE_STATUS_PROCESS.</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ServiceStatusProcess
        {
            public int ServiceType;
            public int CurrentState;
            public int ControlsAccepted;
            public int Win32ExitCode;
            public int ServiceSpecificExitCode;
            public int CheckPoint;
            public int WaitHint;
            public int ProcessId;
            public int ServiceFlags;
        }

        /// <summary>ENUM_SERVICE_STATUS_PROCESSW.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct EnumServiceStatusProcess
        {
            public string ServiceName;
            public string DisplayName;
            public ServiceStatusProcess Status;
        }

        /// <summary>QUERY_SERVICE_CONFIGW.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct QueryServiceConfigW
        {
            public int ServiceType;
            public int StartType;
            public int ErrorControl;
            public string BinaryPathName;
            public string LoadOrderGroup;
            public int TagId;
            public string Dependencies;
            public string ServiceStartName;
            public string DisplayName;
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "OpenSCManagerW")]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, int access);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "OpenServiceW")]
        private static extern IntPtr OpenService(IntPtr scm, string serviceName, int access);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "EnumServicesStatusExW")]
        private static extern bool EnumServicesStatusEx(IntPtr scm, int infoLevel, int serviceType, int serviceState,
            IntPtr services, int bufSize, out int bytesNeeded, out int servicesReturned, ref int resumeHandle, string groupName);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool QueryServiceStatusEx(IntPtr service, int infoLevel, out ServiceStatusProcess status,
            int bufSize, out int bytesNeeded);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "QueryServiceConfigW")]
        private static extern bool QueryServiceConfig(IntPtr service, IntPtr config, int bufSize, out int bytesNeeded);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "QueryServiceConfig2W")]
        private static extern bool QueryServiceConfig2(IntPtr service, int infoLevel, IntPtr buffer, int bufSize, out int bytesNeeded);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "StartServiceW")]
        private static extern bool StartService(IntPtr service, int numArgs, string[] args);

        /// <summary>ControlService; the status comes back as SERVICE_STATUS, the first seven fields.</summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool ControlService(IntPtr service, int control, out ServiceStatus status);

        [StructLayout(LayoutKind.Sequential)]
        private struct ServiceStatus
        {
            public int ServiceType;
            public int CurrentState;
            public int ControlsAccepted;
            public int Win32ExitCode;
            public int ServiceSpecificExitCode;
            public int CheckPoint;
            public int WaitHint;
        }

        #endregion
    }
}
