namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class GPSQCInfoLevel1 {
        
        private GPSSolutionTypeEnum gPSSolnTypeField;
        
        private bool gPSSolnTypeFieldSpecified;
        
        private GPSSolutionFrequencyEnum gPSSolnFreqField;
        
        private bool gPSSolnFreqFieldSpecified;
        
        private string nbrSatellitesField;
        
        private double rDOPField;
        
        private bool rDOPFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionTypeEnum GPSSolnType {
            get {
                return this.gPSSolnTypeField;
            }
            set {
                this.gPSSolnTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnTypeSpecified {
            get {
                return this.gPSSolnTypeFieldSpecified;
            }
            set {
                this.gPSSolnTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GPSSolutionFrequencyEnum GPSSolnFreq {
            get {
                return this.gPSSolnFreqField;
            }
            set {
                this.gPSSolnFreqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSSolnFreqSpecified {
            get {
                return this.gPSSolnFreqFieldSpecified;
            }
            set {
                this.gPSSolnFreqFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string nbrSatellites {
            get {
                return this.nbrSatellitesField;
            }
            set {
                this.nbrSatellitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RDOP {
            get {
                return this.rDOPField;
            }
            set {
                this.rDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RDOPSpecified {
            get {
                return this.rDOPFieldSpecified;
            }
            set {
                this.rDOPFieldSpecified = value;
            }
        }
        
        public bool nbrSatellitesSpecified {
            get {
                return !object.Equals(this.nbrSatellitesField, null);
            }
        }
    }
}
