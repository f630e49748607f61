/*
 * Wraps the current available-values wrapper and exposes its DataSourceName under the name
 * DataSourceRef.
 */
using System;
using System.ComponentModel;

namespace Telerik.Reporting.XmlSerialization.V1
{
    class ReportParameterAvailableValuesSerializable : Serializable<Current.ReportParameterAvailableValuesSerializable>
    {
        [DefaultValue("")]
        public string DataSourceRef
        {
            get
            {
                return this.Component.DataSourceName;
            }

            set
            {
                this.Component.DataSourceName = value;
            }
        }

        public ReportParameterAvailableValuesSerializable(Current.ReportParameterAvailableValuesSerializable availableValues)
            : base(availableValues)
        {
        }

        public ReportParameterAvailableValuesSerializable()
            : this(new Current.ReportParameterAvailableValuesSerializable())
        {
        }

        protected override bool IsSerializableProperty(PropertyDescriptor desc)
        {
            // The inner DataSourceName, matched case-insensitively, is left out, so the reference
            // is written only once, as DataSourceRef.
            switch (desc.Name.ToLowerInvariant())
            {
                case "datasourcename":
                    return false;
            }

            return base.IsSerializableProperty(desc);
        }
    }
}
