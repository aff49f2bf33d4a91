// Stand-in for System.Management (WMI), a Windows service these machines lack (Mono's assembly
// throws NotImplementedException): a small catalogue of Win32_ classes of its own with typed
// properties, listed by the meta_class queries the program sends.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public enum CimType { String, UInt32, UInt64, Boolean, DateTime }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementScope
    {
        public ManagementScope(string path) { }
    }

    public class WqlObjectQuery
    {
        public WqlObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; }
    }

    public class EnumerationOptions
    {
        public bool EnumerateDeep { get; set; }
        public bool ReturnImmediately { get; set; }
    }

    public class PropertyData
    {
        public string Name { get; internal set; }
        public CimType Type { get; internal set; }
    }

    public class ManagementClass
    {
        internal static readonly Dictionary<string, PropertyData[]> Classes = new Dictionary<string, PropertyData[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["Win32_Service"] = Typed("Name", CimType.String, "DisplayName", CimType.String, "State", CimType.String, "StartMode", CimType.String, "ProcessId", CimType.UInt32, "Started", CimType.Boolean, "InstallDate", CimType.DateTime),
            ["Win32_OperatingSystem"] = Typed("Caption", CimType.String, "Version", CimType.String, "FreePhysicalMemory", CimType.UInt64, "LastBootUpTime", CimType.DateTime, "Primary", CimType.Boolean),
            ["Win32_Processor"] = Typed("Name", CimType.String, "NumberOfCores", CimType.UInt32, "MaxClockSpeed", CimType.UInt32),
            ["Win32_LogicalDisk"] = Typed("DeviceID", CimType.String, "FreeSpace", CimType.UInt64, "Size", CimType.UInt64, "Compressed", CimType.Boolean),
            ["Win32_PerfFormattedData_PerfOS_Memory"] = Typed("AvailableMBytes", CimType.UInt64, "PagesPersec", CimType.UInt64),
            ["CIM_DataFile"] = Typed("Name", CimType.String, "FileSize", CimType.UInt64),
        };

        private readonly string name;

        public ManagementClass(string path)
        {
            // An unknown class throws here at once, whereas System.Management binds a class only
            // when it is first used.
            if (!Classes.ContainsKey(path)) throw new ManagementException("Not found");
            name = Classes.Keys.First(k => string.Equals(k, path, StringComparison.OrdinalIgnoreCase));
        }

        public object this[string propertyName]
        {
            get
            {
                if (propertyName == "__CLASS") return name;
                throw new ManagementException("Not found");
            }
        }

        public IEnumerable<PropertyData> Properties
        {
            get { return Classes[name]; }
        }

        private static PropertyData[] Typed(params object[] pairs)
        {
            return Enumerable.Range(0, pairs.Length / 2).Select(i => new PropertyData { Name = (string)pairs[2 * i], Type = (CimType)pairs[2 * i + 1] }).ToArray();
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly IEnumerable<ManagementClass> classes;

        internal ManagementObjectCollection(IEnumerable<ManagementClass> classes)
        {
            this.classes = classes;
        }

        public IEnumerator GetEnumerator()
        {
            return classes.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly WqlObjectQuery query;

        /// <summary>
        /// Scope and options are ignored here, whereas System.Management uses them.
        /// </summary>
        public ManagementObjectSearcher(ManagementScope scope, WqlObjectQuery query, EnumerationOptions options)
        {
            this.query = query;
        }

        /// <summary>
        /// Answers "select * from meta_class where [not] __CLASS like "pattern" [and ...]".
        /// </summary>
        public ManagementObjectCollection Get()
        {
            // Only meta_class queries are answered here, whereas System.Management runs any WQL
            // query.
            Match m = Regex.Match(query.QueryString, @"^select \* from meta_class(?: where (.*))?$", RegexOptions.IgnoreCase);
            if (!m.Success) throw new ManagementException("Invalid query");
            List<Func<string, bool>> conditions = new List<Func<string, bool>>();
            if (m.Groups[1].Success)
                foreach (string condition in Regex.Split(m.Groups[1].Value, @"\s+and\s+", RegexOptions.IgnoreCase))
                {
                    Match like = Regex.Match(condition.Trim(), @"^(not\s+)?__CLASS\s+like\s+""(.*)""$", RegexOptions.IgnoreCase);
                    if (!like.Success) throw new ManagementException("Invalid query");
                    Regex pattern = new Regex("^" + Regex.Escape(like.Groups[2].Value).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase);
                    bool negated = like.Groups[1].Success;
                    conditions.Add(c => pattern.IsMatch(c) != negated);
                }
            return new ManagementObjectCollection(ManagementClass.Classes.Keys.Where(c => conditions.All(test => test(c))).Select(c => new ManagementClass(c)).ToList());
        }
    }
}
