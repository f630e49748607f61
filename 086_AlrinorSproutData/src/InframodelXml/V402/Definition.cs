namespace Alrinor.Sprout.Data.InframodelXml.V402
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Definition {
        
        private P[] pntsField;
        
        private Faces[] facesField;
        
        private Feature[] featureField;
        
        private surfTypeEnum surfTypeField;
        
        private double area2DSurfField;
        
        private bool area2DSurfFieldSpecified;
        
        private double area3DSurfField;
        
        private bool area3DSurfFieldSpecified;
        
        private double elevMaxField;
        
        private bool elevMaxFieldSpecified;
        
        private double elevMinField;
        
        private bool elevMinFieldSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("P", IsNullable=false)]
        public P[] Pnts {
            get {
                return this.pntsField;
            }
            set {
                this.pntsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Faces", Order=1)]
        public Faces[] Faces {
            get {
                return this.facesField;
            }
            set {
                this.facesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public surfTypeEnum surfType {
            get {
                return this.surfTypeField;
            }
            set {
                this.surfTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double area2DSurf {
            get {
                return this.area2DSurfField;
            }
            set {
                this.area2DSurfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool area2DSurfSpecified {
            get {
                return this.area2DSurfFieldSpecified;
            }
            set {
                this.area2DSurfFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double area3DSurf {
            get {
                return this.area3DSurfField;
            }
            set {
                this.area3DSurfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool area3DSurfSpecified {
            get {
                return this.area3DSurfFieldSpecified;
            }
            set {
                this.area3DSurfFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elevMax {
            get {
                return this.elevMaxField;
            }
            set {
                this.elevMaxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevMaxSpecified {
            get {
                return this.elevMaxFieldSpecified;
            }
            set {
                this.elevMaxFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elevMin {
            get {
                return this.elevMinField;
            }
            set {
                this.elevMinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevMinSpecified {
            get {
                return this.elevMinFieldSpecified;
            }
            set {
                this.elevMinFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PntsSpecified {
            get {
                return !object.Equals(this.pntsField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacesSpecified {
            get {
                return !object.Equals(this.facesField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool surfTypeSpecified {
            get {
                return !object.Equals(this.surfTypeField, null);
            }
        }
    }
}
