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
    public class TimeIntervalLengthType {

        private string unitField;

        private string radixField;

        private string factorField;

        private decimal valueField;
        
        [XmlAttribute()]
        public string unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        [XmlAttribute(DataType="positiveInteger")]
        public string radix {
            get {
                return this.radixField;
            }
            set {
                this.radixField = value;
            }
        }
        
        [XmlAttribute(DataType="integer")]
        public string factor {
            get {
                return this.factorField;
            }
            set {
                this.factorField = value;
            }
        }
        
        [XmlText()]
        public decimal Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public bool unitSpecified {
            get {
                return !object.Equals(this.unitField, null);
            }
        }
        
        public bool radixSpecified {
            get {
                return !object.Equals(this.radixField, null);
            }
        }
        
        public bool factorSpecified {
            get {
                return !object.Equals(this.factorField, null);
            }
        }
        
        public bool ValueSpecified {
            get {
                return !object.Equals(this.valueField, null);
            }
        }
    }
}
