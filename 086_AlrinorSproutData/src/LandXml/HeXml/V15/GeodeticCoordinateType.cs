namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class GeodeticCoordinateType {
        
        private System.Nullable<double> latField;

        private System.Nullable<double> lonField;

        private System.Nullable<double> hghtEField;

        private System.Nullable<double> hghthOField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lat {
            get {
                if (this.latField.HasValue) {
                    return this.latField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.latField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latSpecified {
            get {
                return this.latField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.latField = default;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lon {
            get {
                if (this.lonField.HasValue) {
                    return this.lonField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.lonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lonSpecified {
            get {
                return this.lonField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.lonField = default;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghtE {
            get {
                if (this.hghtEField.HasValue) {
                    return this.hghtEField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.hghtEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghtESpecified {
            get {
                return this.hghtEField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.hghtEField = default;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double hghthO {
            get {
                if (this.hghthOField.HasValue) {
                    return this.hghthOField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.hghthOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hghthOSpecified {
            get {
                return this.hghthOField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.hghthOField = default;
                }
            }
        }
    }
}
