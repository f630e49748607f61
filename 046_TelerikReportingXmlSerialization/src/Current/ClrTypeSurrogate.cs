/*
 * Replaces a Type with a ClrType when writing, and turns the ClrType back into a Type, possibly
 * null, when reading.
 */
using System;
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class ClrTypeSurrogate : ISerializationSurrogate
    {
        public object GetObjectToSerialize(object o)
        {
            return new ClrType((Type)o);
        }

        public object GetDeserializedObject(object o)
        {
            return ((ClrType)o).GetType();
        }
    }
}
