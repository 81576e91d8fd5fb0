using System;
using System.Collections.Generic;
using System.Management;
using Prisarex.Models.Hardware.Disk;
using Prisarex.Models.Hardware.Memory;
using Prisarex.Models.Hardware.Processor;
using Prisarex.WMI.Framework;

namespace Prisarex.WMI.Hardware
{
    /// <summary>
    /// General hardware operations that are specifically aimed at WMI and not really core
    /// WMI operations like PropertyOperation
    /// </summary>
    public static class HardwareOperation
    {
        
        /// <summary>
        /// Function to parse Processor info via WMI if processor type
        /// </summary>
        /// <param name="searcher">current searcher</param>
        /// <param name="version">current OS version</param>
        /// <returns>Processor Info Model</returns>
        public static IProcessorInfo GetProcessorInfo(
            ManagementObjectSearcher searcher,
            double version)
        {
            // get processor based on version
            return version >= 6.0
                ? GetProcessorInfoModern(searcher)
                : GetProcessorInfoLegacy(searcher);
        }

        /// <summary>
        /// Retrieves proc info on 6.0+ OS (Windows Vista+)
        /// </summary>
        /// <param name="searcher">WMI Search Object</param>
        /// <returns></returns>
        private static IProcessorInfo GetProcessorInfoModern(ManagementObjectSearcher searcher)
        {

            // One model for all processors; Count is set afterward from the number of result rows.
            var proc = new ProcessorInfo();
            using (var results = searcher.Get())
            {
                // Any failure is swallowed; the caller then gets a partly filled model with
                // whatever was read before the exception.
                try
                {
                    // foreach processor if more than one proc
                    foreach (var item in results)
                    {
                        // The list is rebuilt per processor but every result writes into the same
                        // proc model, so on multi-socket machines the last processor's values win.
                        var queryItems = new List<IWmiQueryItem>()
                        {
                            new WmiQueryItem("Architecture", "AddressWidth"),
                            new WmiQueryItem("L2CacheSize", "L2CacheSize"),
                            new WmiQueryItem("L3CacheSize", "L3CacheSize"),
                            new WmiQueryItem("Manufacturer", "Manufacturer"),
                            new WmiQueryItem("Speed", "MaxClockSpeed"),
                            new WmiQueryItem("Name", "Name"),
                            new WmiQueryItem("LogicalProcessors", "NumberOfLogicalProcessors"),
                            new WmiQueryItem("Cores", "NumberOfCores"),
                            new WmiQueryItem("ProcessorId", "ProcessorId"),
                            new WmiQueryItem("Revision", "Revision"),
                            new WmiQueryItem("SocketDesignation", "SocketDesignation"),
                            new WmiQueryItem("UniqueId", "UniqueId")
                        };
                        
                        foreach (var query in queryItems)
                        {
                            PropertyOperation.ProcessWmiProperty(proc, item.GetPropertyValue(query.WmiPropertyName),
                                query.PropertyName);
                        }
                    }

                    // set proc count equal to # of item entries
                    proc.Count = results.Count;

                    // HT check
                    if (proc.Cores > 0 &
                        proc.LogicalProcessors > 0)
                    {
                        // Integer division, so only an exact logical-to-core ratio of 2 sets the
                        // flag; 16 logical on 8 cores gives 2, but 12 on 8 truncates to 1 and a
                        // ratio of 4 is not flagged.
                        int threadsPerCore = proc.LogicalProcessors / proc.Cores;
                        if (threadsPerCore == 2) proc.IsHyperThreaded = true;
                    }
                }
                catch
                {

                }
            }
            return proc;
        }

