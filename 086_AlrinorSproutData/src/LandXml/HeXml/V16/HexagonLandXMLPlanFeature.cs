/*
 * Maps a plan feature element: a line code child, feature, code and name attributes, and
 * DocFileRef references from the LandXML 1.2 namespace. Some references sit inside an
 * OnboardImages wrapper and others sit directly under the feature.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = false)]
    [DesignerCategory("code")]
    public class HexagonLandXMLPlanFeature
    {
        [XmlElement()]
        public HexagonLandXMLPlanFeatureLineCode LineCode { get; set; }

        /// <summary>
        /// The images appear as DocFileRef children of an OnboardImages wrapper element.
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("DocFileRef", typeof(DocFileRef), Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
        public DocFileRef[] OnboardImages { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        /// <summary>
        /// These DocFileRef elements share their name with the OnboardImages items but are direct
        /// children of the feature.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Feature { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Code { get; set; }
    }
}
