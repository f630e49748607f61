namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("DataPoints", Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    public class DataPoints {
        
        private object[] itemsField;

        private string[] textField;

        private string nameField;

        private string descField;

        private string codeField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;

        private string pntRefField;

        private pointGeometryType pointGeometryField;

        private bool pointGeometryFieldSpecified;

        private DTMAttributeType dTMAttributeField;
        
        private bool dTMAttributeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("Feature", typeof(DataPointsFeature), Order=0)]
        [System.Xml.Serialization.XmlElement("PntList3D", typeof(string), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef {
            get {
                return this.pntRefField;
            }
            set {
                this.pntRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public pointGeometryType pointGeometry {
            get {
                return this.pointGeometryField;
            }
            set {
                this.pointGeometryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pointGeometrySpecified {
            get {
                return this.pointGeometryFieldSpecified;
            }
            set {
                this.pointGeometryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DTMAttributeType DTMAttribute {
            get {
                return this.dTMAttributeField;
            }
            set {
                this.dTMAttributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DTMAttributeSpecified {
            get {
                return this.dTMAttributeFieldSpecified;
            }
            set {
                this.dTMAttributeFieldSpecified = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool TextSpecified {
            get {
                return !object.Equals(this.textField, null);
            }
        }

        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }

        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }

        public bool codeSpecified {
            get {
                return !object.Equals(this.codeField, null);
            }
        }

        public bool pntRefSpecified {
            get {
                return !object.Equals(this.pntRefField, null);
            }
        }
    }
}
