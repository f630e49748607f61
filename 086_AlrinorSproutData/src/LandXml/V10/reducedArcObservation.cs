#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.V10 {
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public class ReducedArcObservation {
        
        private PointType targetPointField;
        
        private OffsetVals offsetValsField;
        
        private object[] itemsField;

        private purposeType purposeField;
        
        private bool purposeFieldSpecified;
        
        private string setupIDField;
        
        private string targetSetupIDField;
        
        private string setIDField;
        
        private double chordAzimuthField;
        
        private double radiusField;
        
        private double lengthField;
        
        private clockwise rotField;

        private equipmentType equipmentUsedField;
        
        private bool equipmentUsedFieldSpecified;
        
        private double arcAzimuthAccuracyField;
        
        private bool arcAzimuthAccuracyFieldSpecified;
        
        private double arcLengthAccuracyField;
        
        private bool arcLengthAccuracyFieldSpecified;
        
        private System.DateTime dateField;
        
        private bool dateFieldSpecified;

        private observationType arcTypeField;
        
        private bool arcTypeFieldSpecified;
        
        private string adoptedSurveyField;
        
        private string lengthAccClassField;
        
        private string azimuthAccClassField;
        
        private double azimuthAdoptionFactorField;
        
        private bool azimuthAdoptionFactorFieldSpecified;
        
        private double lengthAdoptionFactorField;
        
        private bool lengthAdoptionFactorFieldSpecified;
        
        private string[] coordGeomRefsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public OffsetVals OffsetVals {
            get {
                return this.offsetValsField;
            }
            set {
                this.offsetValsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public purposeType purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified {
            get {
                return this.purposeFieldSpecified;
            }
            set {
                this.purposeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string targetSetupID {
            get {
                return this.targetSetupIDField;
            }
            set {
                this.targetSetupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID {
            get {
                return this.setIDField;
            }
            set {
                this.setIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double chordAzimuth {
            get {
                return this.chordAzimuthField;
            }
            set {
                this.chordAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public clockwise rot {
            get {
                return this.rotField;
            }
            set {
                this.rotField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public equipmentType equipmentUsed {
            get {
                return this.equipmentUsedField;
            }
            set {
                this.equipmentUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool equipmentUsedSpecified {
            get {
                return this.equipmentUsedFieldSpecified;
            }
            set {
                this.equipmentUsedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double arcAzimuthAccuracy {
            get {
                return this.arcAzimuthAccuracyField;
            }
            set {
                this.arcAzimuthAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arcAzimuthAccuracySpecified {
            get {
                return this.arcAzimuthAccuracyFieldSpecified;
            }
            set {
                this.arcAzimuthAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double arcLengthAccuracy {
            get {
                return this.arcLengthAccuracyField;
            }
            set {
                this.arcLengthAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arcLengthAccuracySpecified {
            get {
                return this.arcLengthAccuracyFieldSpecified;
            }
            set {
                this.arcLengthAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified {
            get {
                return this.dateFieldSpecified;
            }
            set {
                this.dateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public observationType arcType {
            get {
                return this.arcTypeField;
            }
            set {
                this.arcTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arcTypeSpecified {
            get {
                return this.arcTypeFieldSpecified;
            }
            set {
                this.arcTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedSurvey {
            get {
                return this.adoptedSurveyField;
            }
            set {
                this.adoptedSurveyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lengthAccClass {
            get {
                return this.lengthAccClassField;
            }
            set {
                this.lengthAccClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuthAccClass {
            get {
                return this.azimuthAccClassField;
            }
            set {
                this.azimuthAccClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuthAdoptionFactor {
            get {
                return this.azimuthAdoptionFactorField;
            }
            set {
                this.azimuthAdoptionFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthAdoptionFactorSpecified {
            get {
                return this.azimuthAdoptionFactorFieldSpecified;
            }
            set {
                this.azimuthAdoptionFactorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lengthAdoptionFactor {
            get {
                return this.lengthAdoptionFactorField;
            }
            set {
                this.lengthAdoptionFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthAdoptionFactorSpecified {
            get {
                return this.lengthAdoptionFactorFieldSpecified;
            }
            set {
                this.lengthAdoptionFactorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs {
            get {
                return this.coordGeomRefsField;
            }
            set {
                this.coordGeomRefsField = value;
            }
        }
    }
}
