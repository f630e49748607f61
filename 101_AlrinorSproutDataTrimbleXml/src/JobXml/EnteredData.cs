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
    public class EnteredData {
        
        private pointCreationType methodField;
        
        private string pointOneField;
        
        private string pointTwoField;
        
        private string pointThreeField;
        
        private string pointFourField;
        
        private string azimuthOneField;
        
        private string distanceOneField;
        
        private string azimuthTwoField;
        
        private string distanceTwoField;
        
        private string distanceThreeField;
        
        private string distanceFourField;
        
        private string distanceFiveField;
        
        private string distanceSixField;
        
        private string turnedAngleField;
        
        private string verticalOffsetField;
        
        private azimuthType azimuthTypeField;
        
        private distanceType distanceTypeField;
        
        private directionAlongLineType directionAlongLineField;
        
        private string referenceLinearEntityField;
        
        private string distanceAlongField;
        
        private string projectedDistanceField;
        
        private string verticalPlaneIntersectionStationIDField;
        
        private string verticalPlaneIntersectionBackBearingIDField;
        
        private circleType verticalPlaneIntersectionRayField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public pointCreationType Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PointOne {
            get {
                return this.pointOneField;
            }
            set {
                this.pointOneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PointTwo {
            get {
                return this.pointTwoField;
            }
            set {
                this.pointTwoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PointThree {
            get {
                return this.pointThreeField;
            }
            set {
                this.pointThreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PointFour {
            get {
                return this.pointFourField;
            }
            set {
                this.pointFourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AzimuthOne {
            get {
                return this.azimuthOneField;
            }
            set {
                this.azimuthOneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceOne {
            get {
                return this.distanceOneField;
            }
            set {
                this.distanceOneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AzimuthTwo {
            get {
                return this.azimuthTwoField;
            }
            set {
                this.azimuthTwoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceTwo {
            get {
                return this.distanceTwoField;
            }
            set {
                this.distanceTwoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceThree {
            get {
                return this.distanceThreeField;
            }
            set {
                this.distanceThreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceFour {
            get {
                return this.distanceFourField;
            }
            set {
                this.distanceFourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceFive {
            get {
                return this.distanceFiveField;
            }
            set {
                this.distanceFiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceSix {
            get {
                return this.distanceSixField;
            }
            set {
                this.distanceSixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TurnedAngle {
            get {
                return this.turnedAngleField;
            }
            set {
                this.turnedAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalOffset {
            get {
                return this.verticalOffsetField;
            }
            set {
                this.verticalOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public azimuthType AzimuthType {
            get {
                return this.azimuthTypeField;
            }
            set {
                this.azimuthTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public distanceType DistanceType {
            get {
                return this.distanceTypeField;
            }
            set {
                this.distanceTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public directionAlongLineType DirectionAlongLine {
            get {
                return this.directionAlongLineField;
            }
            set {
                this.directionAlongLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferenceLinearEntity {
            get {
                return this.referenceLinearEntityField;
            }
            set {
                this.referenceLinearEntityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceAlong {
            get {
                return this.distanceAlongField;
            }
            set {
                this.distanceAlongField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProjectedDistance {
            get {
                return this.projectedDistanceField;
            }
            set {
                this.projectedDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalPlaneIntersectionStationID {
            get {
                return this.verticalPlaneIntersectionStationIDField;
            }
            set {
                this.verticalPlaneIntersectionStationIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalPlaneIntersectionBackBearingID {
            get {
                return this.verticalPlaneIntersectionBackBearingIDField;
            }
            set {
                this.verticalPlaneIntersectionBackBearingIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType VerticalPlaneIntersectionRay {
            get {
                return this.verticalPlaneIntersectionRayField;
            }
            set {
                this.verticalPlaneIntersectionRayField = value;
            }
        }
        
        public bool MethodSpecified {
            get {
                return !object.Equals(this.methodField, null);
                }
        }
        
        public bool PointOneSpecified {
            get {
                return !object.Equals(this.pointOneField, null);
                }
        }
        
        public bool PointTwoSpecified {
            get {
                return !object.Equals(this.pointTwoField, null);
                }
        }
        
        public bool PointThreeSpecified {
            get {
                return !object.Equals(this.pointThreeField, null);
                }
        }
        
        public bool PointFourSpecified {
            get {
                return !object.Equals(this.pointFourField, null);
                }
        }
        
        public bool AzimuthOneSpecified {
            get {
                return !object.Equals(this.azimuthOneField, null);
                }
        }
        
        public bool DistanceOneSpecified {
            get {
                return !object.Equals(this.distanceOneField, null);
                }
        }
        
        public bool AzimuthTwoSpecified {
            get {
                return !object.Equals(this.azimuthTwoField, null);
                }
        }
        
        public bool DistanceTwoSpecified {
            get {
                return !object.Equals(this.distanceTwoField, null);
                }
        }
        
        public bool DistanceThreeSpecified {
            get {
                return !object.Equals(this.distanceThreeField, null);
                }
        }
        
        public bool DistanceFourSpecified {
            get {
                return !object.Equals(this.distanceFourField, null);
                }
        }
        
        public bool DistanceFiveSpecified {
            get {
                return !object.Equals(this.distanceFiveField, null);
                }
        }
        
        public bool DistanceSixSpecified {
            get {
                return !object.Equals(this.distanceSixField, null);
                }
        }
        
        public bool TurnedAngleSpecified {
            get {
                return !object.Equals(this.turnedAngleField, null);
                }
        }
        
        public bool VerticalOffsetSpecified {
            get {
                return !object.Equals(this.verticalOffsetField, null);
                }
        }
        
        public bool AzimuthTypeSpecified {
            get {
                return !object.Equals(this.azimuthTypeField, null);
                }
        }
        
        public bool DistanceTypeSpecified {
            get {
                return !object.Equals(this.distanceTypeField, null);
                }
        }
        
        public bool DirectionAlongLineSpecified {
            get {
                return !object.Equals(this.directionAlongLineField, null);
                }
            }
        
        public bool ReferenceLinearEntitySpecified {
            get {
                return !object.Equals(this.referenceLinearEntityField, null);
                }
        }
        
        public bool DistanceAlongSpecified {
            get {
                return !object.Equals(this.distanceAlongField, null);
                }
        }
        
        public bool ProjectedDistanceSpecified {
            get {
                return !object.Equals(this.projectedDistanceField, null);
                }
        }
        
        public bool VerticalPlaneIntersectionStationIDSpecified {
            get {
                return !object.Equals(this.verticalPlaneIntersectionStationIDField, null);
                }
        }
        
        public bool VerticalPlaneIntersectionBackBearingIDSpecified {
            get {
                return !object.Equals(this.verticalPlaneIntersectionBackBearingIDField, null);
                }
        }
        
        public bool VerticalPlaneIntersectionRaySpecified {
            get {
                return !object.Equals(this.verticalPlaneIntersectionRayField, null);
                }
            }
    }
    }
