using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale
    {

        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        private double phi0Field;

        private double phi1Field;

        private double phi2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE
        {
            get
            {
                return this.falseEField;
            }
            set
            {
                this.falseEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN
        {
            get
            {
                return this.falseNField;
            }
            set
            {
                this.falseNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0
        {
            get
            {
                return this.lambda0Field;
            }
            set
            {
                this.lambda0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0
        {
            get
            {
                return this.phi0Field;
            }
            set
            {
                this.phi0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi1
        {
            get
            {
                return this.phi1Field;
            }
            set
            {
                this.phi1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi2
        {
            get
            {
                return this.phi2Field;
            }
            set
            {
                this.phi2Field = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latOfOrigin { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionMercatorProjection
    {

        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE
        {
            get
            {
                return this.falseEField;
            }
            set
            {
                this.falseEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN
        {
            get
            {
                return this.falseNField;
            }
            set
            {
                this.falseNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0
        {
            get
            {
                return this.lambda0Field;
            }
            set
            {
                this.lambda0Field = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionObliqueMercator
    {

        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        private double phi0Field;

        private double angleField;

        private AngleChoiceType angleChoiceField;

        private double scale0Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE
        {
            get
            {
                return this.falseEField;
            }
            set
            {
                this.falseEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN
        {
            get
            {
                return this.falseNField;
            }
            set
            {
                this.falseNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0
        {
            get
            {
                return this.lambda0Field;
            }
            set
            {
                this.lambda0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0
        {
            get
            {
                return this.phi0Field;
            }
            set
            {
                this.phi0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double angle
        {
            get
            {
                return this.angleField;
            }
            set
            {
                this.angleField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AngleChoiceType angleChoice
        {
            get
            {
                return this.angleChoiceField;
            }
            set
            {
                this.angleChoiceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale0
        {
            get
            {
                return this.scale0Field;
            }
            set
            {
                this.scale0Field = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double gamma0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string k0ConstantOrPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AngleChoiceType Item { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection
    {

        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        private double phi0Field;

        private double scale0Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE
        {
            get
            {
                return this.falseEField;
            }
            set
            {
                this.falseEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN
        {
            get
            {
                return this.falseNField;
            }
            set
            {
                this.falseNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0
        {
            get
            {
                return this.lambda0Field;
            }
            set
            {
                this.lambda0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0
        {
            get
            {
                return this.phi0Field;
            }
            set
            {
                this.phi0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale0
        {
            get
            {
                return this.scale0Field;
            }
            set
            {
                this.scale0Field = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string k0OrScaleFactor { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
    {

        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        private double phi0Field;

        private double angleField;

        private AngleChoiceType angleChoiceField;

        private double scale0Field;

        private bool rectifyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE
        {
            get
            {
                return this.falseEField;
            }
            set
            {
                this.falseEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN
        {
            get
            {
                return this.falseNField;
            }
            set
            {
                this.falseNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0
        {
            get
            {
                return this.lambda0Field;
            }
            set
            {
                this.lambda0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0
        {
            get
            {
                return this.phi0Field;
            }
            set
            {
                this.phi0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double angle
        {
            get
            {
                return this.angleField;
            }
            set
            {
                this.angleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AngleChoiceType angleChoice
        {
            get
            {
                return this.angleChoiceField;
            }
            set
            {
                this.angleChoiceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale0
        {
            get
            {
                return this.scale0Field;
            }
            set
            {
                this.scale0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool rectify
        {
            get
            {
                return this.rectifyField;
            }
            set
            {
                this.rectifyField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phiC { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string k0OrScaleFactor { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string k0OrScaleFactorPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AngleChoiceType angleType { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
    {

        private double falseEField;

        private double falseNField;

        private double lambda0Field;

        private double phi0Field;

        private double zoneWidthField;

        private double scale0Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseE
        {
            get
            {
                return this.falseEField;
            }
            set
            {
                this.falseEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double falseN
        {
            get
            {
                return this.falseNField;
            }
            set
            {
                this.falseNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lambda0
        {
            get
            {
                return this.lambda0Field;
            }
            set
            {
                this.lambda0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phi0
        {
            get
            {
                return this.phi0Field;
            }
            set
            {
                this.phi0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zoneWidth
        {
            get
            {
                return this.zoneWidthField;
            }
            set
            {
                this.zoneWidthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scale0
        {
            get
            {
                return this.scale0Field;
            }
            set
            {
                this.scale0Field = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string angle { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionUTMProjection
    {

        private HemisphereType hemisphereField;

        private string zoneNumberField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HemisphereType hemisphere
        {
            get
            {
                return this.hemisphereField;
            }
            set
            {
                this.hemisphereField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string zoneNumber
        {
            get
            {
                return this.zoneNumberField;
            }
            set
            {
                this.zoneNumberField = value;
            }
        }
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any { get; set; }
    }
}