        /// <summary>
        /// WMI extraction using legacy results, REF: https://stackoverflow.com/a/11265084
        /// </summary>
        /// <param name="searcher">Run-Time Searcher Object</param>
        /// <returns>Processor Info</returns>
        private static IProcessorInfo GetProcessorInfoLegacy(ManagementObjectSearcher searcher)
        {
            // Legacy systems report one Win32_Processor row per logical processor, so cores and
            // sockets must be inferred by cross-referencing the rows.
            IProcessorInfo proc = new ProcessorInfo();
            
            // sockets are required to do multi-proc/core cross-references
            var sockets = new List<string>();
            var processorIds = new List<string>();
            var uniqueIds = new List<string>();
            using (var results = searcher.Get())
            {
                try
                {
                    // foreach processor
                    foreach (var item in results)
                    {
                        var queryItems = new List<IWmiQueryItem>()
                        {
                            new WmiQueryItem("Manufacturer", "Manufacturer"),
                            new WmiQueryItem("Speed", "MaxClockSpeed"),
                            new WmiQueryItem("Architecture", "AddressWidth"),
                            new WmiQueryItem("SocketDesignation", "SocketDesignation"),
                            new WmiQueryItem("Name", "Name"),
                            new WmiQueryItem("ProcessorId", "ProcessorID"),
                            new WmiQueryItem("UniqueId", "UniqueID")
                        };
                        
                        foreach (var query in queryItems)
                        {
                            PropertyOperation.ProcessWmiProperty(proc, item.GetPropertyValue(query.WmiPropertyName),
                                query.PropertyName);
                        }
                        
                        // Nulls become empty strings so the three lists stay index-aligned and the
                        // comparisons in GetLegacyCoreCount never see null.
                        sockets.Add(proc.SocketDesignation ?? "");
                        processorIds.Add(proc.ProcessorId ?? "");
                        uniqueIds.Add(proc.UniqueId ?? "");
                    }

                    // On this path each result row is one logical processor, so the row count is
                    // the logical total.
                    proc.LogicalProcessors = results.Count;

                    // Passed by ref because the method writes Cores back into the model.
                    GetLegacyCoreCount(sockets, processorIds, uniqueIds, ref proc);

                    // logical processors can only be divided by cores
                    if (proc.Cores > 0 & proc.LogicalProcessors > 0)
                        proc.Count = proc.LogicalProcessors / proc.Cores;

                }
                catch
                {

                }
                // Returned from inside the using block; the result collection is still disposed on
                // exit.
                return proc;
            }
        }

        /// <summary>
        /// Finds core count and updates proc object reference in legacy proc call
        /// </summary>
        /// <param name="socket">current proc and core socket list</param>
        /// <param name="procId">current processor id (00000000000000000 = core)</param>
        /// <param name="uniqueId">unique id for legacy procs</param>
        /// <param name="processor">current processor</param>
        private static void GetLegacyCoreCount(
            IReadOnlyList<string> socket,
            IReadOnlyList<string> procId,
            IReadOnlyList<string> uniqueId,
            ref IProcessorInfo processor)
        {

            // Counts rows judged to be distinct physical processors; becomes the divisor for
            // cores.
            var physicalProcessors = 0;

            for (var i = 0; i < socket.Count; i++)
            {
                // A row counts unless a later row shares its socket, so only the last row of each
                // socket survives this first pass.
                var increment = true;

                for (var j = i + 1; j < socket.Count; j++)
                {
                    if (socket[i] != socket[j]) continue;
                    increment = false;
                    break;
                }

                // A later row with a different non-empty unique id re-enables counting; rows with
                // empty ids never change the result here.
                for (var j = i + 1; j < socket.Count; j++)
                {
                    if (string.IsNullOrEmpty(uniqueId[i]) ||
                        string.IsNullOrEmpty(uniqueId[j]) ||
                        uniqueId[i].Equals(uniqueId[j])) continue;
                    increment = true;
                    break;
                }

                // likely a core, undercounts in dual-cpu (32 threads, 16 cores, etc)
                if (procId[i].Trim().Equals("0000000000000000"))
                    increment = false;

                // If every row was excluded, the count stays 0 and the division below throws; the
                // caller's catch hides it and Cores is left unset.
                if (increment) physicalProcessors++;
            }

            // logical cores/proc = Same as modern
            processor.Cores = processor.LogicalProcessors / physicalProcessors;
        }

