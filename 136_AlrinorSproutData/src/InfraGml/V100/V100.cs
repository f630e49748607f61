#pragma warning disable 1591

namespace Alrinor.Sprout.Data.InfraGml.V100 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/infragml/observations/1.0")]
    public class PanoramaImageTypeImage : Alrinor.Sprout.Data.Gml.V321.AbstractMemberType {
        
        private ImageObservationType imageObservationField;
        
        private string nilReasonField;
        
        private string remoteSchemaField;
        
        public PanoramaImageTypeImage() {
            this.imageObservationField = new ImageObservationType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ImageObservationType ImageObservation {
            get {
                return this.imageObservationField;
            }
            set {
                this.imageObservationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nilReason {
            get {
                return this.nilReasonField;
            }
            set {
                this.nilReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.opengis.net/gml/3.2", DataType="anyURI")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/observations/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("TpsObservation", Namespace="http://www.opengis.net/infragml/observations/1.0", IsNullable=false)]
    public class TpsObservationType : SurveyObservationType {
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType reflectorHeightField;
        
        private bool directFaceField;
        
        private bool meanFaceField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType horizontalAngleField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType hzAngleQualityField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType verticalAngleField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType vAngleQualityField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType slopeDistanceField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType sDistanceQualityField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType azimuthField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType azQualityField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType horizontalDistanceField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType hDistanceQualityField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType inclinationLengthField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType inclLengthQualityField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType inclinationCrossField;
        
        private Alrinor.Sprout.Data.Gml.V321.AngleType inclCrossQualityField;
        
        public TpsObservationType() {
            this.reflectorHeightField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.horizontalAngleField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.hzAngleQualityField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.verticalAngleField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.vAngleQualityField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.slopeDistanceField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.sDistanceQualityField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.azimuthField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.azQualityField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.horizontalDistanceField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.hDistanceQualityField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.inclinationLengthField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.inclLengthQualityField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.inclinationCrossField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
            this.inclCrossQualityField = new Alrinor.Sprout.Data.Gml.V321.AngleType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType reflectorHeight {
            get {
                return this.reflectorHeightField;
            }
            set {
                this.reflectorHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool directFace {
            get {
                return this.directFaceField;
            }
            set {
                this.directFaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool meanFace {
            get {
                return this.meanFaceField;
            }
            set {
                this.meanFaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType horizontalAngle {
            get {
                return this.horizontalAngleField;
            }
            set {
                this.horizontalAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType hzAngleQuality {
            get {
                return this.hzAngleQualityField;
            }
            set {
                this.hzAngleQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType verticalAngle {
            get {
                return this.verticalAngleField;
            }
            set {
                this.verticalAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType vAngleQuality {
            get {
                return this.vAngleQualityField;
            }
            set {
                this.vAngleQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType slopeDistance {
            get {
                return this.slopeDistanceField;
            }
            set {
                this.slopeDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType sDistanceQuality {
            get {
                return this.sDistanceQualityField;
            }
            set {
                this.sDistanceQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType azimuth {
            get {
                return this.azimuthField;
            }
            set {
                this.azimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType azQuality {
            get {
                return this.azQualityField;
            }
            set {
                this.azQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType horizontalDistance {
            get {
                return this.horizontalDistanceField;
            }
            set {
                this.horizontalDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType hDistanceQuality {
            get {
                return this.hDistanceQualityField;
            }
            set {
                this.hDistanceQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType inclinationLength {
            get {
                return this.inclinationLengthField;
            }
            set {
                this.inclinationLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType inclLengthQuality {
            get {
                return this.inclLengthQualityField;
            }
            set {
                this.inclLengthQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType inclinationCross {
            get {
                return this.inclinationCrossField;
            }
            set {
                this.inclinationCrossField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public Alrinor.Sprout.Data.Gml.V321.AngleType inclCrossQuality {
            get {
                return this.inclCrossQualityField;
            }
            set {
                this.inclCrossQualityField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/observations/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("PointCloudObservation", Namespace="http://www.opengis.net/infragml/observations/1.0", IsNullable=false)]
    public class PointCloudObservationType : SurveyObservationType {
        
        private string numberPointsField;
        
        private string maxSNRField;
        
        private string minSNRField;
        
        private string maxIntensityField;
        
        private string minIntensityField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType maxDistanceField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType minDistanceField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType maxNorthingField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType minNorthingField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType maxEastingField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType minEastingField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType maxElevationField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType minElevationField;
        
        public PointCloudObservationType() {
            this.maxDistanceField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.minDistanceField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.maxNorthingField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.minNorthingField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.maxEastingField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.minEastingField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.maxElevationField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
            this.minElevationField = new Alrinor.Sprout.Data.Gml.V321.LengthType();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string numberPoints {
            get {
                return this.numberPointsField;
            }
            set {
                this.numberPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=1)]
        public string maxSNR {
            get {
                return this.maxSNRField;
            }
            set {
                this.maxSNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=2)]
        public string minSNR {
            get {
                return this.minSNRField;
            }
            set {
                this.minSNRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=3)]
        public string maxIntensity {
            get {
                return this.maxIntensityField;
            }
            set {
                this.maxIntensityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=4)]
        public string minIntensity {
            get {
                return this.minIntensityField;
            }
            set {
                this.minIntensityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType maxDistance {
            get {
                return this.maxDistanceField;
            }
            set {
                this.maxDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType minDistance {
            get {
                return this.minDistanceField;
            }
            set {
                this.minDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType maxNorthing {
            get {
                return this.maxNorthingField;
            }
            set {
                this.maxNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType minNorthing {
            get {
                return this.minNorthingField;
            }
            set {
                this.minNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType maxEasting {
            get {
                return this.maxEastingField;
            }
            set {
                this.maxEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType minEasting {
            get {
                return this.minEastingField;
            }
            set {
                this.minEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType maxElevation {
            get {
                return this.maxElevationField;
            }
            set {
                this.maxElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType minElevation {
            get {
                return this.minElevationField;
            }
            set {
                this.minElevationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/observations/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("LevelObservation", Namespace="http://www.opengis.net/infragml/observations/1.0", IsNullable=false)]
    public class LevelObservationType : SurveyObservationType {
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType deltaHeightField;
        
        private Alrinor.Sprout.Data.Gml.V321.LengthType deltaHeightQualityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType deltaHeight {
            get {
                return this.deltaHeightField;
            }
            set {
                this.deltaHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.Gml.V321.LengthType deltaHeightQuality {
            get {
                return this.deltaHeightQualityField;
            }
            set {
                this.deltaHeightQualityField = value;
            }
        }
    }
}

#pragma warning restore 1591
