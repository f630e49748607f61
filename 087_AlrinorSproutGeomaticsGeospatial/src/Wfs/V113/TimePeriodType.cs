namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    public class TimePeriodType : AbstractTimeGeometricPrimitiveType {
        
        private object itemField;
        
        private object item1Field;

        private string durationField;

        private TimeIntervalLengthType timeIntervalField;

        public TimePeriodType() {
            this.timeIntervalField = new TimeIntervalLengthType();
        }

        [XmlElement("begin", typeof(TimeInstantPropertyType), Order=0)]
        [XmlElement("beginPosition", typeof(TimePositionType), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [XmlElement("end", typeof(TimeInstantPropertyType), Order=1)]
        [XmlElement("endPosition", typeof(TimePositionType), Order=1)]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
        
        [XmlElement(Order=2, DataType="duration")]
        public string duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        [XmlElement(Order=3)]
        public TimeIntervalLengthType timeInterval {
            get {
                return this.timeIntervalField;
            }
            set {
                this.timeIntervalField = value;
            }
        }
        
        public bool ItemSpecified {
            get {
                return !object.Equals(this.itemField, null);
            }
        }

        public bool Item1Specified {
            get {
                return !object.Equals(this.item1Field, null);
            }
        }

        public bool durationSpecified {
            get {
                return !object.Equals(this.durationField, null);
            }
        }

        public bool timeIntervalSpecified {
            get {
                return !object.Equals(this.timeIntervalField, null) && object.Equals(this.durationField, null);
            }
        }
    }
}
