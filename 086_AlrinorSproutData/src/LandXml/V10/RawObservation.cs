namespace Alrinor.Sprout.Data.LandXml.V10 {
    using System.Xml.Serialization;


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class RawObservation {
        
        private PointType targetPointField;
        
        private OffsetVals offsetValsField;
        
        private object[] itemsField;
        
        private string setupIDField;
        
        private string targetSetupIDField;
        
        private string setIDField;
        
        private purposeType purposeField;
        
        private bool purposeFieldSpecified;
        
        private double targetHeightField;
        
        private bool targetHeightFieldSpecified;
        
        private double horizAngleField;
        
        private bool horizAngleFieldSpecified;
        
        private double slopeDistanceField;
        
        private bool slopeDistanceFieldSpecified;
        
        private double zenithAngleField;
        
        private bool zenithAngleFieldSpecified;
        
        private double horizDistanceField;
        
        private bool horizDistanceFieldSpecified;
        
        private double vertDistanceField;
        
        private bool vertDistanceFieldSpecified;
        
        private double azimuthField;
        
        private bool azimuthFieldSpecified;
        
        private bool unusedField;
        
        private bool unusedFieldSpecified;
        
        private bool directFaceField;
        
        private bool directFaceFieldSpecified;
        
        private string[] coordGeomRefsField;
        
        private System.DateTime timeStampField;
        
        private bool timeStampFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public OffsetVals OffsetVals {
            get {
                return this.offsetValsField;
            }
            set {
                this.offsetValsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string targetSetupID {
            get {
                return this.targetSetupIDField;
            }
            set {
                this.targetSetupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID {
            get {
                return this.setIDField;
            }
            set {
                this.setIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public purposeType purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified {
            get {
                return this.purposeFieldSpecified;
            }
            set {
                this.purposeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight {
            get {
                return this.targetHeightField;
            }
            set {
                this.targetHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified {
            get {
                return this.targetHeightFieldSpecified;
            }
            set {
                this.targetHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAngle {
            get {
                return this.horizAngleField;
            }
            set {
                this.horizAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAngleSpecified {
            get {
                return this.horizAngleFieldSpecified;
            }
            set {
                this.horizAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeDistance {
            get {
                return this.slopeDistanceField;
            }
            set {
                this.slopeDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeDistanceSpecified {
            get {
                return this.slopeDistanceFieldSpecified;
            }
            set {
                this.slopeDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zenithAngle {
            get {
                return this.zenithAngleField;
            }
            set {
                this.zenithAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAngleSpecified {
            get {
                return this.zenithAngleFieldSpecified;
            }
            set {
                this.zenithAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizDistance {
            get {
                return this.horizDistanceField;
            }
            set {
                this.horizDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizDistanceSpecified {
            get {
                return this.horizDistanceFieldSpecified;
            }
            set {
                this.horizDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertDistance {
            get {
                return this.vertDistanceField;
            }
            set {
                this.vertDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertDistanceSpecified {
            get {
                return this.vertDistanceFieldSpecified;
            }
            set {
                this.vertDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth {
            get {
                return this.azimuthField;
            }
            set {
                this.azimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthSpecified {
            get {
                return this.azimuthFieldSpecified;
            }
            set {
                this.azimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool unused {
            get {
                return this.unusedField;
            }
            set {
                this.unusedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unusedSpecified {
            get {
                return this.unusedFieldSpecified;
            }
            set {
                this.unusedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool directFace {
            get {
                return this.directFaceField;
            }
            set {
                this.directFaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool directFaceSpecified {
            get {
                return this.directFaceFieldSpecified;
            }
            set {
                this.directFaceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs {
            get {
                return this.coordGeomRefsField;
            }
            set {
                this.coordGeomRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified {
            get {
                return this.timeStampFieldSpecified;
            }
            set {
                this.timeStampFieldSpecified = value;
            }
        }

        private string inputInstrumentSetupStationNumberRefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string inputInstrumentSetupStationNumberRef {
            get {
                return this.inputInstrumentSetupStationNumberRefField;
            }
            set {
                this.inputInstrumentSetupStationNumberRefField = value;
            }
        }

        private bool vertAngleSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertAngleSpecified {
            get {
                return this.vertAngleSpecifiedField;
            }
            set {
                this.vertAngleSpecifiedField = value;
            }
        }

        private double vertAngleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertAngle {
            get {
                return this.vertAngleField;
            }
            set {
                this.vertAngleField = value;
            }
        }

        private string occupyPointField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string occupyPoint {
            get {
                return this.occupyPointField;
            }
            set {
                this.occupyPointField = value;
            }
        }
    }
}
