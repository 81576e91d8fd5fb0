using System;
using System.Linq;
using Microsoft.Win32;

namespace Prisarex.Registry.Base
{
    /// <summary>
    /// Registry reads of this or another machine (the remote one through its Remote Registry
    /// service), always in the 64-bit view.
    /// </summary>
    public static class RegistryOperation
    {
        private const string Unavailable = "Information Unavailable";
        private const string KeyDigits = "BCDFGHJKMPQRTVWXY2346789";

        /// <summary>
        /// The Windows product key held in DigitalProductId, as XXXXX-XXXXX-XXXXX-XXXXX-XXXXX; a
        /// missing value or an unreachable registry gives "Information Unavailable".
        /// </summary>
        public static string GetWindowsKey(string machineName)
        {
            try
            {
                using (var root = OpenBaseKey(RegistryHive.LocalMachine, machineName))
                using (var key = root.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    if (key?.GetValue("DigitalProductId") is byte[] id && id.Length >= 67)
                        return DecodeProductKey(id);
                }
            }
            catch
            {
                // unreachable machine or access denied: the text below
            }
            return Unavailable;
        }

        /// <summary>
        /// Bytes 52-66 hold the key as a little-endian base-24 number of 25 digits. Bit 3 of byte
        /// 66 marks the Windows 8 form, where an 'N' goes in at the position the first digit gives
        /// and that digit is dropped.
        /// </summary>
        internal static string DecodeProductKey(byte[] digitalProductId)
        {
            var number = new byte[15];
            Array.Copy(digitalProductId, 52, number, 0, 15);
            var isWin8 = (number[14] & 0x08) != 0;
            number[14] &= 0xF7;

            var digits = new char[25];
            var last = 0;
            for (var i = 24; i >= 0; i--)
            {
                var current = 0;
                for (var j = 14; j >= 0; j--)
                {
                    current = current * 256 + number[j];
                    number[j] = (byte)(current / 24);
                    current %= 24;
                }
                digits[i] = KeyDigits[current];
                last = current;
            }

            var key = new string(digits);
            if (isWin8)
                key = key.Substring(1, last) + "N" + key.Substring(last + 1);
            return string.Join("-", Enumerable.Range(0, 5).Select(i => key.Substring(i * 5, 5)));
        }

        internal static bool IsLocal(string machineName)
        {
            return string.IsNullOrEmpty(machineName) || machineName == "."
                || machineName.Equals("localhost", StringComparison.OrdinalIgnoreCase)
                || machineName.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The local hive for this machine, else the remote one.
        /// </summary>
        internal static RegistryKey OpenBaseKey(RegistryHive hive, string machineName)
        {
            return IsLocal(machineName)
                ? RegistryKey.OpenBaseKey(hive, RegistryView.Registry64)
                : RegistryKey.OpenRemoteBaseKey(hive, machineName, RegistryView.Registry64);
        }
    }
}
