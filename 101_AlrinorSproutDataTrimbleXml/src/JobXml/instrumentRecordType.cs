namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(instrumentRecWithIDType))]
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [Serializable]
    public class instrumentRecordType
    {

        private string typeField;

        private string refractiveIndexField;

        private string carrierWavelengthField;

        private measurementModeType eDMMeasurementModeField;

        private setHorizCircleModeType setHorizontalCircleModeField;

        private servoType servoField;

        private string anglesOnlyRateField;

        private booleanType turnToZeroField;

        private string averageMeasurementsField;

        private string horizontalAnglePrecisionField;

        private string verticalAnglePrecisionField;

        private string eDMPrecisionField;

        private string eDMppmField;

        private precisionsSourceType instrumentPrecisionsSourceField;

        private double centeringErrorField;

        private double backsightCenteringErrorField;

        private string modelField;

        private string serialField;

        private string firmwareVersionField;

        private string userDefinedNameField;

        private string instrumentAppliedHorizontalCollimationField;

        private string instrumentAppliedVerticalCollimationField;

        private string instrumentAppliedAutolockHorizontalCollimationField;

        private string instrumentAppliedAutolockVerticalCollimationField;

        private string trunionAxisTiltCorrectionField;

        private string instrumentAppliedEDMConstantField;

        private string atmosphericCorrectionCoefficientField;

        private string levelAdditiveConstantField;

        private Notes notesField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Type
        {
            get => typeField;
            set => typeField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RefractiveIndex
        {
            get => refractiveIndexField;
            set => refractiveIndexField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CarrierWavelength
        {
            get => carrierWavelengthField;
            set => carrierWavelengthField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public measurementModeType EDMMeasurementMode
        {
            get => eDMMeasurementModeField;
            set => eDMMeasurementModeField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public setHorizCircleModeType SetHorizontalCircleMode
        {
            get => setHorizontalCircleModeField;
            set => setHorizontalCircleModeField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public servoType Servo
        {
            get => servoField;
            set => servoField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AnglesOnlyRate
        {
            get => anglesOnlyRateField;
            set => anglesOnlyRateField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType TurnToZero
        {
            get => turnToZeroField;
            set => turnToZeroField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string AverageMeasurements
        {
            get => averageMeasurementsField;
            set => averageMeasurementsField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalAnglePrecision
        {
            get => horizontalAnglePrecisionField;
            set => horizontalAnglePrecisionField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalAnglePrecision
        {
            get => verticalAnglePrecisionField;
            set => verticalAnglePrecisionField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EDMPrecision
        {
            get => eDMPrecisionField;
            set => eDMPrecisionField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EDMppm
        {
            get => eDMppmField;
            set => eDMppmField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public precisionsSourceType InstrumentPrecisionsSource
        {
            get => instrumentPrecisionsSourceField;
            set => instrumentPrecisionsSourceField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double CenteringError
        {
            get => centeringErrorField;
            set => centeringErrorField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double BacksightCenteringError
        {
            get => backsightCenteringErrorField;
            set => backsightCenteringErrorField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Model
        {
            get => modelField;
            set => modelField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Serial
        {
            get => serialField;
            set => serialField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FirmwareVersion
        {
            get => firmwareVersionField;
            set => firmwareVersionField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserDefinedName
        {
            get => userDefinedNameField;
            set => userDefinedNameField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentAppliedHorizontalCollimation
        {
            get => instrumentAppliedHorizontalCollimationField;
            set => instrumentAppliedHorizontalCollimationField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentAppliedVerticalCollimation
        {
            get => instrumentAppliedVerticalCollimationField;
            set => instrumentAppliedVerticalCollimationField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentAppliedAutolockHorizontalCollimation
        {
            get => instrumentAppliedAutolockHorizontalCollimationField;
            set => instrumentAppliedAutolockHorizontalCollimationField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentAppliedAutolockVerticalCollimation
        {
            get => instrumentAppliedAutolockVerticalCollimationField;
            set => instrumentAppliedAutolockVerticalCollimationField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TrunionAxisTiltCorrection
        {
            get => trunionAxisTiltCorrectionField;
            set => trunionAxisTiltCorrectionField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentAppliedEDMConstant
        {
            get => instrumentAppliedEDMConstantField;
            set => instrumentAppliedEDMConstantField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AtmosphericCorrectionCoefficient
        {
            get => atmosphericCorrectionCoefficientField;
            set => atmosphericCorrectionCoefficientField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LevelAdditiveConstant
        {
            get => levelAdditiveConstantField;
            set => levelAdditiveConstantField = value;
        }

        /// <remarks/>
        public Notes Notes
        {
            get => notesField;
            set => notesField = value;
        }

        /// <remarks/>
        public bool TypeSpecified => !object.Equals(typeField, null);

        /// <remarks/>
        public bool RefractiveIndexSpecified => !object.Equals(refractiveIndexField, null);

        /// <remarks/>
        public bool CarrierWavelengthSpecified => !object.Equals(carrierWavelengthField, null);

        /// <remarks/>
        public bool EDMMeasurementModeSpecified => !object.Equals(eDMMeasurementModeField, null);

        /// <remarks/>
        public bool SetHorizontalCircleModeSpecified => !object.Equals(setHorizontalCircleModeField, null);

        /// <remarks/>
        public bool ServoSpecified => !object.Equals(servoField, null);

        /// <remarks/>
        public bool AnglesOnlyRateSpecified => !object.Equals(anglesOnlyRateField, null);

        /// <remarks/>
        public bool TurnToZeroSpecified => !object.Equals(turnToZeroField, null);

        /// <remarks/>
        public bool AverageMeasurementsSpecified => !object.Equals(averageMeasurementsField, null);

        /// <remarks/>
        public bool HorizontalAnglePrecisionSpecified => !object.Equals(horizontalAnglePrecisionField, null);

        /// <remarks/>
        public bool VerticalAnglePrecisionSpecified => !object.Equals(verticalAnglePrecisionField, null);

        /// <remarks/>
        public bool EDMPrecisionSpecified => !object.Equals(eDMPrecisionField, null);

        /// <remarks/>
        public bool EDMppmSpecified => !object.Equals(eDMppmField, null);

        /// <remarks/>
        public bool InstrumentPrecisionsSourceSpecified => !object.Equals(instrumentPrecisionsSourceField, null);

        /// <remarks/>
        public bool CenteringErrorSpecified => !object.Equals(centeringErrorField, null);

        /// <remarks/>
        public bool BacksightCenteringErrorSpecified => !object.Equals(backsightCenteringErrorField, null);

        /// <remarks/>
        public bool ModelSpecified => !object.Equals(modelField, null);

        /// <remarks/>
        public bool SerialSpecified => !object.Equals(serialField, null);

        /// <remarks/>
        public bool FirmwareVersionSpecified => !object.Equals(firmwareVersionField, null);

        /// <remarks/>
        public bool UserDefinedNameSpecified => !object.Equals(userDefinedNameField, null);

        /// <remarks/>
        public bool InstrumentAppliedHorizontalCollimationSpecified => !object.Equals(instrumentAppliedHorizontalCollimationField, null);

        /// <remarks/>
        public bool InstrumentAppliedVerticalCollimationSpecified => !object.Equals(instrumentAppliedVerticalCollimationField, null);

        /// <remarks/>
        public bool InstrumentAppliedAutolockHorizontalCollimationSpecified => !object.Equals(instrumentAppliedAutolockHorizontalCollimationField, null);

        /// <remarks/>
        public bool InstrumentAppliedAutolockVerticalCollimationSpecified => !object.Equals(instrumentAppliedAutolockVerticalCollimationField, null);

        /// <remarks/>
        public bool TrunionAxisTiltCorrectionSpecified => !object.Equals(trunionAxisTiltCorrectionField, null);

        /// <remarks/>
        public bool InstrumentAppliedEDMConstantSpecified => !object.Equals(instrumentAppliedEDMConstantField, null);

        /// <remarks/>
        public bool AtmosphericCorrectionCoefficientSpecified => !object.Equals(atmosphericCorrectionCoefficientField, null);

        /// <remarks/>
        public bool LevelAdditiveConstantSpecified => !object.Equals(levelAdditiveConstantField, null);

        /// <remarks/>
        public bool NotesSpecified => !object.Equals(notesField, null);
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [Serializable]
    public class instrumentRecWithIDType : instrumentRecordType
    {

        private string idField;

        private System.DateTime timeStampField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID
        {
            get => idField;
            set => idField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp
        {
            get => timeStampField;
            set => timeStampField = value;
        }

        /// <remarks/>
        public bool TimeStampSpecified => !object.Equals(timeStampField, null);
    }
}
