/*
 * Fills and refreshes process models for a process list from two kinds of samples: plain process
 * data (owner, path, I/O counts, pool quotas) and performance samples (CPU percentages, memory,
 * I/O rates). GetInitialProcessDataInfo must run first for each model, because it replaces the -1
 * in IDProcess that makes every refresh method return early. Refresh methods compare each raw
 * value with the one already on the model and rebuild its formatted text only on change, while
 * rates and percentages are derived from the previous raw value and timestamp kept on the same
 * model. Further helpers build a parent/child tree, map priorities and CPU levels to enum values,
 * and convert processor affinity between bit masks and per-processor arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using FirstFloor.ModernUI.Windows.Controls;
using WindowsDashboard.Helpers;
using WindowsDashboard.Modules.Base.Controllers;
using WindowsDashboard.Modules.Processes.Models;
using Prisarex.Extensions;
using static Prisarex.Models.Enums;
using Prisarex.Models.Processes;
using Prisarex.NativeMethods.Extensions.Processes;
using Prisarex.WMI.Processes;
using MSPerformanceAlgorithms = Prisarex.Extensions.MSPerformanceAlgorithms;

namespace WindowsDashboard.Modules.Processes.Controllers
{
    /// <summary>
    /// Holds no state of its own beyond the two cached application objects below; every method
    /// works on the models and values passed in, so callers own all per-process state, including
    /// the previous samples that rate calculations need.
    /// </summary>
    public static class ProcessController
    {
        /// <summary>
        /// Captured once when the class is first used; if App.GlobalMembers is later replaced, this
        /// class keeps reading the old object. Only LogicalProcessorCount is read from it here.
        /// </summary>
        private static readonly GlobalMembers Globals = App.GlobalMembers;
        /// <summary>
        /// Same one-time capture as Globals; its FloatingPoint, MemUnits and MaxBeforeDecimal
        /// properties are read on every call, so changes to them show up on the next refresh.
        /// </summary>
        private static readonly UserSettings UserSettings = App.UserSettings;

        /// <summary>
        /// Sets the one-time fields of a new model (id, owner, path, name, icon, description,
        /// platform, command line, parent) and then hands it to addToProcessesAction. For processes
        /// with an existing executable the description is filled in on a task from taskFactory, so
        /// the model can reach the list before that description is known.
        /// </summary>
        public static void GetInitialProcessDataInfo(int id, string machineName, string architecture, string tempImagePath, IProcessDataInfo procData, IProcessDataConfig procDataConfig, Action<IProcessModel> addToProcessesAction, TaskFactory taskFactory, ref IProcessModel process)
        {
            // An IDProcess of -1 marks a model that has not been set up; any other value means
            // this already ran, so a second call changes nothing and the add action is not invoked
            // again.
            if (process.IDProcess != -1)
                return;

            process.IDProcess = id;
            // A null or empty owner is shown as SYSTEM.
            process.Owner = !string.IsNullOrEmpty(procData.Owner) ? procData.Owner : "SYSTEM";

            var exePath = procData.ExecutablePath;
            // Keeps the path only when a file exists there; an empty ExecutablePath then selects
            // the branch without a background description below.
            process.ExecutablePath = File.Exists(exePath) ? exePath : "";

            // Stays in effect when the bitness is not read from the file, which covers every
            // process without an executable path and every call with architecture "32-bit".
            var platform = "x86";
            // Names the process using whatever Platform the model holds at this point; the
            // platform chosen by this method is written to the model only further down.
            process.Name = GetProcessName("", process.Platform, procData);
            // The icon lookup receives the path from procData even when ExecutablePath was cleared
            // because no file was found.
            process.DisplayIconPath = IconHelper.GetIcon(tempImagePath, exePath);

            if (!string.IsNullOrEmpty(process.ExecutablePath))
            {
                // Placeholder text shown until the background task below replaces it.
                process.Description = "Loading...";

                // A ref parameter cannot be captured by a lambda, so the reference is copied into
                // a local; the task then writes to the same model object the caller holds.
                var processCopy = process;
                // The task is not awaited, so Description can change after this method has
                // returned and after the add action has run.
                taskFactory.StartNew(() => { processCopy.Description = GetProcessDescription(machineName, exePath, processCopy.Name); });

                // With architecture "32-bit" every process keeps x86 without its file being read.
                if (architecture != "32-bit")
                {
                    // Reads the executable's bitness from the file; a 32-bit executable gives
                    // "x86", anything else "x64".
                    platform = NetworkHelper.IsPath32Bit(exePath) ? "x86" : "x64";
                    // Only a bitness read from the file gives the name its " *32" suffix.
                    process.Name = GetProcessName("", platform, procData);
                }
            }
            else
            {
                // Processes without a usable path get a fixed text for ids 0 and 4 and otherwise a
                // description derived from their own name.
                switch (process.IDProcess)
                {
                    case 0:
                        process.Description = "Percentage of idle time of all processors";
                        break;
                    case 4:
                        process.Description = "NT Kernel and System";
                        break;
                    default:
                        // Passing "" makes GetProcessNameFromFile return the name up to its first
                        // ".exe", for example "svchost.exe *32" gives "svchost".
                        process.Description = GetProcessNameFromFile(process.Name, "");
                        break;
                }
            }

            // After this line Platform on the model is always either x86 or x64.
            process.Platform = platform;

            // Filled only when the command line option is on and no earlier value exists; an empty
            // value from procData becomes "(none)", so with the option on the field is never left
            // empty.
            if (procDataConfig.CommandLine && string.IsNullOrEmpty(process.CommandLine))
                process.CommandLine = !string.IsNullOrEmpty(procData.CommandLine) ? procData.CommandLine : "(none)";

            // The parent id stored here is what ListProcesses later uses to build the tree.
            process.ParentProcessId = procData.ParentProcessId;

            // Invoked last, so the receiver gets a model with every field set, except a
            // Description that may still read "Loading...".
            addToProcessesAction?.Invoke(process);
        }

        /// <summary>
        /// Builds the display name: "System Idle Process" for id 0, otherwise instanceName when
        /// given or else procData.Name, with " *32" appended for platform "x86". For example
        /// procData.Name "app.exe" with platform "x86" gives "app.exe *32".
        /// </summary>
        public static string GetProcessName(string instanceName, string platform, IProcessDataInfo procData)
        {
            var procName = procData.Name;
            // The id check reads procData.ProcessId, not the model, so it applies even before
            // IDProcess has been set.
            if (procData.ProcessId == 0)
                procName = "System Idle Process";
            else
            {
                // A null or empty instanceName falls back to procData.Name.
                procName = !string.IsNullOrEmpty(instanceName) ? instanceName : procName;

                // Only the exact string "x86" adds the suffix; "x64", "" or any other value leaves
                // the name unchanged.
                if (platform == "x86")
                    procName = procName + " *32";
            }

            return procName;
        }

        /// <summary>
        /// Computes elapsed seconds from the sample's system timestamp and its elapsed-time value
        /// through MSPerformanceAlgorithms, then formats them as hours, minutes and seconds.
        /// </summary>
        public static void SetElapsedTime(IProcessInfoBase info, IProcessModelBase model)
        {
            try
            {
                model.ElapsedTime = MSPerformanceAlgorithms.CalculatePerfElapsedTime(info.TimestampSys100Ns, info.ElapsedTime);
                model.ElapsedTimeFormatted = DateTimeHelper.ConvertHmsFromSeconds(model.ElapsedTime);
            }
            catch
            {
                // On any exception the text falls back to the format of zero seconds, while
                // ElapsedTime keeps its previous value.
                model.ElapsedTimeFormatted = DateTimeHelper.ConvertHmsFromSeconds(0);
            }
        }

        /// <summary>
        /// Turns a cumulative 100-nanosecond counter into a percentage by comparing it with the
        /// previous raw value and the previous timestamp stored on the model, passing
        /// iProcessorCount along. The model's TimestampSys100Ns must still hold the previous
        /// sample's timestamp when this runs; the perf-info methods overwrite it only as their last
        /// step.
        /// </summary>
        public static void SetPercentPrivilegedTime(long percentPrivilegedTime, ulong timestampSys100Ns, ISystemTimes model, int iProcessorCount)
        {
            model.PercentPrivilegedTime = MSPerformanceAlgorithms.CalculatePerf100NsecTimer(percentPrivilegedTime, timestampSys100Ns, model.PercentPrivilegedTimeRaw, model.TimestampSys100Ns, iProcessorCount);

            // A result below zero, as a counter that went backwards would give, is stored as 0.
            if (model.PercentPrivilegedTime < 0)
                model.PercentPrivilegedTime = 0;

            // Rounds to the user's number of decimals with banker's rounding, for example 0.125
            // with 2 decimals gives 0.12.
            model.PercentPrivilegedTime = Math.Round(model.PercentPrivilegedTime, UserSettings.FloatingPoint, MidpointRounding.ToEven);
            model.PercentPrivilegedTimeFormatted = StringHelper.FormatPrecision(model.PercentPrivilegedTime, UserSettings.FloatingPoint);
            // Stored only after the calculation above, which needs the previous sample's raw
            // value.
            model.PercentPrivilegedTimeRaw = percentPrivilegedTime;
        }

        /// <summary>
        /// Same steps as SetPercentPrivilegedTime, using the user-mode counter and its own stored
        /// raw value.
        /// </summary>
        public static void SetPercentUserTime(long percentUserTime, ulong timestampSys100Ns, ISystemTimes model, int iProcessorCount)
        {
            model.PercentUserTime = MSPerformanceAlgorithms.CalculatePerf100NsecTimer(percentUserTime, timestampSys100Ns, model.PercentUserTimeRaw, model.TimestampSys100Ns, iProcessorCount);

            if (model.PercentUserTime < 0)
                model.PercentUserTime = 0;

            model.PercentUserTime = Math.Round(model.PercentUserTime, UserSettings.FloatingPoint, MidpointRounding.ToEven);
            model.PercentUserTimeFormatted = StringHelper.FormatPrecision(model.PercentUserTime, UserSettings.FloatingPoint);
            model.PercentUserTimeRaw = percentUserTime;
        }

        /// <summary>
        /// Same steps again for total processor time; the three percentages share the model's
        /// timestamp but keep separate raw values.
        /// </summary>
        public static void SetPercentProcessorTime(long percentProcessorTime, ulong timestampSys100Ns, ISystemTimes model, int iProcessorCount)
        {
            model.PercentProcessorTime = MSPerformanceAlgorithms.CalculatePerf100NsecTimer(percentProcessorTime, timestampSys100Ns, model.PercentProcessorTimeRaw, model.TimestampSys100Ns, iProcessorCount);

            if (model.PercentProcessorTime < 0)
                model.PercentProcessorTime = 0;

            model.PercentProcessorTime = Math.Round(model.PercentProcessorTime, UserSettings.FloatingPoint, MidpointRounding.ToEven);
            model.PercentProcessorTimeFormatted = StringHelper.FormatPrecision(model.PercentProcessorTime, UserSettings.FloatingPoint);
            model.PercentProcessorTimeRaw = percentProcessorTime;
        }

        /// <summary>
        /// Opens Windows Explorer, taken from the SystemRoot folder, at the directory that contains
        /// path.
        /// </summary>
        public static void OpenFileLocation(string path)
        {
            var startInfo = new ProcessStartInfo(Environment.GetEnvironmentVariable("SystemRoot") + "\\explorer.exe");

            var folder = Path.GetDirectoryName(path);
            // A path without a directory part, such as a bare file name, returns without starting
            // anything.
            if (string.IsNullOrEmpty(folder))
                return;

            // The folder is passed as Explorer's only argument, as is.
            startInfo.Arguments = folder;

            // Not wrapped in a try, so a failure to start Explorer reaches the caller.
            Process.Start(startInfo);
        }

        /// <summary>
        /// Fills procHierarchy for pid and, with WithChildren, builds the tree below it depth first
        /// from the ParentProcessId links in processes. total grows once per child node added,
        /// never for the root; for a root with two children and one grandchild it grows by 3.
        /// </summary>
        public static void ListProcesses(int pid, ProcessGrouping type, IProcessModel[] processes, IProcessHierarchicalModel procHierarchy, ref int total)
        {
            // Copies id and name of the process pid into procHierarchy; both branches below use
            // it.
            Action fillNode = () =>
            {
                // When pid is not in processes the node keeps its current id and name, and
                // children are still looked up by pid.
                var proc = Array.Find(processes, p => p.IDProcess == pid);
                if (proc == null)
                    return;

                procHierarchy.IDProcess = proc.IDProcess;
                procHierarchy.Name = proc.Name;
            };

            if (type == ProcessGrouping.WithChildren)
            {
                fillNode();

                // Finds direct children only; deeper levels come from the recursive call on each
                // child.
                var children = processes.Where(p => p.ParentProcessId == pid).ToArray();
                if (!children.Any())
                    return;

                // Children are added in ascending id order, so the tree order does not depend on
                // the order of the processes array.
                foreach (var child in children.OrderBy(x => x.IDProcess))
                {
                    var procHierarchyModel = new ProcessHierarchicalModel
                    {
                        IDProcess = child.IDProcess,
                        Name = child.Name
                    };

                    // The node is attached before its own children are filled, so the recursion
                    // writes into a node already in the tree.
                    procHierarchy.Children.Add(procHierarchyModel);
                    total++;
                    // The recursive call runs fillNode on the child node, setting the same id and
                    // name again before adding grandchildren.
                    ListProcesses(child.IDProcess, ProcessGrouping.WithChildren, processes, procHierarchyModel, ref total);
                }
            }
            else
            {
                // Any other grouping fills only the single node and adds no children.
                fillNode();
            }
        }

        /// <summary>
        /// Prefers the description from the executable's file information, trimmed; a null, empty
        /// or whitespace result falls back to the name up to its first ".exe".
        /// </summary>
        public static string GetProcessDescription(string machineName, string executablePath, string name)
        {
            var desc = GeneralController.GetFileDescription(executablePath);
            return string.IsNullOrWhiteSpace(desc) ? GetProcessNameFromFile(name, "") : desc.Trim();
        }

        /// <summary>
        /// Maps a base priority number to a band: 0 to 3 None, 4 to 5 Low, 6 to 7 BelowNormal, 8 to
        /// 9 Normal, 10 to 12 AboveNormal, 13 to 23 High, 24 and above Realtime. Negative values
        /// also give None. For example 8 gives Normal and 13 gives High.
        /// </summary>
        public static Enums.GetProcessPriority GetProcessPriority(int value)
        {
            if (value >= 0 && value <= 3)
                return Enums.GetProcessPriority.None;
            if (value >= 4 && value <= 5)
                return Enums.GetProcessPriority.Low;
            if (value >= 6 && value <= 7)
                return Enums.GetProcessPriority.BelowNormal;
            if (value >= 8 && value <= 9)
                return Enums.GetProcessPriority.Normal;
            if (value >= 10 && value <= 12)
                return Enums.GetProcessPriority.AboveNormal;
            if (value >= 13 && value <= 23)
                return Enums.GetProcessPriority.High;

            return value >= 24 ? Enums.GetProcessPriority.Realtime : Enums.GetProcessPriority.None;
        }

        /// <summary>
        /// Returns "" unless description is "(none)" or ""; in that case returns the part of name
        /// before the first ".exe", or the whole name when ".exe" does not occur. The split is
        /// ordinal and case-sensitive, so "APP.EXE" comes back unchanged.
        /// </summary>
        private static string GetProcessNameFromFile(string name, string description)
        {
            // Both entries count as no description; a null description matches neither and so
            // yields "".
            var invalidDesc = new[] { "(none)", "" };

            if (!invalidDesc.Contains(description))
                return "";

            return name.Split(new[] { ".exe" }, StringSplitOptions.None).First();
        }

        private static int[] GetProcessorAffinityArray(int processAffinity)
        {
            // One entry per logical processor, least significant bit first. For example, 5 on a
            // four-processor machine gives [1,0,1,0].
            var bits = new BitArray(new[] { processAffinity });
            // A BitArray built from one int holds 32 bits, so at most 32 entries come back even
            // when more logical processors exist.
            return bits.Cast<bool>().Take(Globals.LogicalProcessorCount).Select(bit => bit ? 1 : 0).ToArray();
        }

        /// <summary>
        /// Turns an affinity array into display text: "All" when every entry is 1, "None" when
        /// every entry is 0, otherwise the comma-separated indexes of the entries equal to 1, for
        /// example [1,0,1,1] gives "0,2,3". An empty list passes the first test and gives "All".
        /// </summary>
        private static string GetProcessorAffinityFormatted(IReadOnlyList<int> processAffinity)
        {
            var data = "";

            if (processAffinity.All(x => x == 1))
            {
                data = "All";
            }
            else if (processAffinity.All(x => x == 0))
            {
                data = "None";
            }
            else
            {
                for (var i = 0; i < processAffinity.Count; i++)
                {
                    // Only entries equal to 1 are listed; any other value is skipped here and also
                    // keeps the All and None cases from matching.
                    if (processAffinity[i] != 1) continue;

                    if (data.Length > 0)
                        data += ",";

                    data += i;
                }
            }

            return data;
        }

        /// <summary>
        /// Buckets a CPU percentage: exactly 0 None, above 0 and below 2 VeryLow, 2 to below 10
        /// Low, 10 to below 25 Medium, 25 to below 50 High, 50 and above VeryHigh. Negative values
        /// and NaN fail every test and give None. For example 9.99 gives Low and 10 gives Medium.
        /// </summary>
        private static Enums.ProcessorUsage GetProcessorUsage(double cpu)
        {
            if (cpu.Equals(0))
                return Enums.ProcessorUsage.None;
            if (cpu > 0 && cpu < 2)
                return Enums.ProcessorUsage.VeryLow;
            if (cpu >= 2 && cpu < 10)
                return Enums.ProcessorUsage.Low;
            if (cpu >= 10 && cpu < 25)
                return Enums.ProcessorUsage.Medium;
            if (cpu >= 25 && cpu < 50)
                return Enums.ProcessorUsage.High;

            return cpu >= 50 ? Enums.ProcessorUsage.VeryHigh : Enums.ProcessorUsage.None;
        }

        /// <summary>
        /// Refreshes the counters that arrive as running totals (mode times, I/O counts, page
        /// faults, pool quotas) plus the affinity and immersive flag. Each counter is read only
        /// when enabled in procDataConfig, and its text is rebuilt only when the raw value differs
        /// from the one already on the model.
        /// </summary>
        public static void GetProcessDataInfo(IProcessDataInfo procData, IProcessDataConfig procDataConfig, TaskFactory taskFactory, ref IProcessModel process)
        {
            // Skips rows named _Total and models that GetInitialProcessDataInfo has not set up.
            if (procData.Name == "_Total" || process.IDProcess == -1)
                return;

            process.IsImmersiveProcess = procData.IsImmersiveProcess;

            // Affinity is recomputed on every call, unlike the counters below, so the array and
            // its text always match the latest mask.
            process.ProcessAffinityOrdinal = procData.ProcessorAffinity;
            process.ProcessorAffinity = GetProcessorAffinityArray(procData.ProcessorAffinity);
            process.ProcessorAffinityFormatted = GetProcessorAffinityFormatted(process.ProcessorAffinity);

            if (procDataConfig.KernelModeTime)
            {
                // Comparing first avoids rebuilding the text on every refresh; the raw value is
                // stored after the text, so the comparison always uses the previous sample.
                if (process.KernelModeTime != procData.KernelModeTime)
                {
                    // Treats the value as 100-nanosecond units: multiplying by 10^-7 gives seconds
                    // and the cast drops the fraction, so 25,000,000 becomes 2 seconds.
                    process.KernelModeTimeFormatted = DateTimeHelper.ConvertHmsFromSeconds((long)(procData.KernelModeTime * Math.Pow(10, -7)));
                    process.KernelModeTime = procData.KernelModeTime;
                }
            }

            if (procDataConfig.UserModeTime)
            {
                if (process.UserModeTime != procData.UserModeTime)
                {
                    process.UserModeTimeFormatted = DateTimeHelper.ConvertHmsFromSeconds((long)(procData.UserModeTime * Math.Pow(10, -7)));
                    process.UserModeTime = procData.UserModeTime;
                }
            }

            // Total CPU time is shown only when both mode times are enabled, as the sum of the two
            // raw values; for example 30,000,000 plus 20,000,000 gives 5 seconds.
            if (procDataConfig.KernelModeTime && procDataConfig.UserModeTime)
            {
                var cpuTime = procData.UserModeTime + procData.KernelModeTime;
                if (process.CPUTime != cpuTime)
                {
                    process.CPUTimeFormatted = DateTimeHelper.ConvertHmsFromSeconds((long)(cpuTime * Math.Pow(10, -7)));
                    process.CPUTime = cpuTime;
                }
            }

            if (procDataConfig.OtherOperationCount)
            {
                if (process.OtherOperationCount != procData.OtherOperationCount)
                {
                    // "#,##0" adds the current culture's group separators and no decimals, for
                    // example 1234567 becomes "1,234,567" under an English culture.
                    process.OtherOperationCountFormatted = procData.OtherOperationCount.ToString("#,##0");
                    process.OtherOperationCount = procData.OtherOperationCount;
                }
            }

            if (procDataConfig.ReadOperationCount)
            {
                if (process.ReadOperationCount != procData.ReadOperationCount)
                {
                    process.ReadOperationCountFormatted = procData.ReadOperationCount.ToString("#,##0");
                    process.ReadOperationCount = procData.ReadOperationCount;
                }
            }

            if (procDataConfig.OtherTransferCount)
            {
                if (process.OtherTransferCount != procData.OtherTransferCount)
                {
                    process.OtherTransferCountFormatted = procData.OtherTransferCount.ToString("#,##0");
                    process.OtherTransferCount = procData.OtherTransferCount;
                }
            }

            if (procDataConfig.ReadTransferCount)
            {
                if (process.ReadTransferCount != procData.ReadTransferCount)
                {
                    process.ReadTransferCountFormatted = procData.ReadTransferCount.ToString("#,##0");
                    process.ReadTransferCount = procData.ReadTransferCount;
                }
            }

            if (procDataConfig.WriteTransferCount)
            {
                if (process.WriteTransferCount != procData.WriteTransferCount)
                {
                    process.WriteTransferCountFormatted = procData.WriteTransferCount.ToString("#,##0");
                    process.WriteTransferCount = procData.WriteTransferCount;
                }
            }

            if (procDataConfig.WriteOperationCount)
            {
                if (process.WriteOperationCount != procData.WriteOperationCount)
                {
                    process.WriteOperationCountFormatted = procData.WriteOperationCount.ToString("#,##0");
                    process.WriteOperationCount = procData.WriteOperationCount;
                }
            }

            if (procDataConfig.PageFaults)
            {
                if (process.PageFaults != procData.PageFaults)
                {
                    process.PageFaultsFormatted = procData.PageFaults.ToString("#,##0");
                    process.PageFaults = procData.PageFaults;
                }
            }

            if (procDataConfig.QuotaNonPagedPoolUsage)
            {
                if (process.QuotaNonPagedPoolUsage != procData.QuotaNonPagedPoolUsage)
                {
                    process.QuotaNonPagedPoolUsageFormatted = procData.QuotaNonPagedPoolUsage.ToString("#,##0");
                    process.QuotaNonPagedPoolUsage = procData.QuotaNonPagedPoolUsage;
                }
            }

            if (procDataConfig.QuotaPagedPoolUsage)
            {
                if (process.QuotaPagedPoolUsage != procData.QuotaPagedPoolUsage)
                {
                    process.QuotaPagedPoolUsageFormatted = procData.QuotaPagedPoolUsage.ToString("#,##0");
                    process.QuotaPagedPoolUsage = procData.QuotaPagedPoolUsage;
                }
            }

            if (procDataConfig.QuotaPeakNonPagedPoolUsage)
            {
                if (process.QuotaPeakNonPagedPoolUsage != procData.QuotaPeakNonPagedPoolUsage)
                {
                    process.QuotaPeakNonPagedPoolUsageFormatted = procData.QuotaPeakNonPagedPoolUsage.ToString("#,##0");
                    process.QuotaPeakNonPagedPoolUsage = procData.QuotaPeakNonPagedPoolUsage;
                }
            }

            if (procDataConfig.QuotaPeakPagedPoolUsage)
            {
                if (process.QuotaPeakPagedPoolUsage != procData.QuotaPeakPagedPoolUsage)
                {
                    process.QuotaPeakPagedPoolUsageFormatted = procData.QuotaPeakPagedPoolUsage.ToString("#,##0");
                    process.QuotaPeakPagedPoolUsage = procData.QuotaPeakPagedPoolUsage;
                }
            }
        }

        /// <summary>
        /// Refreshes a model from one performance sample and adds its CPU percentages to totals
        /// passed by ref, so a caller looping over all processes ends with system-wide sums. Id 0
        /// returns before anything is read or added. processorCount is handed to the percentage
        /// calculations, and TimestampSys100Ns is written last so every percentage compares against
        /// the previous sample.
        /// </summary>
        public static void GetProcessPerformanceInfo(int id, IProcessPerfDataInfo procPerfData, IProcessPerfDataConfig procPerfDataConfig, int processorCount, ref IProcessModel process, ref double totalCpu, ref double totalPrivCpu, ref double totalUserCpu)
        {
            if (id == 0 || process.IDProcess == -1)
                return;

            if (procPerfDataConfig.ElapsedTime)
                SetElapsedTime(procPerfData, process);

            if (procPerfDataConfig.PriorityBase)
            {
                if (process.PriorityBase != procPerfData.PriorityBase)
                {
                    // ToDescription turns the band from GetProcessPriority into display text.
                    process.PriorityDescription = GetProcessPriority(procPerfData.PriorityBase).ToDescription();
                    process.PriorityBase = procPerfData.PriorityBase;
                }
            }

            if (procPerfDataConfig.HandleCount)
            {
                if (process.HandleCount != procPerfData.HandleCount)
                {
                    process.HandleCountFormatted = procPerfData.HandleCount.ToString("#,##0");
                    process.HandleCount = procPerfData.HandleCount;
                }
            }

            if (procPerfDataConfig.ThreadCount)
            {
                if (process.ThreadCount != procPerfData.ThreadCount)
                {
                    process.ThreadCountFormatted = procPerfData.ThreadCount.ToString("#,##0");
                    process.ThreadCount = procPerfData.ThreadCount;
                }
            }

            // Percentages are set in the order privileged, user, processor; each adds its rounded,
            // non-negative value to its own total.
            if (id != 0)
            {
                if (procPerfDataConfig.PercentPrivilegedTime)
                {
                    SetPercentPrivilegedTime(procPerfData.PercentPrivilegedTime, procPerfData.TimestampSys100Ns, process, processorCount);
                    totalPrivCpu += process.PercentPrivilegedTime;
                }

                if (procPerfDataConfig.PercentUserTime)
                {
                    SetPercentUserTime(procPerfData.PercentUserTime, procPerfData.TimestampSys100Ns, process, processorCount);
                    totalUserCpu += process.PercentUserTime;
                }

                if (procPerfDataConfig.PercentProcessorTime)
                {
                    SetPercentProcessorTime(procPerfData.PercentProcessorTime, procPerfData.TimestampSys100Ns, process, processorCount);
                    // Only this method sets ProcessorUsageLevel, and it uses the rounded
                    // percentage, so a value that rounds to 0 gives None.
                    process.ProcessorUsageLevel = GetProcessorUsage(process.PercentProcessorTime);
                    totalCpu += process.PercentProcessorTime;
                }
            }

            // Memory values are snapshots, not rates, so they are copied on every call without a
            // change check and negatives are stored as 0.
            if (procPerfDataConfig.PoolNonpagedBytes)
            {
                process.PoolNonpagedBytes = procPerfData.PoolNonpagedBytes;
                if (process.PoolNonpagedBytes < 0)
                    process.PoolNonpagedBytes = 0;

                // The text is built from the value in procPerfData, using the user's memory unit,
                // decimals and MaxBeforeDecimal settings.
                process.PoolNonpagedBytesFormatted = StringHelper.FormatUnitValue(procPerfData.PoolNonpagedBytes, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.PoolPagedBytes)
            {
                process.PoolPagedBytes = procPerfData.PoolPagedBytes;
                if (process.PoolPagedBytes < 0)
                    process.PoolPagedBytes = 0;

                process.PoolPagedBytesFormatted = StringHelper.FormatUnitValue(procPerfData.PoolPagedBytes, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.PrivateBytes)
            {
                process.PrivateBytes = procPerfData.PrivateBytes;
                if (process.PrivateBytes < 0)
                    process.PrivateBytes = 0;

                process.PrivateBytesFormatted = StringHelper.FormatUnitValue( procPerfData.PrivateBytes, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            // Unlike the pool and private byte fields, the working set values here are copied as
            // given, with no lower bound of 0.
            if (procPerfDataConfig.WorkingSet)
            {
                process.WorkingSetFormatted = StringHelper.FormatUnitValue(
                    procPerfData.WorkingSet, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
                process.WorkingSet = procPerfData.WorkingSet;
            }

            if (procPerfDataConfig.WorkingSetPeak)
            {
                process.WorkingSetPeakFormatted = StringHelper.FormatUnitValue(
                    procPerfData.WorkingSetPeak, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
                process.WorkingSetPeak = procPerfData.WorkingSetPeak;
            }

            // Must stay last because the percentage setters above read the model's timestamp as
            // the previous sample's. With this option off the stored timestamp never advances, so
            // each later percentage is measured from the last timestamp that was stored.
            if (procPerfDataConfig.Timestamp_Sys100NS)
                process.TimestampSys100Ns = procPerfData.TimestampSys100Ns;
        }

        /// <summary>
        /// Builds an affinity mask from a per-processor array where index i sets bit i, for example
        /// [1,0,1,1] gives 1 + 4 + 8 = 13, and applies it to pid through ProcessHelper. Any
        /// non-zero entry counts as selected.
        /// </summary>
        public static void SetProcessorAffinity(IReadOnlyList<int> processAffinity, int pid)
        {
            // A long accumulator keeps bits above index 31 that an int would lose.
            var affinityOrdinal = 0L;
            for (var i = 0; i < processAffinity.Count; i++)
            {
                if (processAffinity[i] == 0)
                    continue;

                affinityOrdinal += (long)Math.Pow(2, i);
            }

            ProcessHelper.SetProcessorAffinity(new IntPtr(affinityOrdinal), pid);
        }

        #region WMI

        /// <summary>
        /// WMI counterpart of GetProcessDataInfo, with the same enabled-and-changed checks for mode
        /// times, I/O counts, page faults and pool quotas, but without the affinity and immersive
        /// flag.
        /// </summary>
        public static void GetProcessDataInfoWmi(IProcessDataInfo procData, IProcessDataConfig procDataConfig, TaskFactory taskFactory, ref IProcessModel process)
        {
            if (procData.Name == "_Total" || process.IDProcess == -1)
                return;

            if (procDataConfig.KernelModeTime)
            {
                if (process.KernelModeTime != procData.KernelModeTime)
                {
                    // The seconds are passed without a cast to long, so any fraction, such as 2.5
                    // for 25,000,000, reaches ConvertHmsFromSeconds.
                    process.KernelModeTimeFormatted = DateTimeHelper.ConvertHmsFromSeconds(procData.KernelModeTime * Math.Pow(10, -7));
                    process.KernelModeTime = procData.KernelModeTime;
                }
            }

            if (procDataConfig.UserModeTime)
            {
                if (process.UserModeTime != procData.UserModeTime)
                {
                    process.UserModeTimeFormatted = DateTimeHelper.ConvertHmsFromSeconds(procData.UserModeTime * Math.Pow(10, -7));
                    process.UserModeTime = procData.UserModeTime;
                }
            }

            if (procDataConfig.KernelModeTime && procDataConfig.UserModeTime)
            {
                var cpuTime = procData.UserModeTime + procData.KernelModeTime;
                if (process.CPUTime != cpuTime)
                {
                    process.CPUTimeFormatted = DateTimeHelper.ConvertHmsFromSeconds(cpuTime * Math.Pow(10, -7));
                    process.CPUTime = cpuTime;
                }
            }

            if (procDataConfig.OtherOperationCount)
            {
                if (process.OtherOperationCount != procData.OtherOperationCount)
                {
                    process.OtherOperationCountFormatted = procData.OtherOperationCount.ToString("#,##0");
                    process.OtherOperationCount = procData.OtherOperationCount;
                }
            }

            if (procDataConfig.ReadOperationCount)
            {
                if (process.ReadOperationCount != procData.ReadOperationCount)
                {
                    process.ReadOperationCountFormatted = procData.ReadOperationCount.ToString("#,##0");
                    process.ReadOperationCount = procData.ReadOperationCount;
                }
            }

            if (procDataConfig.OtherTransferCount)
            {
                if (process.OtherTransferCount != procData.OtherTransferCount)
                {
                    process.OtherTransferCountFormatted = procData.OtherTransferCount.ToString("#,##0");
                    process.OtherTransferCount = procData.OtherTransferCount;
                }
            }

            if (procDataConfig.ReadTransferCount)
            {
                if (process.ReadTransferCount != procData.ReadTransferCount)
                {
                    process.ReadTransferCountFormatted = procData.ReadTransferCount.ToString("#,##0");
                    process.ReadTransferCount = procData.ReadTransferCount;
                }
            }

            if (procDataConfig.WriteTransferCount)
            {
                if (process.WriteTransferCount != procData.WriteTransferCount)
                {
                    process.WriteTransferCountFormatted = procData.WriteTransferCount.ToString("#,##0");
                    process.WriteTransferCount = procData.WriteTransferCount;
                }
            }

            if (procDataConfig.WriteOperationCount)
            {
                if (process.WriteOperationCount != procData.WriteOperationCount)
                {
                    process.WriteOperationCountFormatted = procData.WriteOperationCount.ToString("#,##0");
                    process.WriteOperationCount = procData.WriteOperationCount;
                }
            }

            if (procDataConfig.PageFaults)
            {
                if (process.PageFaults != procData.PageFaults)
                {
                    process.PageFaultsFormatted = procData.PageFaults.ToString("#,##0");
                    process.PageFaults = procData.PageFaults;
                }
            }

            if (procDataConfig.QuotaNonPagedPoolUsage)
            {
                if (process.QuotaNonPagedPoolUsage != procData.QuotaNonPagedPoolUsage)
                {
                    process.QuotaNonPagedPoolUsageFormatted = procData.QuotaNonPagedPoolUsage.ToString("#,##0");
                    process.QuotaNonPagedPoolUsage = procData.QuotaNonPagedPoolUsage;
                }
            }

            if (procDataConfig.QuotaPagedPoolUsage)
            {
                if (process.QuotaPagedPoolUsage != procData.QuotaPagedPoolUsage)
                {
                    process.QuotaPagedPoolUsageFormatted = procData.QuotaPagedPoolUsage.ToString("#,##0");
                    process.QuotaPagedPoolUsage = procData.QuotaPagedPoolUsage;
                }
            }

            if (procDataConfig.QuotaPeakNonPagedPoolUsage)
            {
                if (process.QuotaPeakNonPagedPoolUsage != procData.QuotaPeakNonPagedPoolUsage)
                {
                    process.QuotaPeakNonPagedPoolUsageFormatted = procData.QuotaPeakNonPagedPoolUsage.ToString("#,##0");
                    process.QuotaPeakNonPagedPoolUsage = procData.QuotaPeakNonPagedPoolUsage;
                }
            }

            if (procDataConfig.QuotaPeakPagedPoolUsage)
            {
                if (process.QuotaPeakPagedPoolUsage != procData.QuotaPeakPagedPoolUsage)
                {
                    process.QuotaPeakPagedPoolUsageFormatted = procData.QuotaPeakPagedPoolUsage.ToString("#,##0");
                    process.QuotaPeakPagedPoolUsage = procData.QuotaPeakPagedPoolUsage;
                }
            }
        }

        /// <summary>
        /// WMI counterpart of GetProcessPerformanceInfo. It skips the _Total row instead of id 0,
        /// reads the processor count from Globals, and also derives per-second I/O and page-fault
        /// rates and page-file, virtual and working-set memory values.
        /// </summary>
        public static void GetProcessPerformanceInfoWmi(int id, IProcessPerfDataInfo procPerfData, IProcessPerfDataConfig procPerfDataConfig, ref IProcessModel process, ref double totalCpu, ref double totalPrivCpu, ref double totalUserCpu)
        {
            // Unlike the non-WMI method, id 0 passes this guard.
            if (procPerfData.Name == "_Total" || process.IDProcess == -1)
                return;

            if (procPerfDataConfig.ElapsedTime)
                SetElapsedTime(procPerfData, process);

            if (procPerfDataConfig.PriorityBase)
            {
                if (process.PriorityBase != procPerfData.PriorityBase)
                {
                    process.PriorityDescription = GetProcessPriority(procPerfData.PriorityBase).ToDescription();
                    process.PriorityBase = procPerfData.PriorityBase;
                }
            }

            if (procPerfDataConfig.HandleCount)
            {
                if (process.HandleCount != procPerfData.HandleCount)
                {
                    process.HandleCountFormatted = procPerfData.HandleCount.ToString("#,##0");
                    process.HandleCount = procPerfData.HandleCount;
                }
            }

            if (procPerfDataConfig.ThreadCount)
            {
                if (process.ThreadCount != procPerfData.ThreadCount)
                {
                    process.ThreadCountFormatted = procPerfData.ThreadCount.ToString("#,##0");
                    process.ThreadCount = procPerfData.ThreadCount;
                }
            }

            // For id 0 the percentages and the totals are left untouched, but every other field
            // below is still refreshed.
            if (id != 0)
            {
                var processorCount = Globals.LogicalProcessorCount;

                if (procPerfDataConfig.PercentPrivilegedTime)
                {
                    SetPercentPrivilegedTime(procPerfData.PercentPrivilegedTime, procPerfData.TimestampSys100Ns, process, processorCount);
                    totalPrivCpu += process.PercentPrivilegedTime;
                }

                if (procPerfDataConfig.PercentUserTime)
                {
                    SetPercentUserTime(procPerfData.PercentUserTime, procPerfData.TimestampSys100Ns, process, processorCount);
                    totalUserCpu += process.PercentUserTime;
                }

                if (procPerfDataConfig.PercentProcessorTime)
                {
                    SetPercentProcessorTime(procPerfData.PercentProcessorTime, procPerfData.TimestampSys100Ns, process, processorCount);
                    totalCpu += process.PercentProcessorTime;
                }
            }

            if (procPerfDataConfig.IODataBytesPerSec)
            {
                // Derives a per-second rate from the change in the raw counter since the previous
                // raw value and timestamp on the model; the raw value is stored only after this,
                // and the timestamp only at the end of the method.
                process.IODataBytesPerSec = MSPerformanceAlgorithms.CalculatePerfCounter(procPerfData.IODataBytesPerSec, procPerfData.TimestampSys100Ns, process.IODataBytesPerSecRaw, process.TimestampSys100Ns);
                if (process.IODataBytesPerSec < 0)
                    process.IODataBytesPerSec = 0;

                // Stores the sample's raw counter, not the derived rate, because the next call
                // needs it as the previous value.
                process.IODataBytesPerSecRaw = procPerfData.IODataBytesPerSec;
                process.IODataBytesPerSecFormatted = process.IODataBytesPerSec.ToString("#,##0");
            }

            if (procPerfDataConfig.IODataOperationsPerSec)
            {
                process.IODataOperationsPerSec = MSPerformanceAlgorithms.CalculatePerfCounter(procPerfData.IODataOperationsPerSec, procPerfData.TimestampSys100Ns, process.IODataOperationsPerSecRaw, process.TimestampSys100Ns);
                if (process.IODataOperationsPerSec < 0)
                    process.IODataOperationsPerSec = 0;

                process.IODataOperationsPerSecRaw = procPerfData.IODataOperationsPerSec;
                process.IODataOperationsPerSecFormatted = process.IODataOperationsPerSec.ToString("#,##0");
            }

            if (procPerfDataConfig.IOOtherBytesPerSec)
            {
                process.IOOtherBytesPerSec = MSPerformanceAlgorithms.CalculatePerfCounter(procPerfData.IOOtherBytesPerSec, procPerfData.TimestampSys100Ns, process.IOOtherBytesPerSecRaw, process.TimestampSys100Ns);
                if (process.IOOtherBytesPerSec < 0)
                    process.IOOtherBytesPerSec = 0;

                process.IOOtherBytesPerSecRaw = procPerfData.IOOtherBytesPerSec;
                process.IOOtherBytesPerSecFormatted = process.IOOtherBytesPerSec.ToString("#,##0");
            }

            if (procPerfDataConfig.IOOtherOperationsPerSec)
            {
                process.IOOtherOperationsPerSec = MSPerformanceAlgorithms.CalculatePerfCounter(procPerfData.IOOtherOperationsPerSec, procPerfData.TimestampSys100Ns, process.IOOtherOperationsPerSecRaw, process.TimestampSys100Ns);
                if (process.IOOtherOperationsPerSec < 0)
                    process.IOOtherOperationsPerSec = 0;

                process.IOOtherOperationsPerSecRaw = procPerfData.IOOtherOperationsPerSec;
                process.IOOtherOperationsPerSecFormatted = process.IOOtherOperationsPerSec.ToString("#,##0");
            }

            if (procPerfDataConfig.IOReadBytesPerSec)
            {
                process.IOReadBytesPerSec = MSPerformanceAlgorithms.CalculatePerfCounter(procPerfData.IOReadBytesPerSec, procPerfData.TimestampSys100Ns, process.IOReadBytesPerSecRaw, process.TimestampSys100Ns);
                if (process.IOReadBytesPerSec < 0)
                    process.IOReadBytesPerSec = 0;

                process.IOReadBytesPerSecRaw = procPerfData.IOReadBytesPerSec;
                process.IOReadBytesPerSecFormatted = process.IOReadBytesPerSec.ToString("#,##0");
            }

            if (procPerfDataConfig.IOReadOperationsPerSec)
            {
                process.IOReadOperationsPerSec = MSPerformanceAlgorithms.CalculatePerfCounter(procPerfData.IOReadOperationsPerSec, procPerfData.TimestampSys100Ns, process.IOReadOperationsPerSecRaw, process.TimestampSys100Ns);
                if (process.IOReadOperationsPerSec < 0)
                    process.IOReadOperationsPerSec = 0;

                process.IOReadOperationsPerSecRaw = procPerfData.IOReadOperationsPerSec;
                process.IOReadOperationsPerSecFormatted = process.IOReadOperationsPerSec.ToString("#,##0");
            }

            if (procPerfDataConfig.IOWriteBytesPerSec)
            {
                process.IOWriteBytesPerSec = MSPerformanceAlgorithms.CalculatePerfCounter(procPerfData.IOWriteBytesPerSec, procPerfData.TimestampSys100Ns, process.IOWriteBytesPerSecRaw, process.TimestampSys100Ns);
                if (process.IOWriteBytesPerSec < 0)
                    process.IOWriteBytesPerSec = 0;

                process.IOWriteBytesPerSecRaw = procPerfData.IOWriteBytesPerSec;
                process.IOWriteBytesPerSecFormatted = process.IOWriteBytesPerSec.ToString("#,##0");
            }

            if (procPerfDataConfig.IOWriteOperationsPerSec)
            {
                process.IOWriteOperationsPerSec = MSPerformanceAlgorithms.CalculatePerfCounter(procPerfData.IOWriteOperationsPerSec, procPerfData.TimestampSys100Ns, process.IOWriteOperationsPerSecRaw, process.TimestampSys100Ns);
                if (process.IOWriteOperationsPerSec < 0)
                    process.IOWriteOperationsPerSec = 0;

                process.IOWriteOperationsPerSecRaw = procPerfData.IOWriteOperationsPerSec;
                process.IOWriteOperationsPerSecFormatted = process.IOWriteOperationsPerSec.ToString("#,##0");
            }

            // Same rate steps as the I/O counters; here the text is set before the raw value,
            // which is harmless since the rate is already computed.
            if (procPerfDataConfig.PageFaultsPerSec)
            {
                process.PageFaultsPerSec = MSPerformanceAlgorithms.CalculatePerfCounter(procPerfData.PageFaultsPerSec, procPerfData.TimestampSys100Ns, process.PageFaultsPerSecRaw, process.TimestampSys100Ns);
                if (process.PageFaultsPerSec < 0)
                    process.PageFaultsPerSec = 0;

                process.PageFaultsPerSecFormatted = process.PageFaultsPerSec.ToString("#,##0");
                process.PageFaultsPerSecRaw = procPerfData.PageFaultsPerSec;
            }

            // Page-file, pool, private, virtual and working-set values are snapshots, copied each
            // time with negatives stored as 0.
            if (procPerfDataConfig.PageFileBytes)
            {
                process.PageFileBytes = procPerfData.PageFileBytes;
                if (process.PageFileBytes < 0)
                    process.PageFileBytes = 0;

                process.PageFileBytesFormatted = StringHelper.FormatUnitValue(procPerfData.PageFileBytes, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.PageFileBytesPeak)
            {
                process.PageFileBytesPeak = procPerfData.PageFileBytesPeak;
                if (process.PageFileBytesPeak < 0)
                    process.PageFileBytesPeak = 0;

                process.PageFileBytesPeakFormatted = StringHelper.FormatUnitValue(procPerfData.PageFileBytesPeak, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.PoolNonpagedBytes)
            {
                process.PoolNonpagedBytes = procPerfData.PoolNonpagedBytes;

                if (process.PoolNonpagedBytes < 0)
                    process.PoolNonpagedBytes = 0;

                process.PoolNonpagedBytesFormatted = StringHelper.FormatUnitValue(procPerfData.PoolNonpagedBytes, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.PoolPagedBytes)
            {
                process.PoolPagedBytes = procPerfData.PoolPagedBytes;
                if (process.PoolPagedBytes < 0)
                    process.PoolPagedBytes = 0;

                process.PoolPagedBytesFormatted = StringHelper.FormatUnitValue(procPerfData.PoolPagedBytes, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.PrivateBytes)
            {
                process.PrivateBytes = procPerfData.PrivateBytes;
                if (process.PrivateBytes < 0)
                    process.PrivateBytes = 0;

                process.PrivateBytesFormatted = StringHelper.FormatUnitValue(procPerfData.PrivateBytes, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.VirtualBytes)
            {
                process.VirtualBytes = procPerfData.VirtualBytes;
                if (process.VirtualBytes < 0)
                    process.VirtualBytes = 0;

                process.VirtualBytesFormatted = StringHelper.FormatUnitValue(procPerfData.VirtualBytes, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.VirtualBytesPeak)
            {
                process.VirtualBytesPeak = procPerfData.VirtualBytesPeak;
                if (process.VirtualBytesPeak < 0)
                    process.VirtualBytesPeak = 0;

                process.VirtualBytesPeakFormatted = StringHelper.FormatUnitValue(procPerfData.VirtualBytesPeak, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.WorkingSet)
            {
                process.WorkingSet = procPerfData.WorkingSet;
                if (process.WorkingSet < 0)
                    process.WorkingSet = 0;

                process.WorkingSetFormatted = StringHelper.FormatUnitValue(procPerfData.WorkingSet, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.WorkingSetPrivate)
            {
                process.WorkingSetPrivate = procPerfData.WorkingSetPrivate;
                if (process.WorkingSetPrivate < 0)
                    process.WorkingSetPrivate = 0;

                process.WorkingSetPrivateFormatted = StringHelper.FormatUnitValue(procPerfData.WorkingSetPrivate, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.WorkingSetShared)
            {
                // Shared is the part of the working set beyond its private part, for example
                // 10,000 minus 6,000 gives 4,000; it is taken from the sample, so it does not
                // depend on whether WorkingSet or WorkingSetPrivate are enabled.
                var workingSetShared = procPerfData.WorkingSet - procPerfData.WorkingSetPrivate;

                if (workingSetShared < 0)
                    workingSetShared = 0;

                process.WorkingSetShared = workingSetShared;
                process.WorkingSetSharedFormatted = StringHelper.FormatUnitValue(workingSetShared, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            if (procPerfDataConfig.WorkingSetPeak)
            {
                process.WorkingSetPeak = procPerfData.WorkingSetPeak;
                if (process.WorkingSetPeak < 0)
                    process.WorkingSetPeak = 0;

                process.WorkingSetPeakFormatted = StringHelper.FormatUnitValue(procPerfData.WorkingSetPeak, UserSettings.MemUnits, UserSettings.FloatingPoint, UserSettings.MaxBeforeDecimal);
            }

            // As in the non-WMI method, this must be the final step so the rates above compare
            // against the previous sample's timestamp.
            if (procPerfDataConfig.Timestamp_Sys100NS)
                process.TimestampSys100Ns = procPerfData.TimestampSys100Ns;
        }

        /// <summary>
        /// Asks ProcessOperation.GetProcessOwner for the owner of id through the given WMI scope
        /// and returns "(none)" when the result is null or empty.
        /// </summary>
        public static string GetProcessOwnerWmi(int id, ManagementScope ms)
        {
            var owner = ProcessOperation.GetProcessOwner(ms, id);
            return string.IsNullOrEmpty(owner) ? "(none)" : owner;
        }

        #endregion
    }
}
