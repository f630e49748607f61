/*
 * Declares the named XML type PointType3dReq with no members. Unlike the other types here, its
 * root mapping sets IsNullable to true.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = true)]
    public class PointType3dReq
    {
    }
}
