// Stand-in for the WMI service: the System.Management types and members the project calls, working over the
// in-memory repository in WmiRepository.cs (test API there) with the WQL of Wql.cs. Mono's own System.Management
// throws NotImplementedException; this assembly takes its place off Windows.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Security;
using System.Text.RegularExpressions;

namespace System.Management
{
    public enum ImpersonationLevel { Impersonate = 3 }

    public enum AuthenticationLevel { Connect = 2 }

    public class ConnectionOptions
    {
        public string Username { get; set; }
        public SecureString SecurePassword { get; set; }
        public ImpersonationLevel Impersonation { get; set; }
        public AuthenticationLevel Authentication { get; set; }
        public bool EnablePrivileges { get; set; }
    }

    /// <summary>A path such as \\machine\root\cimv2; Connect fails for a machine not in WmiRepository.Machines.</summary>
    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
            var m = Regex.Match(path ?? "", @"^(?:\\\\([^\\]+)\\)?(.*)$");
            Machine = m.Groups[1].Success ? m.Groups[1].Value : ".";
            Namespace = m.Groups[2].Value;
            Options = options ?? new ConnectionOptions();
        }

        internal string Machine { get; }
        internal string Namespace { get; }
        public ConnectionOptions Options { get; }

        public void Connect() => WmiRepository.Connect(this);
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public abstract class ManagementQuery
    {
        protected ManagementQuery(string query) { QueryString = query; }
        public string QueryString { get; set; }
    }

    public class ObjectQuery : ManagementQuery { public ObjectQuery(string query) : base(query) { } }

    public class WqlObjectQuery : ObjectQuery { public WqlObjectQuery(string query) : base(query) { } }

    public class EventQuery : ManagementQuery { public EventQuery(string query) : base(query) { } }

    public class WqlEventQuery : EventQuery { public WqlEventQuery(string query) : base(query) { } }

    public class EnumerationOptions
    {
        public bool DirectRead { get; set; }
        public bool EnsureLocatable { get; set; }
        public bool EnumerateDeep { get; set; }
        public bool ReturnImmediately { get; set; }
        public bool Rewindable { get; set; }
    }

    public class ObjectGetOptions { }

    public class InvokeMethodOptions { }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            var name = path ?? "";
            name = name.Substring(name.LastIndexOf(':') + 1);
            ClassName = name.Split('.')[0];
        }

        public string ClassName { get; }
    }

    /// <summary>
    /// A property bag with case-insensitive names. The repository has no schema: a property a whole instance does not
    /// hold reads as null (unset), while a query result throws for a property the SELECT list left out, as WMI does.
    /// </summary>
    public class ManagementBaseObject
    {
        internal ManagementBaseObject(string className, IDictionary<string, object> properties)
        {
            ClassPath = new ManagementPath(className);
            Props = new Dictionary<string, object>(properties ?? new Dictionary<string, object>(), StringComparer.OrdinalIgnoreCase);
        }

        internal Dictionary<string, object> Props { get; }
        internal bool IsProjection { get; set; }
        public ManagementPath ClassPath { get; }

        public object this[string propertyName]
        {
            get => GetPropertyValue(propertyName);
            set => Props[propertyName] = value;
        }

        public object GetPropertyValue(string propertyName) =>
            Props.TryGetValue(propertyName, out var value) || !IsProjection ? value : throw new ManagementException("Not found");
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(string className, IDictionary<string, object> properties) : base(className, properties) { }

        internal string Namespace { get; set; }
        /// <summary>The stored instance a query result was copied from.</summary>
        internal ManagementObject Source { get; set; }

        internal ManagementObject Copy(string[] fields)
        {
            var props = Props;
            if (fields != null)
            {
                props = new Dictionary<string, object>();
                foreach (var f in fields) props[f] = Props.TryGetValue(f, out var v) ? v : null;
            }
            return new ManagementObject(ClassPath.ClassName, props) { Namespace = Namespace, Source = Source ?? this, IsProjection = fields != null };
        }

        /// <summary>Out parameters are written into args after the in parameters; returns ReturnValue.</summary>
        public object InvokeMethod(string methodName, object[] args) => WmiRepository.Invoke(Source ?? this, methodName, args);
    }

    public class ManagementClass : ManagementObject
    {
        private readonly ManagementScope _scope;

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options) : base(path.ClassName, null)
        {
            _scope = scope;
        }

        public ManagementObject CreateInstance() => new ManagementObject(ClassPath.ClassName, null);

        public ManagementBaseObject GetMethodParameters(string methodName) => new ManagementBaseObject("__PARAMETERS", null);

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options) =>
            WmiRepository.Invoke(_scope, ClassPath.ClassName, methodName, inParameters?.Props ?? new Dictionary<string, object>());
    }

    public class ManagementObjectCollection : IEnumerable<ManagementBaseObject>, IDisposable
    {
        private readonly List<ManagementBaseObject> _items;

        internal ManagementObjectCollection(List<ManagementBaseObject> items) { _items = items; }

        public int Count => _items.Count;
        public IEnumerator<ManagementBaseObject> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public class ManagementObjectSearcher : Component
    {
        private readonly ManagementScope _scope;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) : this(scope, query, null) { }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query, EnumerationOptions options)
        {
            _scope = scope;
            Query = query;
        }

        public ObjectQuery Query { get; set; }

        /// <summary>Runs the query against the repository on every call.</summary>
        public ManagementObjectCollection Get() => new ManagementObjectCollection(WmiRepository.Query(_scope, Query?.QueryString));
    }

    public class EventWatcherOptions
    {
        public TimeSpan Timeout { get; set; }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        public EventArrivedEventArgs(ManagementBaseObject newEvent) { NewEvent = newEvent; }
        public ManagementBaseObject NewEvent { get; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    /// <summary>Between Start and Stop, gets an event for each matching repository change, on the changing thread.</summary>
    public class ManagementEventWatcher : Component
    {
        public ManagementEventWatcher(ManagementScope scope, EventQuery query)
        {
            Scope = scope;
            Query = query;
        }

        internal ManagementScope Scope { get; }
        internal WqlEvent Filter { get; set; }
        public EventQuery Query { get; set; }
        public EventWatcherOptions Options { get; } = new EventWatcherOptions();
        public event EventArrivedEventHandler EventArrived;

        public void Start() => WmiRepository.Watch(this, true);
        public void Stop() => WmiRepository.Watch(this, false);
        internal void Raise(ManagementBaseObject newEvent) => EventArrived?.Invoke(this, new EventArrivedEventArgs(newEvent));

        protected override void Dispose(bool disposing)
        {
            Stop();
            base.Dispose(disposing);
        }
    }

    public static class ManagementDateTimeConverter
    {
        /// <summary>DMTF yyyyMMddHHmmss.ffffff±UUU (UUU = minutes from UTC) to local time.</summary>
        public static DateTime ToDateTime(string dmtfDate)
        {
            var m = Regex.Match(dmtfDate ?? "", @"^(\d{14})\.(\d{6})([+-]\d{3})$");
            if (!m.Success) throw new ArgumentOutOfRangeException(nameof(dmtfDate));
            var utc = DateTime.ParseExact(m.Groups[1].Value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            return utc.AddTicks(long.Parse(m.Groups[2].Value) * 10).AddMinutes(-int.Parse(m.Groups[3].Value)).ToLocalTime();
        }
    }
}
