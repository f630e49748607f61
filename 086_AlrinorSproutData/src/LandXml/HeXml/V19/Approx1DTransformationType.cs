using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Approx1DTransformationType
    {

        private double parAField;

        private double parBField;

        private double parCField;

        private double x0Field;

        private double y0Field;

        private HeightKindType heightKindField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parA
        {
            get
            {
                return parAField;
            }
            set
            {
                parAField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parB
        {
            get
            {
                return parBField;
            }
            set
            {
                parBField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parC
        {
            get
            {
                return parCField;
            }
            set
            {
                parCField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double X0
        {
            get
            {
                return x0Field;
            }
            set
            {
                x0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Y0
        {
            get
            {
                return y0Field;
            }
            set
            {
                y0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKind
        {
            get
            {
                return heightKindField;
            }
            set
            {
                heightKindField = value;
            }
        }
    }
}
