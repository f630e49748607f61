using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V10 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=false, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [DesignerCategoryAttribute("code")]
    public class Timing {
        
        private Feature[] itemsField;
        
        private double stationField;
        
        private bool stationFieldSpecified;
        
        private int legNumberField;
        
        private bool legNumberFieldSpecified;
        
        private double protectedTurnPercentField;
        
        private bool protectedTurnPercentFieldSpecified;
        
        private double unprotectedTurnPercentField;
        
        private bool unprotectedTurnPercentFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stationSpecified {
            get {
                return this.stationFieldSpecified;
            }
            set {
                this.stationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int legNumber {
            get {
                return this.legNumberField;
            }
            set {
                this.legNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool legNumberSpecified {
            get {
                return this.legNumberFieldSpecified;
            }
            set {
                this.legNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double protectedTurnPercent {
            get {
                return this.protectedTurnPercentField;
            }
            set {
                this.protectedTurnPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protectedTurnPercentSpecified {
            get {
                return this.protectedTurnPercentFieldSpecified;
            }
            set {
                this.protectedTurnPercentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unprotectedTurnPercent {
            get {
                return this.unprotectedTurnPercentField;
            }
            set {
                this.unprotectedTurnPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unprotectedTurnPercentSpecified {
            get {
                return this.unprotectedTurnPercentFieldSpecified;
            }
            set {
                this.unprotectedTurnPercentFieldSpecified = value;
            }
        }
    }
}
