using Prisarex.Models.Processes;
using Prisarex.WMI.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using static Prisarex.Models.Enums;

namespace Prisarex.WMI.Processes
{
    /// <summary>
    /// Represents a class with functionality over a process.
    /// </summary>
    public static class ProcessOperation
    {
        /// <summary>
        /// Turns CIM_ProcessExecutable rows into modules: Antecedent is the module file's path
        /// (CIM_DataFile.Name="C:\\x.dll"), Dependent the process (Win32_Process.Handle="1234").
        /// A failure returns the modules read so far.
        /// </summary>
        public static IEnumerable<IModuleInfo> GetModuleData(ManagementObjectSearcher searcher)
        {
            var modules = new List<IModuleInfo>();
            try
            {
                foreach (var item in searcher.Get())
                {
                    var module = new ModuleInfo { FilePath = GetReferenceKey(item.GetPropertyValue("Antecedent")) };
                    module.Name = Path.GetFileName(module.FilePath);
                    module.Handle = module.ProcessId = module.IDProcess = int.Parse(GetReferenceKey(item.GetPropertyValue("Dependent")));
                    PropertyOperation.ProcessWmiProperty(module, item.GetPropertyValue("BaseAddress"), "BaseAddress");
                    modules.Add(module);
                }
            }
            catch
            {
            }

            return modules;
        }

        /// <summary>
        /// Runs the command line on the scope's machine through Win32_Process.Create. Returns "ok",
        /// or the reason it failed for the user.
        /// </summary>
        public static string ExecuteProcess(ManagementScope managementScope, string commandLine, bool showWindow)
        {
            try
            {
                var startup = new ManagementClass(managementScope, new ManagementPath("Win32_ProcessStartup"), null).CreateInstance();
                // SW_SHOWNORMAL or SW_HIDE
                startup["ShowWindow"] = (ushort)(showWindow ? 1 : 0);

                var processClass = new ManagementClass(managementScope, new ManagementPath("Win32_Process"), null);
                var inParams = processClass.GetMethodParameters("Create");
                inParams["CommandLine"] = commandLine;
                inParams["ProcessStartupInformation"] = startup;
                var outParams = processClass.InvokeMethod("Create", inParams, null);

                switch (Convert.ToUInt32(outParams["ReturnValue"]))
                {
                    case 0:
                        return "ok";
                    case 2:
                        return "Access denied.";
                    case 3:
                        return "Insufficient privilege.";
                    case 9:
                        return "The path was not found.";
                    case 21:
                        return "Invalid parameter.";
                    default:
                        return "Unknown failure.";
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Single ends the process; WithChildren ends its descendants, which the caller runs after
        /// Single for the same id.
        /// </summary>
        public static void KillProcesses(ManagementScope managementScope, int processId, ProcessGrouping grouping)
        {
            if (grouping == ProcessGrouping.WithChildren)
            {
                KillChildren(managementScope, processId, new HashSet<int> { processId });
            }
            else
            {
                Terminate(managementScope, $"ProcessId={processId}");
            }
        }

        /// <summary>
        /// "Domain\User" from Win32_Process.GetOwner, or "" when the owner cannot be read.
        /// </summary>
        public static string GetProcessOwner(ManagementScope managementScope, int processId)
        {
            var owner = "";
            var query = new WqlObjectQuery($"SELECT Handle FROM Win32_Process WHERE ProcessId={processId}");
            using (var searcher = new ManagementObjectSearcher(managementScope, query))
            {
                try
                {
                    foreach (var item in searcher.Get())
                    {
                        // GetOwner writes User and Domain into the argument array.
                        var args = new object[2];
                        if (Convert.ToUInt32(((ManagementObject)item).InvokeMethod("GetOwner", args)) != 0) continue;
                        owner = string.IsNullOrEmpty(args[1] as string) ? $"{args[0]}" : $"{args[1]}\\{args[0]}";
                    }
                }
                catch
                {
                }
            }

            return owner;
        }

        /// <summary>
        /// Sets the priority class of the process through Win32_Process.SetPriority (0x40 Idle/Low,
        /// 0x4000 Below Normal, 0x20 Normal, 0x8000 Above Normal, 0x80 High, 0x100 Realtime); the
        /// method's result code is ignored, as in Terminate.
        /// </summary>
        public static void SetPriority(ManagementScope managementScope, int processId, uint priority)
        {
            var query = new WqlObjectQuery($"SELECT Handle FROM Win32_Process WHERE ProcessId={processId}");
            using (var searcher = new ManagementObjectSearcher(managementScope, query))
            {
                foreach (var item in searcher.Get())
                {
                    ((ManagementObject)item).InvokeMethod("SetPriority", new object[] { priority });
                }
            }
        }

        /// <summary>
        /// Visited ids stop the walk where a process lists itself or an ancestor as parent.
        /// </summary>
        private static void KillChildren(ManagementScope managementScope, int parentId, HashSet<int> visited)
        {
            foreach (var childId in Terminate(managementScope, $"ParentProcessId={parentId}"))
            {
                if (visited.Add(childId))
                {
                    KillChildren(managementScope, childId, visited);
                }
            }
        }

        /// <summary>
        /// Terminates the processes the clause selects and returns their ids; return codes and
        /// failures are ignored.
        /// </summary>
        private static List<int> Terminate(ManagementScope managementScope, string clause)
        {
            var ids = new List<int>();
            var query = new WqlObjectQuery($"SELECT Handle, ProcessId FROM Win32_Process WHERE {clause}");
            using (var searcher = new ManagementObjectSearcher(managementScope, query))
            {
                try
                {
                    foreach (var item in searcher.Get())
                    {
                        ids.Add(Convert.ToInt32(item.GetPropertyValue("ProcessId")));
                        try
                        {
                            ((ManagementObject)item).InvokeMethod("Terminate", null);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }

            return ids;
        }

        /// <summary>
        /// The key value of a reference: the text after the first '=', unquoted and unescaped.
        /// </summary>
        private static string GetReferenceKey(object reference)
        {
            var text = reference.ToString();
            return text.Substring(text.IndexOf('=') + 1).Trim('"').Replace("\\\\", "\\");
        }
    }
}
