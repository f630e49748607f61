/*
 * Holds a point as two triples of plain double attributes, x, y, z and e, n, h, with nothing in
 * this class relating one triple to the other.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CartesianCoordinateType
    {
        /// <summary>
        /// None of the six values has a presence flag, so all six are always written, and a missing
        /// attribute reads back as 0, which cannot be told apart from a real zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double e { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double n { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double h { get; set; }
    }
}
