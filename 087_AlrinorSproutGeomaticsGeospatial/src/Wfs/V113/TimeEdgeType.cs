namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class TimeEdgeType : AbstractTimeTopologyPrimitiveType {
        
        private TimeNodePropertyType startField;
        
        private TimeNodePropertyType endField;
        
        private TimePeriodPropertyType extentField;
        
        public TimeEdgeType() {
            this.extentField = new TimePeriodPropertyType();
            this.endField = new TimeNodePropertyType();
            this.startField = new TimeNodePropertyType();
        }
        
        [XmlElementAttribute(Order=0)]
        public TimeNodePropertyType start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public TimeNodePropertyType end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public TimePeriodPropertyType extent {
            get {
                return this.extentField;
            }
            set {
                this.extentField = value;
            }
        }

        public bool startSpecified {
            get {
                return !object.Equals(this.startField, null);
            }
        }
        
        public bool endSpecified {
            get {
                return !object.Equals(this.endField, null);
            }
        }
        
        public bool extentSpecified {
            get {
                return !object.Equals(this.extentField, null);
            }
        }
    }
}
