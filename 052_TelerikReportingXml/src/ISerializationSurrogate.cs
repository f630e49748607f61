/*
 * Swaps objects for a serializable form when writing, and back again after reading.
 */
namespace Telerik.Reporting.Xml
{
	internal interface ISerializationSurrogate
    {
        object GetObjectToSerialize(object o);

        object GetDeserializedObject(object o);
    }
}
