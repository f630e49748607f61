/*
 * Carries one backsight result as XML attributes: an id, two use kinds, three optional deltas and
 * a distance kept as text.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    public class BacksightResultsType
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        /// <summary>
        /// Enum attributes without a Specified flag are always written; if never set they serialize
        /// as Item1d, that is "1d".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseKind useKind { get; set; }

        /// <summary>
        /// deltaHz is written only while deltaHzSpecified is true, and reading sets that flag when
        /// the attribute is present; deltaHzDist and deltaHgt pair with their flags the same way.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHz { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaHzSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHzDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaHzDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHgt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaHgtSpecified { get; set; }

        /// <summary>
        /// Kept as a string, so its text is not parsed as a number and a null value omits the
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string distance { get; set; }

        /// <summary>
        /// Serialized as attribute "use", independent of useKind; both are always emitted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseKind use { get; set; }
    }
}
