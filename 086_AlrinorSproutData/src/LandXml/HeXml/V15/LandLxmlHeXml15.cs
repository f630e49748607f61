namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    public class UseObservations {

        private bool? bUseHzField;

        private bool? bUseHzDistField;

        private bool? bUseVzField;

        private bool? bUseVzDistField;

        public UseObservations() {
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseHz {
            get {
                if (this.bUseHzField.HasValue) {
                    return this.bUseHzField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.bUseHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseHzSpecified {
            get {
                return this.bUseHzField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.bUseHzField = default(bool?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseHzDist {
            get {
                if (this.bUseHzDistField.HasValue) {
                    return this.bUseHzDistField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.bUseHzDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseHzDistSpecified {
            get {
                return this.bUseHzDistField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.bUseHzDistField = default(bool?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseVz {
            get {
                if (this.bUseVzField.HasValue) {
                    return this.bUseVzField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.bUseVzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseVzSpecified {
            get {
                return this.bUseVzField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.bUseVzField = default(bool?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseVzDist {
            get {
                if (this.bUseVzDistField.HasValue) {
                    return this.bUseVzDistField.Value;
                }
                else {
                    return false;
                }
            }
            set {
                this.bUseVzDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseVzDistSpecified {
            get {
                return this.bUseVzDistField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.bUseVzDistField = default(bool?);
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    public partial class BacksightResultsType {

        private UseObservations useObsField;

        private string idField;

        private UseKind useKindField;

        private double? deltaHzField;

        private string deltaHzDistField;

        private string deltaHgtField;

        public BacksightResultsType() {
            this.useObsField = new UseObservations();
        }

        public UseObservations UseObs {
            get {
                return this.useObsField;
            }
            set {
                this.useObsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseKind useKind {
            get {
                return this.useKindField;
            }
            set {
                this.useKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHz {
            get {
                if (this.deltaHzField.HasValue) {
                    return this.deltaHzField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.deltaHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaHzSpecified {
            get {
                return this.deltaHzField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.deltaHzField = default(double?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string deltaHzDist {
            get {
                return this.deltaHzDistField;
            }
            set {
                this.deltaHzDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string deltaHgt {
            get {
                return this.deltaHgtField;
            }
            set {
                this.deltaHgtField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    public partial class AttributeType {

        private string nameField;

        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    public partial class GridCoordinateType {

        private double? eField;

        private double? nField;

        private double? hghtEField;

        private double? hghthOField;

        public GridCoordinateType() {
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double e {
            get {
                if (this.eField.HasValue) {
                    return this.eField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.eField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eSpecified {
            get {
                return this.eField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.eField = default(double?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double n {
            get {
                if (this.nField.HasValue) {
                    return this.nField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.nField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nSpecified {
            get {
                return this.nField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.nField = default(double?);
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
                    this.hghtEField = default(double?);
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
                    this.hghthOField = default(double?);
                }
            }
        }
    }
}
