namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Projection {
        
        private projectionType typeField;
        
        private string scaleField;
        
        private string shiftGridFileNameField;
        
        private string centralLatitudeField;
        
        private string centralLongitudeField;
        
        private double originHeightField;
        
        private bool originHeightFieldSpecified;
        
        private double falseNorthingField;
        
        private bool falseNorthingFieldSpecified;
        
        private double falseEastingField;
        
        private bool falseEastingFieldSpecified;
        
        private double originElevationField;
        
        private bool originElevationFieldSpecified;
        
        private double rotationField;
        
        private bool rotationFieldSpecified;
        
        private double parallel1Field;
        
        private bool parallel1FieldSpecified;
        
        private double parallel2Field;
        
        private bool parallel2FieldSpecified;
        
        private double azimuthField;
        
        private bool azimuthFieldSpecified;
        
        private azimuthOriginAtType azimuthAtField;
        
        private bool azimuthAtFieldSpecified;
        
        private azimuthOriginAtType originAtField;
        
        private bool originAtFieldSpecified;
        
        private booleanType rectifyField;
        
        private bool rectifyFieldSpecified;
        
        private double ferroConstantField;
        
        private bool ferroConstantFieldSpecified;
        
        private string northGridFileField;
        
        private string eastGridFileField;
        
        private denmarkAreaType areaField;
        
        private bool areaFieldSpecified;
        
        private string projectionGridFileField;
        
        private booleanType southAzimuthField;
        
        private bool southAzimuthFieldSpecified;
        
        private gridOrientType gridOrientationField;
        
        private bool gridOrientationFieldSpecified;
        
        private booleanType applySeaLevelCorrectionField;
        
        private bool applySeaLevelCorrectionFieldSpecified;
        
        private string snakeGridParameterFileField;
        
        private ScapiCustomProjectionData scapiCustomProjectionDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public projectionType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ShiftGridFileName {
            get {
                return this.shiftGridFileNameField;
            }
            set {
                this.shiftGridFileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CentralLatitude {
            get {
                return this.centralLatitudeField;
            }
            set {
                this.centralLatitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CentralLongitude {
            get {
                return this.centralLongitudeField;
            }
            set {
                this.centralLongitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OriginHeight {
            get {
                return this.originHeightField;
            }
            set {
                this.originHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginHeightSpecified {
            get {
                return this.originHeightFieldSpecified;
            }
            set {
                this.originHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double FalseNorthing {
            get {
                return this.falseNorthingField;
            }
            set {
                this.falseNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FalseNorthingSpecified {
            get {
                return this.falseNorthingFieldSpecified;
            }
            set {
                this.falseNorthingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double FalseEasting {
            get {
                return this.falseEastingField;
            }
            set {
                this.falseEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FalseEastingSpecified {
            get {
                return this.falseEastingFieldSpecified;
            }
            set {
                this.falseEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double OriginElevation {
            get {
                return this.originElevationField;
            }
            set {
                this.originElevationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginElevationSpecified {
            get {
                return this.originElevationFieldSpecified;
            }
            set {
                this.originElevationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RotationSpecified {
            get {
                return this.rotationFieldSpecified;
            }
            set {
                this.rotationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Parallel1 {
            get {
                return this.parallel1Field;
            }
            set {
                this.parallel1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Parallel1Specified {
            get {
                return this.parallel1FieldSpecified;
            }
            set {
                this.parallel1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Parallel2 {
            get {
                return this.parallel2Field;
            }
            set {
                this.parallel2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Parallel2Specified {
            get {
                return this.parallel2FieldSpecified;
            }
            set {
                this.parallel2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Azimuth {
            get {
                return this.azimuthField;
            }
            set {
                this.azimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AzimuthSpecified {
            get {
                return this.azimuthFieldSpecified;
            }
            set {
                this.azimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public azimuthOriginAtType AzimuthAt {
            get {
                return this.azimuthAtField;
            }
            set {
                this.azimuthAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AzimuthAtSpecified {
            get {
                return this.azimuthAtFieldSpecified;
            }
            set {
                this.azimuthAtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public azimuthOriginAtType OriginAt {
            get {
                return this.originAtField;
            }
            set {
                this.originAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginAtSpecified {
            get {
                return this.originAtFieldSpecified;
            }
            set {
                this.originAtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType Rectify {
            get {
                return this.rectifyField;
            }
            set {
                this.rectifyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RectifySpecified {
            get {
                return this.rectifyFieldSpecified;
            }
            set {
                this.rectifyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double FerroConstant {
            get {
                return this.ferroConstantField;
            }
            set {
                this.ferroConstantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FerroConstantSpecified {
            get {
                return this.ferroConstantFieldSpecified;
            }
            set {
                this.ferroConstantFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NorthGridFile {
            get {
                return this.northGridFileField;
            }
            set {
                this.northGridFileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EastGridFile {
            get {
                return this.eastGridFileField;
            }
            set {
                this.eastGridFileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public denmarkAreaType Area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AreaSpecified {
            get {
                return this.areaFieldSpecified;
            }
            set {
                this.areaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProjectionGridFile {
            get {
                return this.projectionGridFileField;
            }
            set {
                this.projectionGridFileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType SouthAzimuth {
            get {
                return this.southAzimuthField;
            }
            set {
                this.southAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SouthAzimuthSpecified {
            get {
                return this.southAzimuthFieldSpecified;
            }
            set {
                this.southAzimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public gridOrientType GridOrientation {
            get {
                return this.gridOrientationField;
            }
            set {
                this.gridOrientationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GridOrientationSpecified {
            get {
                return this.gridOrientationFieldSpecified;
            }
            set {
                this.gridOrientationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType ApplySeaLevelCorrection {
            get {
                return this.applySeaLevelCorrectionField;
            }
            set {
                this.applySeaLevelCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplySeaLevelCorrectionSpecified {
            get {
                return this.applySeaLevelCorrectionFieldSpecified;
            }
            set {
                this.applySeaLevelCorrectionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SnakeGridParameterFile {
            get {
                return this.snakeGridParameterFileField;
            }
            set {
                this.snakeGridParameterFileField = value;
            }
        }
        
        /// <remarks/>
        public ScapiCustomProjectionData ScapiCustomProjectionData {
            get {
                return this.scapiCustomProjectionDataField;
            }
            set {
                this.scapiCustomProjectionDataField = value;
            }
        }

        public bool TypeSpecified {
            get {
                return !object.Equals(this.typeField, null);
            }
        }

        public bool ScaleSpecified {
            get {
                return !object.Equals(this.scaleField, null);
            }
        }

        public bool ShiftGridFileNameSpecified {
            get {
                return !object.Equals(this.shiftGridFileNameField, null);
            }
        }

        public bool CentralLatitudeSpecified {
            get {
                return !object.Equals(this.centralLatitudeField, null);
            }
        }

        public bool CentralLongitudeSpecified {
            get {
                return !object.Equals(this.centralLongitudeField, null);
            }
        }

        public bool NorthGridFileSpecified {
            get {
                return !object.Equals(this.northGridFileField, null);
            }
        }

        public bool EastGridFileSpecified {
            get {
                return !object.Equals(this.eastGridFileField, null);
            }
        }

        public bool ProjectionGridFileSpecified {
            get {
                return !object.Equals(this.projectionGridFileField, null);
            }
        }

        public bool SnakeGridParameterFileSpecified {
            get {
                return !object.Equals(this.snakeGridParameterFileField, null);
            }
        }

        public bool ScapiCustomProjectionDataSpecified {
            get {
                return !object.Equals(this.scapiCustomProjectionDataField, null);
            }
        }
    }
}
