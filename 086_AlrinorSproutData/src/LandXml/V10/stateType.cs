/*
 * Lifecycle states for LandXML 1.0 features, written by member name.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public enum stateType
    {
        /// <summary>
        /// As the first member, abandoned is the value of state fields whose Specified flag is
        /// false.
        /// </summary>
        abandoned,
        destroyed,
        existing,
        proposed,
    }
}
