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
    public class CircularObject {
        
        private circularObjectMethodType methodField;
        
        private circleType firstRawObservationField;
        
        private circleType secondRawObservationField;
        
        private circleType thirdRawObservationField;
        
        private double radiusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circularObjectMethodType Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType FirstRawObservation {
            get {
                return this.firstRawObservationField;
            }
            set {
                this.firstRawObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType SecondRawObservation {
            get {
                return this.secondRawObservationField;
            }
            set {
                this.secondRawObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType ThirdRawObservation {
            get {
                return this.thirdRawObservationField;
            }
            set {
                this.thirdRawObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }
        
        public bool MethodSpecified {
            get {
                return !object.Equals(this.methodField, null);
                }

        }
        
        public bool FirstRawObservationSpecified {
            get {
                return !object.Equals(this.firstRawObservationField, null);
                }
             
        }
        
        public bool SecondRawObservationSpecified {
            get {
                return !object.Equals(this.secondRawObservationField, null);
                }

        }
        
        public bool ThirdRawObservationSpecified {
            get {
                return !object.Equals(this.thirdRawObservationField, null);
                }

        }
        
        public bool RadiusSpecified {
            get {
                return !object.Equals(this.radiusField, null);
                }

        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class circleType {
        
        private string horizontalCircleField;
        
        private string verticalCircleField;
        
        private string eDMDistanceField;
        
        private faceType faceField;
        
        private string horizontalCircleStandardErrorField;
        
        private string verticalCircleStandardErrorField;
        
        private string eDMDistanceStandardErrorField;
        
        private measurementModeType eDMMeasurementModeField;

        private bool eDMMeasurementModeFieldSpecified;

        private double rawVerticalCircleField;

        private bool rawVerticalCircleFieldSpecified;

        private string rawEDMDistanceField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalCircle {
            get {
                return this.horizontalCircleField;
            }
            set {
                this.horizontalCircleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalCircle {
            get {
                return this.verticalCircleField;
            }
            set {
                this.verticalCircleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EDMDistance
        {
            get
            {
                return this.eDMDistanceField;
            }
            set
            {
                this.eDMDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public faceType Face {
            get {
                return this.faceField;
            }
            set {
                this.faceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalCircleStandardError {
            get {
                return this.horizontalCircleStandardErrorField;
            }
            set {
                this.horizontalCircleStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalCircleStandardError {
            get {
                return this.verticalCircleStandardErrorField;
            }
            set {
                this.verticalCircleStandardErrorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EDMDistanceStandardError
        {
            get
            {
                return this.eDMDistanceStandardErrorField;
            }
            set
            {
                this.eDMDistanceStandardErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public measurementModeType EDMMeasurementMode {
            get {
                return this.eDMMeasurementModeField;
            }
            set {
                this.eDMMeasurementModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EDMMeasurementModeSpecified {
            get {
                return this.eDMMeasurementModeFieldSpecified;
            }
            set {
                this.eDMMeasurementModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double RawVerticalCircle {
            get {
                return this.rawVerticalCircleField;
            }
            set {
                this.rawVerticalCircleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RawVerticalCircleSpecified {
            get {
                return this.rawVerticalCircleFieldSpecified;
            }
            set {
                this.rawVerticalCircleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RawEDMDistance {
            get {
                return this.rawEDMDistanceField;
            }
            set {
                this.rawEDMDistanceField = value;
            }
        }
        
        public bool HorizontalCircleSpecified {
            get {
                return !object.Equals(this.horizontalCircleField, null);
            }
        }
        
        public bool VerticalCircleSpecified {
            get {
                return !object.Equals(this.verticalCircleField, null);
                }
        }
        
        public bool EDMDistanceSpecified {
            get {
                return !object.Equals(this.eDMDistanceField, null);
                }
        }
        
        public bool FaceSpecified {
            get {
                return !object.Equals(this.faceField, null);
                }
        }
        
        public bool HorizontalCircleStandardErrorSpecified {
            get {
                return !object.Equals(this.horizontalCircleStandardErrorField, null);
                }
        }
        
        public bool VerticalCircleStandardErrorSpecified {
            get {
                return !object.Equals(this.verticalCircleStandardErrorField, null);
                }
        }
        
        public bool EDMDistanceStandardErrorSpecified {
            get {
                return !object.Equals(this.eDMDistanceStandardErrorField, null);
                }
        }
        
        public bool RawEDMDistanceSpecified {
            get {
                return !object.Equals(this.rawEDMDistanceField, null);
                }
        }
    }
}
