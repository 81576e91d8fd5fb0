// Stand-in for the WMI service: the in-memory repository that every ManagementScope reads, its test API, and the
// methods the project invokes. Instances are property bags per namespace (root\cimv2, root\default, root\WMI);
// a change raises __InstanceCreation/Modification/DeletionEvent on the started watchers that match it.
//
// Test API (static and shared: a test calls Clear first; the test assembly runs without parallelisation):
//   WmiRepository.Add(ns, className, props)  adds an instance and returns it; props is an anonymous object
//                                            or an IDictionary<string, object>
//   WmiRepository.Change(instance, props)    sets the given properties
//   WmiRepository.Remove(instance)           deletes the instance
//   WmiRepository.Instances(ns, className)   the stored instances of a class
//   WmiRepository.Machines                   machine names a scope can connect to (".", "localhost", this
//                                            machine's name); any other fails as an unreachable host does
//   WmiRepository.Clear()                    drops every instance and watcher and the added machine names
// The repository has no schema: a property an instance lacks reads as null (a SELECT result throws for a property
// it did not select). Store values as WMI returns them: numbers, strings, string[], DMTF datetime strings, references as object
// paths (\\PC\root\cimv2:Win32_Service.Name="x"); ASSOCIATORS OF follows such references.
// Methods: Win32_Service StartService/StopService/PauseService/ResumeService change State (10 when already running,
// 6 when not active, 5 when AcceptStop/AcceptPause is false, 14 when StartMode is Disabled); Win32_Process Create
// adds an instance (9 when the executable is found neither as given nor in CurrentDirectory or PATH), Terminate
// removes it, GetOwner answers its User and Domain values (2 when User is absent), SetPriority sets Priority;
// StdRegProv Get{String,ExpandedString,MultiString,DWORD,Binary}Value, EnumKey and EnumValues read
// Microsoft.Win32.Registry (2 for a missing key, 1 for a missing value, 0x80041005 for another value type).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace System.Management
{
    public static class WmiRepository
    {
        private static readonly object Sync = new object();
        private static readonly List<ManagementObject> Store = new List<ManagementObject>();
        private static readonly List<ManagementEventWatcher> Watchers = new List<ManagementEventWatcher>();
        private static readonly string[] LocalNames = { ".", "localhost", Environment.MachineName };
        private static readonly string[] Namespaces = { @"root\cimv2", @"root\default", @"root\WMI" };
        private static readonly Regex Reference = new Regex(@"(\w+)\.(\w+)=(""(?:[^""\\]|\\.)*""|[^,\s]+)$");
        private static readonly Dictionary<string, RegistryValueKind> RegistryGetters = new Dictionary<string, RegistryValueKind>
        {
            ["GetStringValue"] = RegistryValueKind.String,
            ["GetExpandedStringValue"] = RegistryValueKind.ExpandString,
            ["GetMultiStringValue"] = RegistryValueKind.MultiString,
            ["GetDWORDValue"] = RegistryValueKind.DWord,
            ["GetBinaryValue"] = RegistryValueKind.Binary,
        };
        private static readonly Dictionary<uint, uint> BasePriorities = new Dictionary<uint, uint>
        {
            [0x40] = 4, [0x4000] = 6, [0x20] = 8, [0x8000] = 10, [0x80] = 13, [0x100] = 24,
        };

        public static ISet<string> Machines { get; } = new HashSet<string>(LocalNames, StringComparer.OrdinalIgnoreCase);

        public static ManagementObject Add(string ns, string className, object properties)
        {
            var instance = new ManagementObject(className, ToDictionary(properties)) { Namespace = ns };
            lock (Sync) Store.Add(instance);
            Raise("__InstanceCreationEvent", instance, null);
            return instance;
        }

        public static void Change(ManagementObject instance, object properties)
        {
            instance = instance.Source ?? instance;
            var previous = instance.Copy(null);
            foreach (var p in ToDictionary(properties)) instance.Props[p.Key] = p.Value;
            Raise("__InstanceModificationEvent", instance, previous);
        }

        public static void Remove(ManagementObject instance)
        {
            instance = instance.Source ?? instance;
            lock (Sync)
                if (!Store.Remove(instance)) return;
            Raise("__InstanceDeletionEvent", instance, null);
        }

        public static ManagementObject[] Instances(string ns, string className)
        {
            lock (Sync) return Store.Where(o => Is(o, ns, className)).ToArray();
        }

        public static void Clear()
        {
            lock (Sync)
            {
                Store.Clear();
                Watchers.Clear();
            }
            Machines.Clear();
            Machines.UnionWith(LocalNames);
        }

        internal static string Connect(ManagementScope scope)
        {
            if (!Machines.Contains(scope.Machine))
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            if (!Namespaces.Any(n => Eq(n, scope.Namespace))) throw new ManagementException("Invalid namespace");
            return scope.Namespace;
        }

        internal static List<ManagementBaseObject> Query(ManagementScope scope, string wql)
        {
            var ns = Connect(scope);
            var query = Wql.Parse(wql);
            lock (Sync)
            {
                if (query is WqlAssociators a) return Associators(ns, a);
                if (!(query is WqlSelect s)) throw new ManagementException("Invalid query");
                return Store.Where(o => Is(o, ns, s.ClassName) && s.Where(o)).Select(o => (ManagementBaseObject)o.Copy(s.Fields)).ToList();
            }
        }

        internal static void Watch(ManagementEventWatcher watcher, bool start)
        {
            if (start)
            {
                Connect(watcher.Scope);
                watcher.Filter = Wql.Parse(watcher.Query?.QueryString) as WqlEvent ?? throw new ManagementException("Invalid query");
            }
            lock (Sync)
            {
                Watchers.Remove(watcher);
                if (start) Watchers.Add(watcher);
            }
        }

        /// <summary>An instance method (ManagementObject.InvokeMethod).</summary>
        internal static object Invoke(ManagementObject instance, string method, object[] args)
        {
            lock (Sync)
                if (!Store.Contains(instance)) throw new ManagementException("Not found");
            if (Eq(instance.ClassPath.ClassName, "Win32_Service")) return ServiceMethod(instance, method);
            if (!Eq(instance.ClassPath.ClassName, "Win32_Process")) throw new ManagementException("Method not found");
            switch (method)
            {
                case "Terminate":
                    Remove(instance);
                    return 0u;
                case "GetOwner":
                    if (Get(instance.Props, "User") == null) return 2u;
                    args[0] = Get(instance.Props, "User");
                    args[1] = Get(instance.Props, "Domain");
                    return 0u;
                case "SetPriority":
                    if (!BasePriorities.TryGetValue(Convert.ToUInt32(args[0]), out var priority)) return 21u;
                    Change(instance, new Dictionary<string, object> { ["Priority"] = priority });
                    return 0u;
                default:
                    throw new ManagementException("Method not found");
            }
        }

        /// <summary>A class method (ManagementClass.InvokeMethod): Win32_Process.Create and the StdRegProv readers.</summary>
        internal static ManagementBaseObject Invoke(ManagementScope scope, string className, string method, IDictionary<string, object> inParams)
        {
            var ns = Connect(scope);
            var result = new ManagementBaseObject("__PARAMETERS", null);
            if (Eq(className, "Win32_Process") && method == "Create") result["ReturnValue"] = Create(ns, inParams, result);
            else if (Eq(className, "StdRegProv")) result["ReturnValue"] = ReadRegistry(method, inParams, result);
            else throw new ManagementException("Method not found");
            return result;
        }

        private static uint ServiceMethod(ManagementObject service, string method)
        {
            var state = Get(service.Props, "State") as string;
            string next;
            switch (method)
            {
                case "StartService":
                    if (state == "Running") return 10;
                    if (Eq(Get(service.Props, "StartMode") as string, "Disabled")) return 14;
                    next = "Running";
                    break;
                case "StopService":
                    if (state == "Stopped") return 6;
                    if (false.Equals(Get(service.Props, "AcceptStop"))) return 5;
                    next = "Stopped";
                    break;
                case "PauseService":
                    if (state != "Running") return 6;
                    if (false.Equals(Get(service.Props, "AcceptPause"))) return 5;
                    next = "Paused";
                    break;
                case "ResumeService":
                    if (state != "Paused") return 6;
                    next = "Running";
                    break;
                default:
                    throw new ManagementException("Method not found");
            }
            Change(service, new Dictionary<string, object> { ["State"] = next });
            return 0;
        }

        private static uint Create(string ns, IDictionary<string, object> inParams, ManagementBaseObject result)
        {
            var commandLine = Get(inParams, "CommandLine") as string ?? "";
            var directory = Get(inParams, "CurrentDirectory") as string;
            var m = Regex.Match(commandLine, @"^\s*(?:""([^""]+)""|(\S+))");
            var exe = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
            var path = new[] { directory ?? Environment.CurrentDirectory }
                .Concat((Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
                .Where(d => d.Length > 0)
                .SelectMany(d => new[] { Path.Combine(d, exe), Path.Combine(d, exe + ".exe") })
                .FirstOrDefault(File.Exists);
            if (!m.Success || path == null) return 9;
            uint pid;
            lock (Sync)
                pid = Store.Where(o => Is(o, ns, "Win32_Process")).Select(o => Convert.ToUInt32(Get(o.Props, "ProcessId") ?? 0u)).DefaultIfEmpty(0u).Max() + 4;
            Add(ns, "Win32_Process", new Dictionary<string, object>
            {
                ["ProcessId"] = pid, ["Handle"] = pid.ToString(CultureInfo.InvariantCulture), ["ParentProcessId"] = 0u,
                ["Name"] = Path.GetFileName(path), ["ExecutablePath"] = path, ["CommandLine"] = commandLine,
            });
            result["ProcessId"] = pid;
            return 0;
        }

        private static uint ReadRegistry(string method, IDictionary<string, object> inParams, ManagementBaseObject result)
        {
            RegistryKey hive;
            switch (Convert.ToUInt32(Get(inParams, "hDefKey") ?? 0x80000002u))
            {
                case 0x80000000: hive = Registry.ClassesRoot; break;
                case 0x80000001: hive = Registry.CurrentUser; break;
                case 0x80000003: hive = Registry.Users; break;
                case 0x80000005: hive = Registry.CurrentConfig; break;
                default: hive = Registry.LocalMachine; break;
            }
            var kind = RegistryValueKind.Unknown;
            if (method != "EnumKey" && method != "EnumValues" && !RegistryGetters.TryGetValue(method, out kind))
                throw new ManagementException("Method not found");
            using (var key = hive.OpenSubKey(Get(inParams, "sSubKeyName") as string ?? ""))
            {
                if (key == null) return 2;
                if (method == "EnumKey")
                {
                    result["sNames"] = key.GetSubKeyNames();
                    return 0;
                }
                if (method == "EnumValues")
                {
                    var names = key.GetValueNames();
                    result["sNames"] = names;
                    result["Types"] = names.Select(n => (int)key.GetValueKind(n)).ToArray();
                    return 0;
                }
                var name = Get(inParams, "sValueName") as string;
                var value = key.GetValue(name);
                if (value == null) return 1;
                if (key.GetValueKind(name) != kind) return 0x80041005;
                if (kind == RegistryValueKind.DWord) value = unchecked((uint)(int)value);
                result[kind == RegistryValueKind.DWord || kind == RegistryValueKind.Binary ? "uValue" : "sValue"] = value;
                return 0;
            }
        }

        private static List<ManagementBaseObject> Associators(string ns, WqlAssociators query)
        {
            var source = Store.FirstOrDefault(o => Is(o, ns, query.SourceClass) && Eq(Text(Get(o.Props, query.Key)), query.Value))
                ?? throw new ManagementException("Not found");
            var ends = new List<ManagementObject>();
            foreach (var link in Store.Where(o => Is(o, ns, query.AssocClass)))
                foreach (var role in link.Props.Where(p => query.Role == null || Eq(p.Key, query.Role)))
                    if (Resolve(ns, role.Value) == source)
                        ends.AddRange(link.Props.Where(p => p.Key != role.Key).Select(p => Resolve(ns, p.Value)).Where(o => o != null));
            return ends.Distinct().Select(o => (ManagementBaseObject)o.Copy(null)).ToList();
        }

        /// <summary>The stored instance an object path such as \\PC\root\cimv2:Win32_Service.Name="x" names.</summary>
        private static ManagementObject Resolve(string ns, object path)
        {
            var m = Reference.Match(path as string ?? "");
            if (!m.Success) return null;
            var value = Wql.Unquote(m.Groups[3].Value);
            return Store.FirstOrDefault(o => Is(o, ns, m.Groups[1].Value) && Eq(Text(Get(o.Props, m.Groups[2].Value)), value));
        }

        private static void Raise(string eventClass, ManagementObject target, ManagementObject previous)
        {
            ManagementEventWatcher[] watchers;
            lock (Sync)
                watchers = Watchers.Where(w => Eq(w.Scope.Namespace, target.Namespace) && Eq(w.Filter.TargetClass, target.ClassPath.ClassName)
                    && (Eq(w.Filter.EventClass, "__InstanceOperationEvent") || Eq(w.Filter.EventClass, eventClass))).ToArray();
            foreach (var watcher in watchers)
            {
                var props = new Dictionary<string, object> { ["TargetInstance"] = target.Copy(null) };
                if (previous != null) props["PreviousInstance"] = previous;
                watcher.Raise(new ManagementBaseObject(eventClass, props));
            }
        }

        private static IDictionary<string, object> ToDictionary(object properties) =>
            properties as IDictionary<string, object>
            ?? properties?.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(properties))
            ?? new Dictionary<string, object>();

        private static object Get(IDictionary<string, object> props, string name) => props.TryGetValue(name, out var v) ? v : null;

        private static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);

        private static bool Is(ManagementObject o, string ns, string className) => Eq(o.Namespace, ns) && Eq(o.ClassPath.ClassName, className);

        private static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }
}