        /// <summary>
        /// gets proc values
        /// </summary>
        /// <param name="osVersion">current OS Version</param>
        /// <param name="proc"></param>
        /// <returns></returns>
        public static string GetProcessorCount(double osVersion, IProcessorInfo proc)
        {
            // Count and Cores mean different things on each path: modern sets Count from rows,
            // legacy derives Count as logical/cores.
            var count = proc.Count;
            var cores = proc.Cores;

            var ht = "HyperThreading";

            // check intel
            var intelProc = proc.Manufacturer?.ToLower().Contains("intel") == true;
            // A non-Intel manufacturer string gets the HyperTransport label; a Manufacturer that
            // was not read counts as non-Intel.
            if (!intelProc) ht = "HyperTransport";

            // process string
            var countStr = count + " processor(s)";
            var coreStr = cores + " core(s)";

            if (osVersion >= 6.0)
            {
                // these are logical by definition
                if (proc.IsHyperThreaded)
                {
                    coreStr += " w/ HyperThreading";
                }
            }
            else
            {
                // intel HT technology = 2x core count; Count stays 0 when the cores could not be
                // worked out, and then there is no ratio to check.
                if (count > 0 && cores / count == 2 &
                    intelProc)
                    coreStr +=
                        $" (or {count} core(s) w/ {ht})";
            }

            return countStr + " (" + coreStr + ")";
        }

        /// <summary>
        /// Find Processor Speed
        /// </summary>
        /// <param name="processorSpeed">Base Processor speed -- Caption</param>
        /// <returns>Converted Clock Speed</returns>
        public static string GetProcessorSpeed(int processorSpeed)
        {
            var returnStr = processorSpeed + " MHz";
            // Four or more digits switch to GHz: 2400 becomes "2.40 GHz", 999 stays "999 MHz". A
            // negative three-digit value has length 4 and also switches.
            if (processorSpeed.ToString().Length < 4) return returnStr;
            // Formatting uses the current culture, so the decimal separator can be a comma.
            returnStr = (Convert.ToDouble(processorSpeed) / 1000d).ToString("0.00") + " GHz";
            return returnStr;
        }

        /// <summary>
        /// find memory info
        /// </summary>
        /// <param name="searcherMemArray">WMI Searcher Object Memory Array</param>
        /// <param name="searcherPhyMemArray">WMI Searcher Object Memory Array</param>
        /// <returns></returns>
        public static IMemoryInfo GetMemoryInfo(ManagementObjectSearcher searcherMemArray,
            ManagementObjectSearcher searcherPhyMemArray)
        {
            // memory info object
            var memInfo = new MemoryInfo();
            // Running sum of every slot's Capacity; assigned to TotalMemory only if all slots were
            // read without error.
            long memory = 0;
            try
            {
                // get memory array object (returns obviously a single object)
                // foreach slot returned in system
                using (var memArrays = searcherMemArray.Get())
                foreach (var item in memArrays)
                {
                    // If the array query returns several rows, the last one's values are kept.
                    PropertyOperation.ProcessWmiProperty(memInfo, item.GetPropertyValue("MaxCapacity"),
                        "MaximumMemory");
                    PropertyOperation.ProcessWmiProperty(memInfo, item.GetPropertyValue("MemoryDevices"),
                        "TotalSlots");
                }

                // get physical memory array object (returns for each stick in collection
                // foreach memory item returned
                using (var memSlots = searcherPhyMemArray.Get())
                foreach (var item in memSlots)
                {
                    // memory slot info
                    var memSlot = new MemorySlotInfo();

                    PropertyOperation.ProcessWmiProperty(memSlot, item.GetPropertyValue("BankLabel"), "BankLabel");
                    PropertyOperation.ProcessWmiProperty(memSlot, item.GetPropertyValue("Capacity"), "Capacity");
                    PropertyOperation.ProcessWmiProperty(memSlot, item.GetPropertyValue("ConfiguredClockSpeed"),
                        "ConfiguredClockSpeed");
                    PropertyOperation.ProcessWmiProperty(memSlot, item.GetPropertyValue("ConfiguredVoltage"),
                        "ConfiguredVoltage");
                    PropertyOperation.ProcessWmiProperty(memSlot, item.GetPropertyValue("DeviceLocator"),
                        "DeviceLocator");
                    PropertyOperation.ProcessWmiProperty(memSlot, item.GetPropertyValue("Manufacturer"),
                        "Manufacturer");
                    PropertyOperation.ProcessWmiProperty(memSlot, item.GetPropertyValue("PartNumber"),
                        "PartNumber");
                    PropertyOperation.ProcessWmiProperty(memSlot, item.GetPropertyValue("Speed"), "Speed");
                    PropertyOperation.ProcessWmiProperty(memSlot, item.GetPropertyValue("Tag"), "Tag");
                    // Slots with no Capacity add zero, assuming the model's default for that
                    // property is 0.
                    memory += memSlot.Capacity;
                    memInfo.Slots.Add(memSlot);
                }

                memInfo.TotalMemory = memory;
            }

            catch
            {
            }

            return memInfo;
        }

