namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [Serializable]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class GPSQCInfoLevel1 {
        
        private GPSSolutionTypeEnum gPSSolnTypeField;
        
        private bool gPSSolnTypeFieldSpecified;
        
        private GPSSolutionFrequencyEnum gPSSolnFreqField;
        
        private bool gPSSolnFreqFieldSpecified;
        
        private string nbrSatellitesField;
        
        private double rDOPField;
        
        private bool rDOPFieldSpecified;
        
        [XmlAttribute()]
        public GPSSolutionTypeEnum GPSSolnType {
            get {
                return this.gPSSolnTypeField;
            }
            set {
                this.gPSSolnTypeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool GPSSolnTypeSpecified {
            get {
                return this.gPSSolnTypeFieldSpecified;
            }
            set {
                this.gPSSolnTypeFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public GPSSolutionFrequencyEnum GPSSolnFreq {
            get {
                return this.gPSSolnFreqField;
            }
            set {
                this.gPSSolnFreqField = value;
            }
        }
        
        [XmlIgnore()]
        public bool GPSSolnFreqSpecified {
            get {
                return this.gPSSolnFreqFieldSpecified;
            }
            set {
                this.gPSSolnFreqFieldSpecified = value;
            }
        }
        
        [XmlAttribute(DataType="integer")]
        public string nbrSatellites {
            get {
                return this.nbrSatellitesField;
            }
            set {
                this.nbrSatellitesField = value;
            }
        }
        
        public bool nbrSatellitesSpecified {
            get {
                return (object.Equals(this.nbrSatellitesField, null) != true);
            }
        }
        
        [XmlAttribute()]
        public double RDOP {
            get {
                return this.rDOPField;
            }
            set {
                this.rDOPField = value;
            }
        }
        
        [XmlIgnore()]
        public bool RDOPSpecified {
            get {
                return this.rDOPFieldSpecified;
            }
            set {
                this.rDOPFieldSpecified = value;
            }
        }
    }
}
