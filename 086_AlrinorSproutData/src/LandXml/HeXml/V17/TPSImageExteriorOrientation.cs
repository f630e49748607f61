using System;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class TPSImageExteriorOrientation
    {

        private double projectionCenterXField;

        private double projectionCenterYField;

        private double projectionCenterZField;

        private double phiField;

        private double thetaField;

        private double kappaField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterX
        {
            get
            {
                return this.projectionCenterXField;
            }
            set
            {
                this.projectionCenterXField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterY
        {
            get
            {
                return this.projectionCenterYField;
            }
            set
            {
                this.projectionCenterYField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterZ
        {
            get
            {
                return this.projectionCenterZField;
            }
            set
            {
                this.projectionCenterZField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Phi
        {
            get
            {
                return this.phiField;
            }
            set
            {
                this.phiField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Theta
        {
            get
            {
                return this.thetaField;
            }
            set
            {
                this.thetaField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Kappa
        {
            get
            {
                return this.kappaField;
            }
            set
            {
                this.kappaField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double X { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Y { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Z { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Omega { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Zoff { get; set; }
    }
}