        /// <summary>
        /// Get Logical To Partition Mapping WMI
        /// </summary>
        /// <param name="searcher"></param>
        /// <returns></returns>
        public static ILogicalDiskToPartitionInfo[] GetLogicalDiskToPartition(ManagementObjectSearcher searcher)
        {
            var ldpList = new List<ILogicalDiskToPartitionInfo>();

            try
            {
                // foreach item
                using (var results = searcher.Get())
                foreach (var item in results)
                {
                    var mapping = new LogicalDiskToPartitionInfo();
                    var antecedentObject = item.GetPropertyValue("Antecedent");
                    if (antecedentObject != null)
                    {
                        var antecedent = antecedentObject.ToString();
                        // Takes the text after the first "DeviceID=" and strips quotes; a
                        // reference without that marker throws on [1] and the catch ends the loop,
                        // so only the rows before it are returned.
                        mapping.DeviceId = antecedent.Split(new[] {"DeviceID="}, StringSplitOptions.None)[1]
                            .Replace("\"", "");
                    }

                    var dependentObject = item.GetPropertyValue("Dependent");
                    if (dependentObject != null)
                    {
                        var dependent = dependentObject.ToString();
                        mapping.Drive = dependent.Split(new[] {"DeviceID="}, StringSplitOptions.None)[1]
                            .Replace("\"", "");
                    }

                    ldpList.Add(mapping);
                }
            }

            catch
            {
                // D'oh!
            }

            // Returns an empty array, never null, when the query fails or yields nothing.
            return ldpList.ToArray();
        }

        /// <summary>
        ///     Gets the speed of the adapter.
        /// </summary>
        public static long GetLinkSpeedInfo(ManagementScope managementScope, string computername, string adapterName)
        {
            long linkSpeed = 0;
            // Link speed lives in root\WMI rather than the default namespace, so a separate scope
            // is built reusing the caller's connection options.
            var ms = new ManagementScope("\\\\" + computername + "\\root\\WMI", managementScope.Options);
            // Backslashes are doubled before quotes are escaped so the added escape characters are
            // not themselves doubled; null becomes an empty name.
            var escapedAdapterName = (adapterName ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            var oq = new WqlObjectQuery(
                "SELECT NdisLinkSpeed FROM MSNdis_LinkSpeed WHERE InstanceName='" + escapedAdapterName +
                "'");
            using (var searcher = new ManagementObjectSearcher(ms, oq))
            {
                try
                {
                    foreach (var item in searcher.Get())
                    {
                        var obj = item.GetPropertyValue("NdisLinkSpeed");
                        if (obj == null)
                            continue;
                        // A failed parse leaves zero. NdisLinkSpeed is in 100 bps units, so
                        // 10000000 gives 1,000,000,000 (1 Gbps).
                        long.TryParse(obj.ToString(), out var ndisLinkSpeed);
                        // When several instances match, the last one's speed is returned.
                        linkSpeed = ndisLinkSpeed * 100;
                    }
                }

                catch
                {
                    // do nothing
                }
            }

            return linkSpeed;
        }
    }
}
