using System;

namespace Alrinor.Sprout.Data.InframodelXml.V400
{
	[Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    public class Intersection {

        private object[] itemsField;

        private string roadwayRefField;

        private double roadwayPIField;

        private bool roadwayPIFieldSpecified;

        private string intersectingRoadwayRefField;

        private double intersectRoadwayPIField;

        private bool intersectRoadwayPIFieldSpecified;

        private intersectionConstructionType contructionTypeField;

        private bool contructionTypeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Corner", typeof(Corner), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Curb", typeof(Curb), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Timing", typeof(Timing), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TrafficControl", typeof(TrafficControl), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TurnRestriction", typeof(TurnRestriction), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TurnSpeed", typeof(TurnSpeed), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Volume", typeof(Volume), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string roadwayRef {
            get {
                return this.roadwayRefField;
            }
            set {
                this.roadwayRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double roadwayPI {
            get {
                return this.roadwayPIField;
            }
            set {
                this.roadwayPIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool roadwayPISpecified {
            get {
                return this.roadwayPIFieldSpecified;
            }
            set {
                this.roadwayPIFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string intersectingRoadwayRef {
            get {
                return this.intersectingRoadwayRefField;
            }
            set {
                this.intersectingRoadwayRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double intersectRoadwayPI {
            get {
                return this.intersectRoadwayPIField;
            }
            set {
                this.intersectRoadwayPIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intersectRoadwayPISpecified {
            get {
                return this.intersectRoadwayPIFieldSpecified;
            }
            set {
                this.intersectRoadwayPIFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public intersectionConstructionType contructionType {
            get {
                return this.contructionTypeField;
            }
            set {
                this.contructionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contructionTypeSpecified {
            get {
                return this.contructionTypeFieldSpecified;
            }
            set {
                this.contructionTypeFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !( object.Equals( itemsField, null ) );
            }
        }
        
        public bool roadwayRefSpecified {
            get {
                return !( object.Equals( roadwayRefField, null ) );
            }
        }
        
        public bool intersectingRoadwayRefSpecified {
            get {
                return !( object.Equals( intersectingRoadwayRefField, null ) );
            }
        }
    }
}
