// Stand-in for the reporting engine's base of the report elements and their property store (Telerik.Reporting.ReportObject); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    /// <summary>
    /// Holds the values of registered properties. An unset inherited property takes the value of
    /// the parent (when the object reports one through IReportObjectHierarchy), else the default.
    /// </summary>
    public abstract class ReportObject
    {
        private readonly Dictionary<ReportProperty, object> values = new Dictionary<ReportProperty, object>();

        public object this[ReportProperty property]
        {
            get
            {
                object value;
                if (this.values.TryGetValue(property, out value))
                {
                    return value;
                }

                IReportObjectHierarchy hierarchy = this as IReportObjectHierarchy;
                if (property.UseParentValue && hierarchy != null && hierarchy.Parent != null)
                {
                    return hierarchy.Parent[property];
                }

                return property.DefaultValue;
            }
            set
            {
                this.values[property] = value;
            }
        }

        internal IEnumerable<ReportProperty> SetProperties
        {
            get { return this.values.Keys; }
        }

        internal bool ShouldSerializeProperty(ReportProperty property)
        {
            return this.values.ContainsKey(property);
        }
    }
}
