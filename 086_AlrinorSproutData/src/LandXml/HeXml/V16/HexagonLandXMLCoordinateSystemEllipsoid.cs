using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    [DesignerCategory("code")]
    public class HexagonLandXMLCoordinateSystemEllipsoid
    {
        private string nameField;

        private double semiMajorAxisField;

        private double reciprocFlatteningField;

        [XmlAttribute]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute("semiMajorAxis")]
        public double SemiMajorAxis
        {
            get
            {
                return this.semiMajorAxisField;
            }
            set
            {
                this.semiMajorAxisField = value;
            }
        }

        [XmlAttribute("reciprocFlattening")]
        public double ReciprocFlattening
        {
            get
            {
                return this.reciprocFlatteningField;
            }
            set
            {
                this.reciprocFlatteningField = value;
            }
        }

        private int inverseFlatteningField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int inverseFlattening {
            get {
                return this.inverseFlatteningField;
            }
            set {
                this.inverseFlatteningField = value;
            }
        }
    }
}
