/*
 * Maps the LandXML 1.2 AdministrativeArea element with no properties, so XmlSerializer skips any
 * attributes or children it carries.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    [System.ComponentModel.DesignerCategory("code")]
    public class AdministrativeArea
    {
    }
}
