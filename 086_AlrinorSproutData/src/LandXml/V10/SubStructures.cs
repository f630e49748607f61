namespace Alrinor.Sprout.Data.LandXml.V10
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class RectStruct
    {
        private Feature[] featureField;

        private double lengthField;

        private double lengthDirField;

        private bool lengthDirFieldSpecified;

        private double widthField;

        private string descField;

        private string inletCaseField;

        private double lossCoeffField;

        private bool lossCoeffFieldSpecified;

        private string materialField;

        private double thicknessField;

        private bool thicknessFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Feature
        {
            get
            {
                return featureField;
            }
            set
            {
                featureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double length
        {
            get
            {
                return lengthField;
            }
            set
            {
                lengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lengthDir
        {
            get
            {
                return lengthDirField;
            }
            set
            {
                lengthDirField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthDirSpecified
        {
            get
            {
                return lengthDirFieldSpecified;
            }
            set
            {
                lengthDirFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width
        {
            get
            {
                return widthField;
            }
            set
            {
                widthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string inletCase
        {
            get
            {
                return inletCaseField;
            }
            set
            {
                inletCaseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lossCoeff
        {
            get
            {
                return lossCoeffField;
            }
            set
            {
                lossCoeffField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lossCoeffSpecified
        {
            get
            {
                return lossCoeffFieldSpecified;
            }
            set
            {
                lossCoeffFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string material
        {
            get
            {
                return materialField;
            }
            set
            {
                materialField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double thickness
        {
            get
            {
                return thicknessField;
            }
            set
            {
                thicknessField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool thicknessSpecified
        {
            get
            {
                return thicknessFieldSpecified;
            }
            set
            {
                thicknessFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class StructFlow
    {
        private Feature[] featureField;

        private double lossInField;

        private double lossOutField;

        private string descField;

        private double hglInField;

        private bool hglInFieldSpecified;

        private double hglOutField;

        private bool hglOutFieldSpecified;

        private double localDepressionField;

        private bool localDepressionFieldSpecified;

        private double slopeSurfField;

        private bool slopeSurfFieldSpecified;

        private double slopeGutterField;

        private bool slopeGutterFieldSpecified;

        private double widthGutterField;

        private bool widthGutterFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Feature
        {
            get
            {
                return featureField;
            }
            set
            {
                featureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lossIn
        {
            get
            {
                return lossInField;
            }
            set
            {
                lossInField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lossOut
        {
            get
            {
                return lossOutField;
            }
            set
            {
                lossOutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hglIn
        {
            get
            {
                return hglInField;
            }
            set
            {
                hglInField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hglInSpecified
        {
            get
            {
                return hglInFieldSpecified;
            }
            set
            {
                hglInFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hglOut
        {
            get
            {
                return hglOutField;
            }
            set
            {
                hglOutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hglOutSpecified
        {
            get
            {
                return hglOutFieldSpecified;
            }
            set
            {
                hglOutFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double localDepression
        {
            get
            {
                return localDepressionField;
            }
            set
            {
                localDepressionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool localDepressionSpecified
        {
            get
            {
                return localDepressionFieldSpecified;
            }
            set
            {
                localDepressionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeSurf
        {
            get
            {
                return slopeSurfField;
            }
            set
            {
                slopeSurfField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeSurfSpecified
        {
            get
            {
                return slopeSurfFieldSpecified;
            }
            set
            {
                slopeSurfFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeGutter
        {
            get
            {
                return slopeGutterField;
            }
            set
            {
                slopeGutterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeGutterSpecified
        {
            get
            {
                return slopeGutterFieldSpecified;
            }
            set
            {
                slopeGutterFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double widthGutter
        {
            get
            {
                return widthGutterField;
            }
            set
            {
                widthGutterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthGutterSpecified
        {
            get
            {
                return widthGutterFieldSpecified;
            }
            set
            {
                widthGutterFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class Invert
    {
        private string descField;

        private double elevField;

        private inOut flowDirField;

        private string refPipeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc
        {
            get
            {
                return descField;
            }
            set
            {
                descField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elev
        {
            get
            {
                return elevField;
            }
            set
            {
                elevField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public inOut flowDir
        {
            get
            {
                return flowDirField;
            }
            set
            {
                flowDirField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refPipe
        {
            get
            {
                return refPipeField;
            }
            set
            {
                refPipeField = value;
            }
        }
    }
}
