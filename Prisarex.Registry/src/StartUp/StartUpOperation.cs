using System;
using Microsoft.Win32;

namespace Prisarex.Registry.StartUp
{
    /// <summary>
    /// Enables and disables Run entries of this machine the way Explorer does: a 12-byte value of
    /// the entry's name under StartupApproved, whose first byte is 2 when enabled and 3 when
    /// disabled, and whose last eight bytes hold the FILETIME of the disabling.
    /// </summary>
    public static class StartUpOperation
    {
        /// <summary>
        /// statusPath may start with HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE; without one it is
        /// taken under HKEY_LOCAL_MACHINE. The key is created when missing.
        /// </summary>
        public static void ChangeEnabledState(string statusPath, string valueName, bool enable)
        {
            var hive = RegistryHive.LocalMachine;
            var split = statusPath.IndexOf('\\');
            var root = split > 0 ? statusPath.Substring(0, split) : "";
            if (root.Equals("HKEY_CURRENT_USER", StringComparison.OrdinalIgnoreCase))
                hive = RegistryHive.CurrentUser;
            if (hive == RegistryHive.CurrentUser || root.Equals("HKEY_LOCAL_MACHINE", StringComparison.OrdinalIgnoreCase))
                statusPath = statusPath.Substring(split + 1);

            var data = new byte[12];
            data[0] = (byte)(enable ? 2 : 3);
            if (!enable)
                Array.Copy(BitConverter.GetBytes(DateTime.UtcNow.ToFileTimeUtc()), 0, data, 4, 8);

            using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64))
            using (var key = baseKey.CreateSubKey(statusPath))
                key.SetValue(valueName, data, RegistryValueKind.Binary);
        }

        /// <summary>
        /// No value means enabled; otherwise an odd first byte (3, 7) means disabled.
        /// </summary>
        internal static bool IsEnabled(byte[] status)
        {
            return status == null || status.Length == 0 || (status[0] & 1) == 0;
        }
    }
}
