namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class RTXRTKOffsetRecord {
        
        private double translationXField;
        
        private double translationYField;
        
        private double translationZField;
        
        private double sigmaEField;
        
        private double sigmaNField;
        
        private double sigmaUField;
        
        private checkResultType baseCheckResultField;
        
        private checkResultType roverCheckResultField;
        
        private checkResultType bRCheckResultField;
        
        private RTXRTKoffsetSourceType sourceField;
        
        private string iTRFEpochField;
        
        private string rtkPointIdField;
        
        private string rtxPointIdField;
        
        private string rtkBasePointIdField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationX {
            get {
                return this.translationXField;
            }
            set {
                this.translationXField = value;
            }
        }
        
        public bool TranslationXSpecified {
            get {
                return !object.Equals(this.translationXField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationY {
            get {
                return this.translationYField;
            }
            set {
                this.translationYField = value;
            }
        }
        
        public bool TranslationYSpecified {
            get {
                return !object.Equals(this.translationYField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double TranslationZ {
            get {
                return this.translationZField;
            }
            set {
                this.translationZField = value;
            }
        }
        
        public bool TranslationZSpecified {
            get {
                return !object.Equals(this.translationZField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SigmaE {
            get {
                return this.sigmaEField;
            }
            set {
                this.sigmaEField = value;
            }
        }
        
        public bool SigmaESpecified {
            get {
                return !object.Equals(this.sigmaEField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SigmaN {
            get {
                return this.sigmaNField;
            }
            set {
                this.sigmaNField = value;
            }
        }
        
        public bool SigmaNSpecified {
            get {
                return !object.Equals(this.sigmaNField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double SigmaU {
            get {
                return this.sigmaUField;
            }
            set {
                this.sigmaUField = value;
            }
        }
        
        public bool SigmaUSpecified {
            get {
                return !object.Equals(this.sigmaUField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public checkResultType BaseCheckResult {
            get {
                return this.baseCheckResultField;
            }
            set {
                this.baseCheckResultField = value;
            }
        }
        
        public bool BaseCheckResultSpecified {
            get {
                return !object.Equals(this.baseCheckResultField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public checkResultType RoverCheckResult {
            get {
                return this.roverCheckResultField;
            }
            set {
                this.roverCheckResultField = value;
            }
        }
        
        public bool RoverCheckResultSpecified {
            get {
                return !object.Equals(this.roverCheckResultField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public checkResultType BRCheckResult {
            get {
                return this.bRCheckResultField;
            }
            set {
                this.bRCheckResultField = value;
            }
        }
        
        public bool BRCheckResultSpecified {
            get {
                return !object.Equals(this.bRCheckResultField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RTXRTKoffsetSourceType Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        public bool SourceSpecified {
            get {
                return !object.Equals(this.sourceField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ITRFEpoch {
            get {
                return this.iTRFEpochField;
            }
            set {
                this.iTRFEpochField = value;
            }
        }
        
        public bool ITRFEpochSpecified {
            get {
                return this.iTRFEpochField != null;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RtkPointId {
            get {
                return this.rtkPointIdField;
            }
            set {
                this.rtkPointIdField = value;
            }
        }
        
        public bool RtkPointIdSpecified {
            get {
                return this.rtkPointIdField != null;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RtxPointId {
            get {
                return this.rtxPointIdField;
            }
            set {
                this.rtxPointIdField = value;
            }
        }
        
        public bool RtxPointIdSpecified {
            get {
                return this.rtxPointIdField != null;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RtkBasePointId {
            get {
                return this.rtkBasePointIdField;
            }
            set {
                this.rtkBasePointIdField = value;
            }
        }
        
        public bool RtkBasePointIdSpecified {
            get {
                return this.rtkBasePointIdField != null;
            }
        }
        
        public Notes Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class PanoramaRecord {
        
        private string scanIDField;
        
        private scanType frameTypeField;
        
        private double atDistanceField;
        
        private string overlapField;
        
        private string resolutionField;
        
        private booleanType fixedExposureField;
        
        private string numberOfImagesField;
        
        private Notes notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ScanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
            }
        }
        
        public bool ScanIDSpecified {
            get {
                return this.scanIDField != null;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public scanType FrameType {
            get {
                return this.frameTypeField;
            }
            set {
                this.frameTypeField = value;
            }
        }
        
        public bool FrameTypeSpecified {
            get {
                return !object.Equals(this.frameTypeField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double AtDistance {
            get {
                return this.atDistanceField;
            }
            set {
                this.atDistanceField = value;
            }
        }
        
        public bool AtDistanceSpecified {
            get {
                return !object.Equals(this.atDistanceField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Overlap {
            get {
                return this.overlapField;
            }
            set {
                this.overlapField = value;
            }
        }
        
        public bool OverlapSpecified {
            get {
                return this.overlapField != null;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
            }
        }
        
        public bool ResolutionSpecified {
            get {
                return this.resolutionField != null;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType FixedExposure {
            get {
                return this.fixedExposureField;
            }
            set {
                this.fixedExposureField = value;
            }
        }
        
        public bool FixedExposureSpecified {
            get {
                return !object.Equals(this.fixedExposureField, null);
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string NumberOfImages {
            get {
                return this.numberOfImagesField;
            }
            set {
                this.numberOfImagesField = value;
            }
        }
        
        public bool NumberOfImagesSpecified {
            get {
                return this.numberOfImagesField != null;
            }
        }
        
        public Notes Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class InstrumentTiltCompensatorStatusRecord {
        
        private booleanType enabledField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        public bool EnabledSpecified {
            get {
                return !object.Equals(this.enabledField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class FieldBook {
        
        private object[] itemsField;
        
        private ItemsChoiceType4[] itemsElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("ActiveMapFilesRecord", typeof(activeMapFilesRecWithIDType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("AntennaRecord", typeof(AntennaRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ArcRecord", typeof(ArcRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ArcSolutionRecord", typeof(ArcSolutionRecord))]
        [System.Xml.Serialization.XmlElementAttribute("AreaRecord", typeof(AreaRecord))]
        [System.Xml.Serialization.XmlElementAttribute("AtmosphereRecord", typeof(AtmosphereRecord))]
        [System.Xml.Serialization.XmlElementAttribute("BackBearingRecord", typeof(BackBearingRecord))]
        [System.Xml.Serialization.XmlElementAttribute("BasmiviLorOptionsRecord", typeof(surveyOptionsType))]
        [System.Xml.Serialization.XmlElementAttribute("CalibrationCheckRecord", typeof(CalibrationCheckRecord))]
        [System.Xml.Serialization.XmlElementAttribute("CalibrationPointRecord", typeof(CalibrationPointRecord))]
        [System.Xml.Serialization.XmlElementAttribute("CameraDesignRecord", typeof(CameraDesignRecord))]
        [System.Xml.Serialization.XmlElementAttribute("CameraRecord", typeof(CameraRecord))]
        [System.Xml.Serialization.XmlElementAttribute("CameraRecord2", typeof(CameraRecord2))]
        [System.Xml.Serialization.XmlElementAttribute("CogoTransformationRecord", typeof(CogoTransformationRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ComputeAngleRecord", typeof(ComputeAngleRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ComputeAreaRecord", typeof(ComputeAreaRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ComputeAzimuthRecord", typeof(ComputeAzimuthRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ComputeDistanceRecord", typeof(ComputeDistanceRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ContinuousParametersRecord", typeof(ContinuousParametersRecord))]
        [System.Xml.Serialization.XmlElementAttribute("CoordinateSystemRecord", typeof(CoordinateSystemRecord))]
        [System.Xml.Serialization.XmlElementAttribute("CorrectionsRecord", typeof(CorrectionsRecord))]
        [System.Xml.Serialization.XmlElementAttribute("CustomEntityRecord", typeof(CustomEntityRecord))]
        [System.Xml.Serialization.XmlElementAttribute("CustomTypeRecord", typeof(CustomTypeRecord))]
        [System.Xml.Serialization.XmlElementAttribute("CustomXmlRecord", typeof(CustomXmlRecord))]
        [System.Xml.Serialization.XmlElementAttribute("DatumRecord", typeof(datumRecWithIDType))]
        [System.Xml.Serialization.XmlElementAttribute("EchoSounderConfigurationRecord", typeof(EchoSounderConfigurationRecord))]
        [System.Xml.Serialization.XmlElementAttribute("EllipsoidRecord", typeof(ellipsoidRecWithIDType))]
        [System.Xml.Serialization.XmlElementAttribute("EndRoundRecord", typeof(EndRoundRecord))]
        [System.Xml.Serialization.XmlElementAttribute("EndRoundsRecord", typeof(EndRoundsRecord))]
        [System.Xml.Serialization.XmlElementAttribute("EventStoreRecord", typeof(EventStoreRecord))]
        [System.Xml.Serialization.XmlElementAttribute("FeatureCodingRecord", typeof(FeatureCodingRecord))]
        [System.Xml.Serialization.XmlElementAttribute("FlightMissionRecord", typeof(FlightMissionRecord))]
        [System.Xml.Serialization.XmlElementAttribute("GPSEquipmentRecord", typeof(GPSEquipmentRecord))]
        [System.Xml.Serialization.XmlElementAttribute("HorizontalAdjustmentRecord", typeof(horizAdjRecWithIDType))]
        [System.Xml.Serialization.XmlElementAttribute("ImagePairRecord", typeof(ImagePairRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ImageRecord", typeof(ImageRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ImportDataBeginRecord", typeof(ImportDataBeginRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ImportDataEndRecord", typeof(ImportDataEndRecord))]
        [System.Xml.Serialization.XmlElementAttribute("InitialisationRecord", typeof(InitialisationRecord))]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentRecord", typeof(instrumentRecWithIDType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentTiltCompensatorStatusRecord", typeof(InstrumentTiltCompensatorStatusRecord))]
        [System.Xml.Serialization.XmlElementAttribute("InverseRecord", typeof(InverseRecord))]
        [System.Xml.Serialization.XmlElementAttribute("JobPropertiesRecord", typeof(JobPropertiesRecord))]
        [System.Xml.Serialization.XmlElementAttribute("LevelLoopCloseRecord", typeof(LevelLoopCloseRecord))]
        [System.Xml.Serialization.XmlElementAttribute("LevelLoopOpenRecord", typeof(LevelLoopOpenRecord))]
        [System.Xml.Serialization.XmlElementAttribute("LevelTestResultsRecord", typeof(LevelTestResultsRecord))]
        [System.Xml.Serialization.XmlElementAttribute("LineRecord", typeof(LineRecord))]
        [System.Xml.Serialization.XmlElementAttribute("LinkedFilesRecord", typeof(linkedFilesRecWithIDType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("LocalTransformationRecord", typeof(LocalTransformationRecord))]
        [System.Xml.Serialization.XmlElementAttribute("MagneticSensorCalibrationRecord", typeof(MagneticSensorCalibrationRecord))]
        [System.Xml.Serialization.XmlElementAttribute("MediaFileRecord", typeof(MediaFileRecord))]
        [System.Xml.Serialization.XmlElementAttribute("NTRIPDataSourceRecord", typeof(NTRIPDataSourceRecord))]
        [System.Xml.Serialization.XmlElementAttribute("NoteRecord", typeof(NoteRecord))]
        [System.Xml.Serialization.XmlElementAttribute("PanoramaRecord", typeof(PanoramaRecord))]
        [System.Xml.Serialization.XmlElementAttribute("PhotoInstrumentRecord", typeof(PhotoInstrumentRecord))]
        [System.Xml.Serialization.XmlElementAttribute("PhotoStationRecord", typeof(PhotoStationRecord))]
        [System.Xml.Serialization.XmlElementAttribute("PlaneDefinitionRecord", typeof(PlaneDefinitionRecord))]
        [System.Xml.Serialization.XmlElementAttribute("PointRecord", typeof(PointRecord))]
        [System.Xml.Serialization.XmlElementAttribute("PostProcessRecord", typeof(PostProcessRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ProjectionRecord", typeof(ProjectionRecord))]
        [System.Xml.Serialization.XmlElementAttribute("RTXRTKOffsetRecord", typeof(RTXRTKOffsetRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ReducedLevelDataRecord", typeof(ReducedLevelDataRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ReferenceRecord", typeof(ReferenceRecord))]
        [System.Xml.Serialization.XmlElementAttribute("RoundsMeanTurnedAngleResiduals", typeof(RoundsMeanTurnedAngleResiduals))]
        [System.Xml.Serialization.XmlElementAttribute("RoverSurveyOptionsRecord", typeof(surveyOptionsType))]
        [System.Xml.Serialization.XmlElementAttribute("SBASOffsetRecord", typeof(SBASOffsetRecord))]
        [System.Xml.Serialization.XmlElementAttribute("ScanningRecord", typeof(ScanningRecord))]
        [System.Xml.Serialization.XmlElementAttribute("StartRoundRecord", typeof(StartRoundRecord))]
        [System.Xml.Serialization.XmlElementAttribute("StartRoundsRecord", typeof(StartRoundsRecord))]
        [System.Xml.Serialization.XmlElementAttribute("StationRecord", typeof(StationRecord))]
        [System.Xml.Serialization.XmlElementAttribute("StationResiduals", typeof(StationResiduals))]
        [System.Xml.Serialization.XmlElementAttribute("SubdivideAreaRecord", typeof(SubdivideAreaRecord))]
        [System.Xml.Serialization.XmlElementAttribute("SurveyEventRecord", typeof(SurveyEventRecord))]
        [System.Xml.Serialization.XmlElementAttribute("SurveyStyleRecord", typeof(SurveyStyleRecord))]
        [System.Xml.Serialization.XmlElementAttribute("TargetRecord", typeof(TargetRecord))]
        [System.Xml.Serialization.XmlElementAttribute("TiltSensorCalibrationRecord", typeof(TiltSensorCalibrationRecord))]
        [System.Xml.Serialization.XmlElementAttribute("TimeZoneRecord", typeof(timeZoneRecWithIDType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("TraverseAdjustmentRecord", typeof(TraverseAdjustmentRecord))]
        [System.Xml.Serialization.XmlElementAttribute("TraverseClosureRecord", typeof(TraverseClosureRecord))]
        [System.Xml.Serialization.XmlElementAttribute("TraverseDefinitionRecord", typeof(TraverseDefinitionRecord))]
        [System.Xml.Serialization.XmlElementAttribute("TriangleSolutionRecord", typeof(TriangleSolutionRecord))]
        [System.Xml.Serialization.XmlElementAttribute("TunnelCrossSectionRecord", typeof(TunnelCrossSectionRecord))]
        [System.Xml.Serialization.XmlElementAttribute("TunnelSetoutPointsRecord", typeof(TunnelSetoutPointsRecord))]
        [System.Xml.Serialization.XmlElementAttribute("TunnelSettingsRecord", typeof(TunnelSettingsRecord))]
        [System.Xml.Serialization.XmlElementAttribute("UnitsRecord", typeof(unitsRecWithIDType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("VerticalAdjustmentRecord", typeof(vertAdjRecWithIDType))]
        [System.Xml.Serialization.XmlElementAttribute("VolumeRecord", typeof(VolumeRecord))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType4[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return this.itemsField != null;
            }
        }
        
        public bool ItemsElementNameSpecified {
            get {
                return this.itemsElementNameField != null;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class activeMapFilesRecWithIDType : activeMapFilesType {
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(activeMapFilesRecWithIDType))]
    public class activeMapFilesType {
        
        private associatedFileType[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("File", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public associatedFileType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return this.itemsField != null;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class linkedFilesRecWithIDType : linkedFilesType {
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(linkedFilesRecWithIDType))]
    public class linkedFilesType {
        
        private associatedFileType[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("File", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public associatedFileType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return this.itemsField != null;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class timeZoneRecWithIDType : timeZoneRecType {
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(timeZoneRecWithIDType))]
    public class timeZoneRecType {
        
        private string zoneNameField;
        
        private double hoursToUTCField;
        
        private Notes notesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZoneName {
            get {
                return this.zoneNameField;
            }
            set {
                this.zoneNameField = value;
            }
        }
        
        public bool ZoneNameSpecified {
            get {
                return this.zoneNameField != null;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double HoursToUTC {
            get {
                return this.hoursToUTCField;
            }
            set {
                this.hoursToUTCField = value;
            }
        }
        
        public bool HoursToUTCSpecified {
            get {
                return !object.Equals(this.hoursToUTCField, null);
            }
        }
        
        public Notes Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        public bool NotesSpecified {
            get {
                return !object.Equals(this.notesField, null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class unitsRecWithIDType : unitsRecType {
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public bool TimeStampSpecified {
            get {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
}
