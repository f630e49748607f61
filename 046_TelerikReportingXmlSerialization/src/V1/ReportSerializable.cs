/*
 * Wraps the current report wrapper. It writes the data-source reference as DataSourceRef instead
 * of DataSourceName, and writes the page settings through the V1 PageSettingsSerializable, which
 * adds paper size and margins blocks.
 */
using System;
using Telerik.Reporting.Xml;
using System.ComponentModel;

namespace Telerik.Reporting.XmlSerialization.V1
{
    class ReportSerializable<TReport> : Serializable<Current.ReportSerializable<TReport>> where TReport : Report, new()
    {
		PageSettingsSerializable pageSettings;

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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PageSettingsSerializable PageSettings
		{
			get
			{
				if (this.pageSettings == null)
				{
					this.pageSettings = new PageSettingsSerializable();
				}
				return this.pageSettings;
			}
		}

        public ReportSerializable(Current.ReportSerializable<TReport> reportSerializable)
            : base(reportSerializable)
        {
			// Bound to the inner report's PageSettings, so values read into it land on the report.
			this.pageSettings = new PageSettingsSerializable(reportSerializable.Component.PageSettings);
        }

        public ReportSerializable()
            : this(new Current.ReportSerializable<TReport>())
        {
        }

        protected override bool IsSerializableProperty(PropertyDescriptor desc)
        {
            switch (desc.Name.ToLowerInvariant())
            {
                // Leaves out DataSourceName, matched case-insensitively, so only DataSourceRef
                // carries the reference.
                case "datasourcename":
                    return false;
            }

			return base.IsSerializableProperty(desc);
        }
    }
}
