/*
 * Wraps a current-format report parameter. The parameterless constructor supplies a new one, and
 * the available values are exposed through a nested V1 wrapper.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
	using System.ComponentModel;

	internal class ReportParameterSerializable : Serializable<Current.ReportParameterSerializable>
	{
		public ReportParameterSerializable(Current.ReportParameterSerializable reportParameter)
			: base(reportParameter)
		{
		}

		public ReportParameterSerializable() : this(new Current.ReportParameterSerializable()) { }

		private ReportParameterAvailableValuesSerializable availableValues;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReportParameterAvailableValuesSerializable AvailableValues
		{
			get
			{
				// The wrapper is created once and reused, so content serialization reads from and
				// fills the same instance over the component's AvailableValues.
				if (this.availableValues == null)
				{
					this.availableValues = new ReportParameterAvailableValuesSerializable(this.Component.AvailableValues);
				}
				return this.availableValues;
			}
		}
	}
}
