/*
 * Reads the registry of a local or remote machine through WMI's StdRegProv class. It maps a
 * RegistryHive to StdRegProv's numeric hive handle, calls the Get*Value method that matches the
 * value type, and returns the data as a string. The list methods build their own root\default
 * scope for the named computer, reusing only the options of the scope they are given. The value
 * list enumerates names and types, then reads each value through GetRegistryValue. Failures are
 * turned into empty strings or null.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using Microsoft.Win32;
using static Prisarex.Controllers.Enums;

namespace Prisarex.Controllers.WMI
{
    public static class RegistryController
    {
        // These hive constant values taken from MSDN, appendix of StdRegProv
        private const uint HkeyClassesRoot = 0x80000000;
        private const uint HkeyCurrentUser = 0x80000001;
        private const uint HkeyLocalMachine = 0x80000002;
        private const uint HkeyUsers = 0x80000003;
        private const uint HkeyCurrentConfig = 0x80000005;

        /// <summary>
        /// One parameter object, taken from GetStringValue's signature, is reused for whichever
        /// Get*Value method the type selects. Any nonzero ReturnValue gives "", so a missing value
        /// looks the same as an empty one.
        /// </summary>
        public static string GetRegistryValue(ManagementScope managementScope, RegistryHive registryRoot, string sSubKeyName, string sValueName, RegType regKeyType)
        {
            ManagementPath managementPath = new ManagementPath("StdRegProv");
            ManagementClass managementClass = new ManagementClass(managementScope, managementPath, null);
            ManagementBaseObject methodParams = managementClass.GetMethodParameters("GetStringValue");

            methodParams["hDefKey"] = ConvertHiveToValue(registryRoot);
            methodParams["sSubKeyName"] = sSubKeyName;
            methodParams["sValueName"] = sValueName;

            switch (regKeyType)
            {
                case RegType.RegSz:
                    // Execute the method to get the RegSz value
                    ManagementBaseObject outParams = managementClass.InvokeMethod("GetStringValue", methodParams, null);
                    return outParams != null && Convert.ToUInt32(outParams["ReturnValue"]) == 0 ? outParams["sValue"].ToString() : "";

                case RegType.RegExpandSz:
                    // Execute the method to get the RegExpandSz value
                    ManagementBaseObject expandedStringValue =
                        managementClass.InvokeMethod("GetExpandedStringValue", methodParams, null);
                    return expandedStringValue != null && Convert.ToUInt32(expandedStringValue["ReturnValue"]) == 0 ? expandedStringValue["sValue"].ToString() : "";

                case RegType.RegMultiSz:
                    // Execute the method to get the RegMultiSz value
                    ManagementBaseObject multiStringValue = managementClass.InvokeMethod("GetMultiStringValue", methodParams, null);
                    // Multi-string data is joined with single spaces, for example {"a","b"} gives
                    // "a b", so entries that contain spaces can no longer be separated.
                    return multiStringValue != null && Convert.ToUInt32(multiStringValue["ReturnValue"]) == 0 ? string.Join(" ", (string[])multiStringValue["sValue"]) : "";

                case RegType.RegDword:
                    // Execute the method to get the RegDWORD value
                    ManagementBaseObject dwordValue = managementClass.InvokeMethod("GetDWORDValue", methodParams, null);
                    // The DWORD is returned as a decimal string, for example 1433 gives "1433".
                    return dwordValue != null && Convert.ToUInt32(dwordValue["ReturnValue"]) == 0 ? dwordValue["uValue"].ToString() : "";

                case RegType.RegBinary:
                    // Execute the method to get the RegBinary value
                    ManagementBaseObject binaryValue = managementClass.InvokeMethod("GetBinaryValue", methodParams, null);
                    // Binary data is decoded as ASCII text. If the call succeeds but uValue is not
                    // a byte array, control reaches break and the method returns "".
                    if (binaryValue != null && (uint)binaryValue["ReturnValue"] == 0)
                    {
                        if (binaryValue["uValue"] is byte[] retbytes)
                            return new ASCIIEncoding().GetString(retbytes);
                    }
                    else
                        return "";
                    break;
            }
            // Also reached for types with no case here, such as a raw enumerator type value
            // outside RegType, which gives "".
            return "";
        }

        public static IList<string[]> GetRegistryValueList(RegistryHive registryRoot, string regpath, string computername, ManagementScope managementScope)
        {
            // The path always comes from computername and root\default, so only the Options of the
            // given scope are used.
            ManagementScope tempManagementScope = new ManagementScope($@"\\{computername}\root\default", managementScope.Options);
            ManagementPath managementPath = new ManagementPath("StdRegProv");
            ManagementClass managementClass = new ManagementClass(tempManagementScope, managementPath, null);
            List<string[]> strList = new List<string[]>();
            try
            {
                ManagementBaseObject methodParams = managementClass.GetMethodParameters("GetStringValue");
                methodParams["hDefKey"] = ConvertHiveToValue(registryRoot);
                methodParams["sSubKeyName"] = regpath;
                ManagementBaseObject enumerator = managementClass.InvokeMethod("EnumValues", methodParams, null);

                // A failed enumeration, missing arrays, or name and type arrays of different
                // lengths give null. Exceptions while reading the values are swallowed, so the
                // method then returns the pairs collected so far.
                if (enumerator == null || Convert.ToUInt32(enumerator["ReturnValue"]) != 0) return null;
                string[] sNames = enumerator["sNames"] as string[];
                if (!(enumerator["Types"] is int[] valueTypes) || sNames == null) return null;
                if (sNames.Length != valueTypes.Length) return null;
                for (int index = 0; index < sNames.Length; ++index)
                {
                    string sValueName = sNames[index];
                    int regKeyTypeInt = valueTypes[index];
                    // Each enumerated type number is cast straight to RegType. Each entry added
                    // below is a two-element array of {name, value text}.
                    string regValue = GetRegistryValue(tempManagementScope, registryRoot, regpath, sValueName, (RegType)regKeyTypeInt);
                    strList.Add(new[] { sValueName, regValue });
                }
            }
            catch
            {
                // ignored
            }
            return strList;
        }

        public static string[] GetRegistrySubKeyList(RegistryHive registryRoot, string regpath, string computername, ManagementScope managementScope)
        {
            ManagementScope tempManagementScope = new ManagementScope($@"\\{computername}\root\default", managementScope.Options);
            ManagementPath managementPath = new ManagementPath("StdRegProv");
            ManagementClass managementClass = new ManagementClass(tempManagementScope, managementPath, null);
            string[] sNames = null;
            try
            {
                ManagementBaseObject methodParams = managementClass.GetMethodParameters("GetStringValue");
                methodParams["hDefKey"] = ConvertHiveToValue(registryRoot);
                methodParams["sSubKeyName"] = regpath;
                ManagementBaseObject enumerator =
                    managementClass.InvokeMethod("EnumKey", methodParams, null);

                // When EnumKey fails or returns no names, the method returns null.
                if (enumerator != null && Convert.ToUInt32(enumerator["ReturnValue"]) == 0)
                {
                    sNames = enumerator["sNames"] as string[];
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown before any names were read, the result is null.
                if (sNames == null) return null;
                sNames[0] = ex.ToString();
            }
            return sNames;
        }

        /// <summary>
        /// Maps a hive to StdRegProv's handle constant; any hive not listed, such as
        /// PerformanceData, falls back to HKEY_LOCAL_MACHINE.
        /// </summary>
        private static uint ConvertHiveToValue(RegistryHive hive)
        {
            switch (hive)
            {
                case RegistryHive.ClassesRoot:
                    return HkeyClassesRoot;
                case RegistryHive.CurrentUser:
                    return HkeyCurrentUser;
                case RegistryHive.LocalMachine:
                    return HkeyLocalMachine;
                case RegistryHive.Users:
                    return HkeyUsers;
                case RegistryHive.CurrentConfig:
                    return HkeyCurrentConfig;
                default:
                    return HkeyLocalMachine;
            }
        }
    }
}
