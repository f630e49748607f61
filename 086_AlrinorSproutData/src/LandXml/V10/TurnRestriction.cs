using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V10 {
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRootAttribute(IsNullable=false, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [DesignerCategoryAttribute("code")]
    public class TurnRestriction {
        
        private Feature[] itemsField;
        
        private double stationField;
        
        private bool stationFieldSpecified;
        
        private int legNumberField;
        
        private bool legNumberFieldSpecified;
        
        private trafficTurnRestriction typeField;
        
        private bool typeFieldSpecified;
        
        /// <remarks/>
        [XmlElementAttribute("Feature")]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute]
        public double station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool stationSpecified {
            get {
                return this.stationFieldSpecified;
            }
            set {
                this.stationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute]
        public int legNumber {
            get {
                return this.legNumberField;
            }
            set {
                this.legNumberField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool legNumberSpecified {
            get {
                return this.legNumberFieldSpecified;
            }
            set {
                this.legNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute]
        public trafficTurnRestriction type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
    }
}
