/*
 * Default surrogate pairing: serializing builds the surrogate through its constructor that takes
 * the object, and deserializing returns the object the surrogate wraps.
 */
namespace Telerik.Reporting.XmlSerialization
{
	using System;

	internal class ObjectSurrogate<TObject, TSurrogate> : SerializationSurrogate<TObject, TSurrogate>
		where TSurrogate:Serializable<TObject>
	{
		protected override TSurrogate GetObjectToSerialize(TObject o)
		{
			return (TSurrogate) Activator.CreateInstance(typeof (TSurrogate), o);
		}

		protected override TObject GetDeserializedObject(TSurrogate surrogate)
		{
			return surrogate.Component;
		}
	}
}
