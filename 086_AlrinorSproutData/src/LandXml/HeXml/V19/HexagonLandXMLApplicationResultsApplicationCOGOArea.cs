using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
   [System.SerializableAttribute()]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
   [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
   public class HexagonLandXMLApplicationResultsApplicationCOGOArea : COGOCommon {
    
        private string cOGOAreaIDField;
        
        private double cOGOAreaField;
        
        private bool cOGOAreaFieldSpecified;
        
        private double cOGOAreaSubArea1SizeField;
        
        private bool cOGOAreaSubArea1SizeFieldSpecified;
        
        private double cOGOAreaSubArea2SizeField;
        
        private bool cOGOAreaSubArea2SizeFieldSpecified;
        
        private double cOGOAreaDistAlongLineField;
        
        private bool cOGOAreaDistAlongLineFieldSpecified;
        
        private string cOGOAreaDivisionMethodField;
        
        private string cOGOAreaDirectionMethodField;
        
        private string cOGOAreaOffsetLineMethodField;
        
        private string cOGOAreaNoPtsField;
        
        private string cOGOAreaRotationPtIDField;
        
        private double cOGOAreaRotationPtEastField;
        
        private bool cOGOAreaRotationPtEastFieldSpecified;
        
        private double cOGOAreaRotationPtNorthField;
        
        private bool cOGOAreaRotationPtNorthFieldSpecified;
        
        private double cOGOAreaRotationPtEllHtField;
        
        private bool cOGOAreaRotationPtEllHtFieldSpecified;
        
        private double cOGOAreaRotationPtOrthoHtField;
        
        private bool cOGOAreaRotationPtOrthoHtFieldSpecified;

        private double cOGOAreaRotationPtNegativeEastField;
        
        private bool cOGOAreaRotationPtNegativeEastFieldSpecified;
        
        private double cOGOAreaLineLengthField;
        
        private bool cOGOAreaLineLengthFieldSpecified;
        
        private double cOGOAreaLineAzimuthField;
        
        private bool cOGOAreaLineAzimuthFieldSpecified;
        
        private float cOGOAreaRatio1Field;
        
        private bool cOGOAreaRatio1FieldSpecified;
        
        private float cOGOAreaRatio2Field;
        
        private bool cOGOAreaRatio2FieldSpecified;
        
        private string cOGOArea1NumberPointsField;
        
        private string cOGOArea2NumberPointsField;
        
        private double cOGOAreaGradeAngularField;
        
        private bool cOGOAreaGradeAngularFieldSpecified;

        private double cOGOAreaGradePercentField;
        
        private bool cOGOAreaGradePercentFieldSpecified;

        private string cOGOAreaPointBIDField;
        
        private string cOGOAreaPointAIDField;
        
        private string cOGOAreaThroughPointIDField;
        
        private string cOGOAreaComputedPoint1IDField;

        private string cOGOAreaComputedPoint2IDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaID {
            get {
                return this.cOGOAreaIDField;
            }
            set {
                this.cOGOAreaIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArea {
            get {
                return this.cOGOAreaField;
            }
            set {
                this.cOGOAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaSpecified {
            get {
                return this.cOGOAreaFieldSpecified;
            }
            set {
                this.cOGOAreaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaSubArea1Size {
            get {
                return this.cOGOAreaSubArea1SizeField;
            }
            set {
                this.cOGOAreaSubArea1SizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaSubArea1SizeSpecified {
            get {
                return this.cOGOAreaSubArea1SizeFieldSpecified;
            }
            set {
                this.cOGOAreaSubArea1SizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaSubArea2Size {
            get {
                return this.cOGOAreaSubArea2SizeField;
            }
            set {
                this.cOGOAreaSubArea2SizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaSubArea2SizeSpecified {
            get {
                return this.cOGOAreaSubArea2SizeFieldSpecified;
            }
            set {
                this.cOGOAreaSubArea2SizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaDistAlongLine {
            get {
                return this.cOGOAreaDistAlongLineField;
            }
            set {
                this.cOGOAreaDistAlongLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaDistAlongLineSpecified {
            get {
                return this.cOGOAreaDistAlongLineFieldSpecified;
            }
            set {
                this.cOGOAreaDistAlongLineFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaDivisionMethod {
            get {
                return this.cOGOAreaDivisionMethodField;
            }
            set {
                this.cOGOAreaDivisionMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaDirectionMethod {
            get {
                return this.cOGOAreaDirectionMethodField;
            }
            set {
                this.cOGOAreaDirectionMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaOffsetLineMethod {
            get {
                return this.cOGOAreaOffsetLineMethodField;
            }
            set {
                this.cOGOAreaOffsetLineMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOAreaNoPts {
            get {
                return this.cOGOAreaNoPtsField;
            }
            set {
                this.cOGOAreaNoPtsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaRotationPtID {
            get {
                return this.cOGOAreaRotationPtIDField;
            }
            set {
                this.cOGOAreaRotationPtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtEast {
            get {
                return this.cOGOAreaRotationPtEastField;
            }
            set {
                this.cOGOAreaRotationPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtEastSpecified {
            get {
                return this.cOGOAreaRotationPtEastFieldSpecified;
            }
            set {
                this.cOGOAreaRotationPtEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtNorth {
            get {
                return this.cOGOAreaRotationPtNorthField;
            }
            set {
                this.cOGOAreaRotationPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtNorthSpecified {
            get {
                return this.cOGOAreaRotationPtNorthFieldSpecified;
            }
            set {
                this.cOGOAreaRotationPtNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtEllHt {
            get {
                return this.cOGOAreaRotationPtEllHtField;
            }
            set {
                this.cOGOAreaRotationPtEllHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtEllHtSpecified {
            get {
                return this.cOGOAreaRotationPtEllHtFieldSpecified;
            }
            set {
                this.cOGOAreaRotationPtEllHtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtOrthoHt {
            get {
                return this.cOGOAreaRotationPtOrthoHtField;
            }
            set {
                this.cOGOAreaRotationPtOrthoHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtOrthoHtSpecified {
            get {
                return this.cOGOAreaRotationPtOrthoHtFieldSpecified;
            }
            set {
                this.cOGOAreaRotationPtOrthoHtFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaRotationPtNegativeEast {
            get {
                return this.cOGOAreaRotationPtNegativeEastField;
            }
            set {
                this.cOGOAreaRotationPtNegativeEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRotationPtNegativeEastSpecified {
            get {
                return this.cOGOAreaRotationPtNegativeEastFieldSpecified;
            }
            set {
                this.cOGOAreaRotationPtNegativeEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaLineLength {
            get {
                return this.cOGOAreaLineLengthField;
            }
            set {
                this.cOGOAreaLineLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaLineLengthSpecified {
            get {
                return this.cOGOAreaLineLengthFieldSpecified;
            }
            set {
                this.cOGOAreaLineLengthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaLineAzimuth {
            get {
                return this.cOGOAreaLineAzimuthField;
            }
            set {
                this.cOGOAreaLineAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaLineAzimuthSpecified {
            get {
                return this.cOGOAreaLineAzimuthFieldSpecified;
            }
            set {
                this.cOGOAreaLineAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float COGOAreaRatio1 {
            get {
                return this.cOGOAreaRatio1Field;
            }
            set {
                this.cOGOAreaRatio1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRatio1Specified {
            get {
                return this.cOGOAreaRatio1FieldSpecified;
            }
            set {
                this.cOGOAreaRatio1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float COGOAreaRatio2 {
            get {
                return this.cOGOAreaRatio2Field;
            }
            set {
                this.cOGOAreaRatio2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaRatio2Specified {
            get {
                return this.cOGOAreaRatio2FieldSpecified;
            }
            set {
                this.cOGOAreaRatio2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOArea1NumberPoints {
            get {
                return this.cOGOArea1NumberPointsField;
            }
            set {
                this.cOGOArea1NumberPointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOArea2NumberPoints {
            get {
                return this.cOGOArea2NumberPointsField;
            }
            set {
                this.cOGOArea2NumberPointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaGradeAngular {
            get {
                return this.cOGOAreaGradeAngularField;
            }
            set {
                this.cOGOAreaGradeAngularField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaGradeAngularSpecified {
            get {
                return this.cOGOAreaGradeAngularFieldSpecified;
            }
            set {
                this.cOGOAreaGradeAngularFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOAreaGradePercent {
            get {
                return this.cOGOAreaGradePercentField;
            }
            set {
                this.cOGOAreaGradePercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaGradePercentSpecified {
            get {
                return this.cOGOAreaGradePercentFieldSpecified;
            }
            set {
                this.cOGOAreaGradePercentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaPointBID {
            get {
                return this.cOGOAreaPointBIDField;
            }
            set {
                this.cOGOAreaPointBIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaPointAID {
            get {
                return this.cOGOAreaPointAIDField;
            }
            set {
                this.cOGOAreaPointAIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaThroughPointID {
            get {
                return this.cOGOAreaThroughPointIDField;
            }
            set {
                this.cOGOAreaThroughPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaComputedPoint1ID {
            get {
                return this.cOGOAreaComputedPoint1IDField;
            }
            set {
                this.cOGOAreaComputedPoint1IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaComputedPoint2ID {
            get {
                return this.cOGOAreaComputedPoint2IDField;
            }
            set {
                this.cOGOAreaComputedPoint2IDField = value;
            }
        }
    }
}
