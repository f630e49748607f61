/*
 * Serializes a parameter's available values with its data source shown two ways: the object itself
 * is hidden from serialization, while DataSourceName carries only a name.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
    using System.ComponentModel;
    using Telerik.Reporting;

    internal class ReportParameterAvailableValuesSerializable : Serializable<ReportParameterAvailableValues>
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return base.Component.DataSource; }
            set { base.Component.DataSource = value; }
        }

        [DefaultValue("")]
        public string DataSourceName
        {
            // Empty when the data source does not implement IDataSource; setting a name replaces
            // DataSource with a TempDataSource holding just that name.
            get { return base.Component.DataSource is IDataSource ? ((IDataSource)base.Component.DataSource).Name : ""; }
            set { base.Component.DataSource = new TempDataSource(value); }
        }

        public ReportParameterAvailableValuesSerializable()
            : this(new ReportParameterAvailableValues())
        {
        }

        public ReportParameterAvailableValuesSerializable(ReportParameterAvailableValues availValues)
            : base(availValues)
        {
        }
    }
}
