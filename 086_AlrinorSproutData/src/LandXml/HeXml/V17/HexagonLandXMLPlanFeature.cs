/*
 * Maps a HeXML 1.7 plan feature: its line code, geometry, image and file references, and styling
 * attributes. XmlSerializer binds all of them, and the class has no behaviour of its own.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    [DesignerCategory("code")]
    public class HexagonLandXMLPlanFeature
    {
        [XmlElement()]
        public HexagonLandXMLPlanFeatureLineCode LineCode { get; set; }

        /// <summary>
        /// Written as an OnboardImages wrapper element whose children are LandXML 1.2 DocFileRef
        /// elements. With IsNullable false, null entries are left out rather than written as nil
        /// elements.
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("DocFileRef", typeof(DocFileRef), Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
        public DocFileRef[] OnboardImages { get; set; }

        [XmlElement()]
        public HexagonLandXMLPlanFeatureCoordGeom CoordGeom { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string lineColor { get; set; }

        /// <summary>
        /// XmlSerializer pairs this flag with lineColor by name. When the flag is false, the
        /// attribute is not written, and reading sets it to true when the attribute is present.
        /// lineStyle and lineWidth follow the same pattern below.
        /// </summary>
        [XmlIgnore]
        public bool lineColorSpecified { get; set; }

        /// <summary>
        /// A missing lineStyle attribute reads as Solid, the enum's zero value.
        /// </summary>
        [DefaultValue(LineStyleType.Solid)]
        [XmlAttribute]
        public LineStyleType lineStyle { get; set; }

        [XmlIgnore]
        public bool lineStyleSpecified { get; set; }

        [XmlAttribute]
        public string lineWidth { get; set; }

        [XmlIgnore]
        public bool lineWidthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FillColor { get; set; }

        /// <summary>
        /// XML names are case-sensitive, so LineColor here and lineColor above are two separate
        /// attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LineColor { get; set; }

        /// <summary>
        /// Unlike OnboardImages, these DocFileRef elements sit directly under the feature with no
        /// wrapper. No Namespace is given, so they and the LandXMLFileLink elements below are in
        /// the HeXML 1.7 namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] DocFileRef { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lineTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("LandXMLFileLink")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef[] LandXMLFileLink { get; set; }
    }
}
