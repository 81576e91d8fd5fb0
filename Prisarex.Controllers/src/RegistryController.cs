/*
 * Reads registry values, value names and subkey names through RegistryKey.OpenRemoteBaseKey for a
 * given machine and view, and writes values under the local HKEY_LOCAL_MACHINE. The readers turn
 * every failure into null, so callers must treat null as "missing or unreadable".
 */
using System.Linq;
using Microsoft.Win32;
using Prisarex.Controllers.Models;

namespace Prisarex.Controllers
{
    public static class RegistryController
    {
        /// <summary>
        /// Both kind and data come from one opened subkey. GetValueKind throws IOException when the
        /// value name is missing, which the catch-all turns into null, so a null result means no
        /// key, no value, no access or an unreachable machine.
        /// </summary>
        public static IRegistryValue GetRegistryValue(string computername, RegistryHive registryRoot, string sSubKeyName, string sValueName, RegistryView viewType = RegistryView.Registry64)
        {
            try
            {
                using (var baseKey = RegistryKey.OpenRemoteBaseKey(hKey: registryRoot, machineName: computername, view: viewType))
                using (RegistryKey key = baseKey.OpenSubKey(sSubKeyName))
                {
                    if (key == null) return null;

                    return new RegistryValue
                    {
                        ValueKind = key.GetValueKind(sValueName),
                        Value = key.GetValue(sValueName)
                    };
                }

            }
            catch (System.Security.SecurityException)
            {
              return null;
            }
            catch
            {
                return null;
            }
        }

        public static string[] GetRegistryValueList(RegistryHive registryRoot, string regpath, string computername, RegistryView viewType = RegistryView.Registry64)
        {
            try
            {
                using (var baseKey = RegistryKey.OpenRemoteBaseKey(hKey: registryRoot, machineName: computername, view: viewType))
                using (RegistryKey key = baseKey.OpenSubKey(regpath))
                {
                    if (key == null) return null;

                    var list = new System.Collections.Generic.List<string>();
                    list.AddRange(key.GetValueNames());
                    // An existing key with no values returns null rather than an empty array, so
                    // callers cannot tell it from a missing key.
                    return list.Any() ? list.ToArray() : null;
                }
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
            catch
            {
                return null;
            }
        }

        public static string[] GetRegistrySubKeyList(RegistryHive registryRoot, string regpath, string computername, RegistryView viewType = RegistryView.Registry64)
        {
            try
            {
                using (var baseKey = RegistryKey.OpenRemoteBaseKey(hKey: registryRoot, machineName: computername, view: viewType))
                using (RegistryKey key = baseKey.OpenSubKey(regpath))
                {
                    if (key == null) return null;

                    var list = new System.Collections.Generic.List<string>();
                    list.AddRange(key.GetSubKeyNames());
                    // As with the value list, a key without subkeys gives null, not an empty
                    // array.
                    return list.Any() ? list.ToArray() : null;
                }
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
            catch (System.IO.IOException)
            {
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        ///     Выполняет добавление в реестр указанного раздела и указанного nbkey равного указанному значению.
        /// </summary>
        /// <param name="registryPath">Каталог</param>
        /// <param name="key">Имя ключа</param>
        /// <param name="value">значения ключа</param>
        public static void SetRegistryValue(string registryPath, string key, object value, RegistryValueKind kind)
        {
            // Always writes to the local machine's HKEY_LOCAL_MACHINE, opened writable; if the
            // path does not exist nothing is written and no error is reported.
            using (var registryKey = Registry.LocalMachine.OpenSubKey(registryPath, true))
            {
                registryKey?.SetValue(key, value, kind);
            }
        }

        /// <summary>
        ///     Получить ключ из указанного сегмента реестра
        /// </summary>
        /// <param name="parentKey">The parent key to look in</param>
        /// <param name="subkey">The key name to look for</param>
        /// <returns>RegistryKey</returns>
        public static RegistryKey GetSubKey(RegistryKey parentKey, string subkey)
        {
            // Opens the subkey writable, or creates it when it is missing; the caller owns the
            // returned key and must dispose it.
            return parentKey.OpenSubKey(subkey, true) ?? parentKey.CreateSubKey(subkey);
        }
    }
}
