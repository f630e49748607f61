using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;



namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class DualPrismOffset {
        
        private circleType prismAObservationField;
        
        private circleType prismBObservationField;
        
        private double prismConstantAField;
        
        private double prismConstantBField;
        
        private string distanceABField;
        
        private double distanceBCField;
        
        private double toleranceABField;
        
        private double calculatedDistanceABField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType PrismAObservation {
            get {
                return this.prismAObservationField;
            }
            set {
                this.prismAObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType PrismBObservation {
            get {
                return this.prismBObservationField;
            }
            set {
                this.prismBObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PrismConstantA {
            get {
                return this.prismConstantAField;
            }
            set {
                this.prismConstantAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PrismConstantB {
            get {
                return this.prismConstantBField;
            }
            set {
                this.prismConstantBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceAB {
            get {
                return this.distanceABField;
            }
            set {
                this.distanceABField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double DistanceBC {
            get {
                return this.distanceBCField;
            }
            set {
                this.distanceBCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ToleranceAB {
            get {
                return this.toleranceABField;
            }
            set {
                this.toleranceABField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double CalculatedDistanceAB {
            get {
                return this.calculatedDistanceABField;
            }
            set {
                this.calculatedDistanceABField = value;
            }
        }
        
        public bool PrismAObservationSpecified {
            get {
                return !object.Equals(this.prismAObservationField, null);
                }
        }
        
        public bool PrismBObservationSpecified {
            get {
                return !object.Equals(this.prismBObservationField, null);
                }
        }
        
        public bool PrismConstantASpecified {
            get {
                return !object.Equals(this.prismConstantAField, null);
                }
        }
        
        public bool PrismConstantBSpecified {
            get {
                return !object.Equals(this.prismConstantBField, null);
                }
        }
        
        public bool DistanceABSpecified {
            get {
                return !object.Equals(this.distanceABField, null);
                }
        }
        
        public bool DistanceBCSpecified {
            get {
                return !object.Equals(this.distanceBCField, null);
                }
        }
        
        public bool ToleranceABSpecified {
            get {
                return !object.Equals(this.toleranceABField, null);
                }
        }
        
        public bool CalculatedDistanceABSpecified {
            get {
                return !object.Equals(this.calculatedDistanceABField, null);
                }
        }
    }
}
