/*
 * Lists three datum kinds for XML binding in the HeXML 1.6 namespace. Renaming a member changes
 * the text that is read and written.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// There is no NotSpecified member, so an unassigned field of this type reads as WGS84, the
    /// zero value.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=false)]
    public enum GeodeticDatumKindType
    {
        /// <remarks/>
        WGS84,
        /// <remarks/>
        Local,
        /// <remarks/>
        Global,
    }
}
