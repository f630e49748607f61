/*
 * Declares a COGO application block derived from ApplicationType; it has no members of its own, so
 * it carries only what ApplicationType defines.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.garrolor.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.garrolor.com/schema/HeXML-1.9", IsNullable = true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOLineArcSegmentationCommon))]
    public class COGOCommon : ApplicationType
    {
    }
}
