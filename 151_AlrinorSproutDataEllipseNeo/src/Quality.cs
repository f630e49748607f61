namespace Alrinor.Sprout.Data.EllipseNeo {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Quality {
        
        private double m0Field;
        
        private double q11Field;
        
        private double q12Field;
        
        private double q13Field;
        
        private double q22Field;
        
        private double q23Field;
        
        private double q33Field;
        
        private QualitySd1 sd1Field;
        
        private QualitySd2 sd2Field;
        
        private QualitySd3 sd3Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double M0 {
            get {
                return this.m0Field;
            }
            set {
                this.m0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double Q11 {
            get {
                return this.q11Field;
            }
            set {
                this.q11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double Q12 {
            get {
                return this.q12Field;
            }
            set {
                this.q12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double Q13 {
            get {
                return this.q13Field;
            }
            set {
                this.q13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double Q22 {
            get {
                return this.q22Field;
            }
            set {
                this.q22Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double Q23 {
            get {
                return this.q23Field;
            }
            set {
                this.q23Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double Q33 {
            get {
                return this.q33Field;
            }
            set {
                this.q33Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public QualitySd1 Sd1 {
            get {
                return this.sd1Field;
            }
            set {
                this.sd1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public QualitySd2 Sd2 {
            get {
                return this.sd2Field;
            }
            set {
                this.sd2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public QualitySd3 Sd3 {
            get {
                return this.sd3Field;
            }
            set {
                this.sd3Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QualitySd1 {
        
        private string vsrcField;
        
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vsrc {
            get {
                return this.vsrcField;
            }
            set {
                this.vsrcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QualitySd2 {
        
        private string vsrcField;
        
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vsrc {
            get {
                return this.vsrcField;
            }
            set {
                this.vsrcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QualitySd3 {
        
        private string vsrcField;
        
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string vsrc {
            get {
                return this.vsrcField;
            }
            set {
                this.vsrcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
