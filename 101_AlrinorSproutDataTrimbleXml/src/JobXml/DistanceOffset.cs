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
    public class DistanceOffset {
        
        private circleType rawObservationField;
        
        private offsetDirectionType directionField;

        private bool directionFieldSpecified;

        private double distanceField;

        private bool distanceFieldSpecified;

        private double leftRightOffsetField;
        
        private double inOutOffsetField;
        
        private double downUpOffsetField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType RawObservation {
            get {
                return this.rawObservationField;
            }
            set {
                this.rawObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public offsetDirectionType Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DirectionSpecified {
            get {
                return this.directionFieldSpecified;
            }
            set {
                this.directionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Distance {
            get {
                return this.distanceField;
            }
            set {
                this.distanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistanceSpecified {
            get {
                return this.distanceFieldSpecified;
            }
            set {
                this.distanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double LeftRightOffset {
            get {
                return this.leftRightOffsetField;
            }
            set {
                this.leftRightOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double InOutOffset {
            get {
                return this.inOutOffsetField;
            }
            set {
                this.inOutOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double DownUpOffset {
            get {
                return this.downUpOffsetField;
            }
            set {
                this.downUpOffsetField = value;
            }
        }
        
        public bool RawObservationSpecified {
            get {
                return !object.Equals(this.rawObservationField, null);
                }
        }
        
        public bool LeftRightOffsetSpecified {
            get {
                return !object.Equals(this.leftRightOffsetField, null);
                }
        }
        
        public bool InOutOffsetSpecified {
            get {
                return !object.Equals(this.inOutOffsetField, null);
                }
        }
        
        public bool DownUpOffsetSpecified {
            get {
                return !object.Equals(this.downUpOffsetField, null);
                }
        }
    }
}
