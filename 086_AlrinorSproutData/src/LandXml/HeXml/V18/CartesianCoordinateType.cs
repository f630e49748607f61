/*
 * Stores a point as two sets of Cartesian values, x/y/z and cartesianN/E/H, all written as XML
 * attributes in the HeXML 1.8 namespace.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CartesianCoordinateType
    {
        /// <summary>
        /// None of the six doubles has a Specified flag, so each is written every time and an
        /// absent attribute reads as 0. A true 0 and a missing value therefore look the same.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cartesianN { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cartesianE { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cartesianH { get; set; }
    }
}
