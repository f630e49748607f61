/*
 * Writes a chart through a new ChartSerializable wrapper and, on reading, returns the chart that
 * wrapper has been filling.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
	internal class ChartSurrogate : SerializationSurrogate<Chart, ChartSerializable>
	{
		protected override ChartSerializable GetObjectToSerialize(Chart o)
		{
			return new ChartSerializable(o);
		}

		protected override Chart GetDeserializedObject(ChartSerializable surrogate)
		{
			return surrogate.Component;
		}
	}
}
