/*
 * Binds the root LandXML element. Every top-level section lands in one Items array in document
 * order: Units, Project, Surfaces, Alignments, vendor extension blocks and the rest. The date,
 * time, version, language and readOnly values sit on the root as attributes. Callers find a
 * section by testing each entry's runtime type. A child element matching none of the mappings is
 * still kept, as a raw XmlElement entry, so it survives a read and a later write.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class LandXML
    {
        /// <summary>
        /// On read, the element name and namespace pick the type: a Surfaces child becomes a
        /// Surfaces instance, for example. On write, the entry's runtime type picks the element
        /// name and namespace, so an entry that is neither a listed type nor an XmlElement fails.
        /// The vendor extension mappings share one element name and differ only by namespace. The
        /// incoming element's namespace therefore decides which version's class is built, and one
        /// in none of those namespaces falls through to XmlElement.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PipeNetworks", typeof(PipeNetworks))]
        [System.Xml.Serialization.XmlElementAttribute("PlanFeatures", typeof(PlanFeatures))]
        [System.Xml.Serialization.XmlElementAttribute("Monuments", typeof(Monuments))]
        [System.Xml.Serialization.XmlElementAttribute("Parcels", typeof(Parcels))]
        [System.Xml.Serialization.XmlElementAttribute("Project", typeof(Project))]
        [System.Xml.Serialization.XmlElementAttribute("Survey", typeof(Survey))]
        [System.Xml.Serialization.XmlElementAttribute("Units", typeof(Units))]
        [System.Xml.Serialization.XmlElementAttribute("Roadways", typeof(Roadways))]
        [System.Xml.Serialization.XmlElementAttribute("Surfaces", typeof(Surfaces))]
        [System.Xml.Serialization.XmlElementAttribute("Alignments", typeof(Alignments))]
        [System.Xml.Serialization.XmlElementAttribute("Application", typeof(Application))]
        [System.Xml.Serialization.XmlElementAttribute("GradeModel", typeof(GradeModel))]
        [System.Xml.Serialization.XmlElementAttribute("FeatureDictionary", typeof(FeatureDictionary))]
        [System.Xml.Serialization.XmlElementAttribute("Amendment", typeof(Amendment))]
        [System.Xml.Serialization.XmlElementAttribute("CoordinateSystem", typeof(CoordinateSystem))]
        [XmlAnyElement()]
        [System.Xml.Serialization.XmlElementAttribute("CgPoints", typeof(CgPoints))]
        // the vendor (HeXML 1.5-1.9) element the HeXML exports add after the LandXML items
        [System.Xml.Serialization.XmlElementAttribute("HexagonLandXML", typeof(Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXML), Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
        [System.Xml.Serialization.XmlElementAttribute("HexagonLandXML", typeof(Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXML), Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
        [System.Xml.Serialization.XmlElementAttribute("HexagonLandXML", typeof(Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXML), Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
        [System.Xml.Serialization.XmlElementAttribute("HexagonLandXML", typeof(Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXML), Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
        [System.Xml.Serialization.XmlElementAttribute("HexagonLandXML", typeof(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML), Namespace = "http://xml.vendor.example/schema/HeXML-1.9")]
        public object[] Items { get; set; }

        /// <summary>
        /// DataType date writes only the calendar date. With no Specified flag it is always
        /// written, so a never-set value writes DateTime's minimum date.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date { get; set; }

        /// <summary>
        /// DataType time writes only the time of day, and this DateTime's date part plays no part
        /// in the output. Joining it with date into one moment is left to the caller.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="time")]
        public System.DateTime time { get; set; }

        /// <summary>
        /// Held as text; nothing here checks it against the 1.2 namespace the types are bound to.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string language { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool readOnly { get; set; }

        /// <summary>
        /// Controls whether readOnly is written: only when this is true. It is set on read when the
        /// attribute appears.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool readOnlySpecified { get; set; }
    }
}
