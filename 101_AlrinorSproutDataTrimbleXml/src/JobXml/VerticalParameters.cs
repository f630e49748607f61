namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class VerticalParameters {
        
        private double originNorthField;
        
        private bool originNorthFieldSpecified;
        
        private double originEastField;
        
        private bool originEastFieldSpecified;
        
        private double slopeNorthPerUnitField;
        
        private bool slopeNorthPerUnitFieldSpecified;
        
        private double slopeEastPerUnitField;
        
        private bool slopeEastPerUnitFieldSpecified;
        
        private double constantAdjustmentField;
        
        private bool constantAdjustmentFieldSpecified;
        
        private double slopeNorthPerUnitStandardErrorField;
        
        private bool slopeNorthPerUnitStandardErrorFieldSpecified;
        
        private double slopeEastPerUnitStandardErrorField;
        
        private bool slopeEastPerUnitStandardErrorFieldSpecified;
        
        private double constantAdjustmentStandardErrorField;
        
        private bool constantAdjustmentStandardErrorFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OriginNorth {
            get {
                return this.originNorthField;
            }
            set {
                this.originNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginNorthSpecified {
            get {
                return this.originNorthFieldSpecified;
            }
            set {
                this.originNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OriginEast {
            get {
                return this.originEastField;
            }
            set {
                this.originEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginEastSpecified {
            get {
                return this.originEastFieldSpecified;
            }
            set {
                this.originEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SlopeNorthPerUnit {
            get {
                return this.slopeNorthPerUnitField;
            }
            set {
                this.slopeNorthPerUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SlopeNorthPerUnitSpecified {
            get {
                return this.slopeNorthPerUnitFieldSpecified;
            }
            set {
                this.slopeNorthPerUnitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SlopeEastPerUnit {
            get {
                return this.slopeEastPerUnitField;
            }
            set {
                this.slopeEastPerUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SlopeEastPerUnitSpecified {
            get {
                return this.slopeEastPerUnitFieldSpecified;
            }
            set {
                this.slopeEastPerUnitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ConstantAdjustment {
            get {
                return this.constantAdjustmentField;
            }
            set {
                this.constantAdjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConstantAdjustmentSpecified {
            get {
                return this.constantAdjustmentFieldSpecified;
            }
            set {
                this.constantAdjustmentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SlopeNorthPerUnitStandardError {
            get {
                return this.slopeNorthPerUnitStandardErrorField;
            }
            set {
                this.slopeNorthPerUnitStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SlopeNorthPerUnitStandardErrorSpecified {
            get {
                return this.slopeNorthPerUnitStandardErrorFieldSpecified;
            }
            set {
                this.slopeNorthPerUnitStandardErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SlopeEastPerUnitStandardError {
            get {
                return this.slopeEastPerUnitStandardErrorField;
            }
            set {
                this.slopeEastPerUnitStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SlopeEastPerUnitStandardErrorSpecified {
            get {
                return this.slopeEastPerUnitStandardErrorFieldSpecified;
            }
            set {
                this.slopeEastPerUnitStandardErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ConstantAdjustmentStandardError {
            get {
                return this.constantAdjustmentStandardErrorField;
            }
            set {
                this.constantAdjustmentStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConstantAdjustmentStandardErrorSpecified {
            get {
                return this.constantAdjustmentStandardErrorFieldSpecified;
            }
            set {
                this.constantAdjustmentStandardErrorFieldSpecified = value;
            }
        }
    }
}
