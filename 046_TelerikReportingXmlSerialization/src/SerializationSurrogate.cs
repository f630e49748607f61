/*
 * Adapts the untyped ISerializationSurrogate calls to typed overrides by casting the incoming
 * object. A value of the wrong type makes that cast throw.
 */
namespace Telerik.Reporting.XmlSerialization
{
	using Telerik.Reporting.Xml;

	internal abstract class SerializationSurrogate<TObject, TSurrogate> : ISerializationSurrogate
	{
		protected abstract TSurrogate GetObjectToSerialize(TObject o);

		protected abstract TObject GetDeserializedObject(TSurrogate surrogate);

		object ISerializationSurrogate.GetObjectToSerialize(object o)
		{
			return this.GetObjectToSerialize((TObject)o);
		}

		object ISerializationSurrogate.GetDeserializedObject(object o)
		{
			return this.GetDeserializedObject((TSurrogate)o);
		}
	}
}
