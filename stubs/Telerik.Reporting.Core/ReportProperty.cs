// Stand-in for the reporting engine's registered property of report objects (Telerik.Reporting.ReportProperty); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting
{
    /// <summary>
    /// A named value with a default that any report object can carry; an inherited one falls
    /// back to the parent's value.
    /// </summary>
    public sealed class ReportProperty
    {
        private ReportProperty(string name, Type type, object defaultValue, ReportPropertyFlags flags)
        {
            this.Name = name;
            this.Type = type;
            this.DefaultValue = defaultValue;
            this.Flags = flags;
        }

        public string Name { get; private set; }

        public Type Type { get; private set; }

        public object DefaultValue { get; private set; }

        public ReportPropertyFlags Flags { get; private set; }

        public bool UseParentValue
        {
            get { return (this.Flags & ReportPropertyFlags.Inherited) != 0; }
        }

        public static ReportProperty Register(string name, Type type, object defaultValue)
        {
            return Register(name, type, defaultValue, ReportPropertyFlags.None);
        }

        public static ReportProperty Register(string name, Type type, object defaultValue, ReportPropertyFlags flags)
        {
            return new ReportProperty(name, type, defaultValue, flags);
        }
    }
}
