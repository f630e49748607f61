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
    public class TrafficControl {
        
        private Feature[] itemsField;
        
        private double stationField;
        
        private bool stationFieldSpecified;
        
        private double signalPeriodField;
        
        private bool signalPeriodFieldSpecified;
        
        private trafficControlPosition controlPositionField;
        
        private bool controlPositionFieldSpecified;
        
        private trafficControlType controlTypeField;
        
        private bool controlTypeFieldSpecified;
        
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
        public double signalPeriod {
            get {
                return this.signalPeriodField;
            }
            set {
                this.signalPeriodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signalPeriodSpecified {
            get {
                return this.signalPeriodFieldSpecified;
            }
            set {
                this.signalPeriodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public trafficControlPosition controlPosition {
            get {
                return this.controlPositionField;
            }
            set {
                this.controlPositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controlPositionSpecified {
            get {
                return this.controlPositionFieldSpecified;
            }
            set {
                this.controlPositionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public trafficControlType controlType {
            get {
                return this.controlTypeField;
            }
            set {
                this.controlTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controlTypeSpecified {
            get {
                return this.controlTypeFieldSpecified;
            }
            set {
                this.controlTypeFieldSpecified = value;
            }
        }
    }
}
