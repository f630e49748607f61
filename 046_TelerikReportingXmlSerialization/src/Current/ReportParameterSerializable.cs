/*
 * Wraps a ReportParameter so that its AvailableValues are written as nested content through
 * ReportParameterAvailableValuesSerializable. That wrapper is created on first access and reused.
 * The component decides, through ShouldSerializeAvailableValues, whether the block appears at all.
 */
using System.ComponentModel;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class ReportParameterSerializable : Serializable<ReportParameter>
    {
        ReportParameterAvailableValuesSerializable availableValues;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ReportParameterAvailableValuesSerializable AvailableValues
        {
            get
            {
                if (this.availableValues == null)
                {
                    // Built over the parameter's own AvailableValues, so values read into the
                    // wrapper land on the parameter.
                    this.availableValues = new ReportParameterAvailableValuesSerializable(this.Component.AvailableValues);
                }
                return this.availableValues;
            }
        }
        
        internal bool ShouldSerializeAvailableValues()
        {
            return this.Component.ShouldSerializeAvailableValues();
        }

        public ReportParameterSerializable(ReportParameter reportParameter)
            : base(reportParameter)
        {
        }

        public ReportParameterSerializable()
            : this(new ReportParameter())
        {
        }
    }
}
