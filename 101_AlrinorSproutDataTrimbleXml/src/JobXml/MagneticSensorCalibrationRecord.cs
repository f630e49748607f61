namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    [Serializable]
    public class MagneticSensorCalibrationRecord
    {

        private magneticCalibrationDeviceType deviceField;

        private string serialNumberField;

        private magneticSensorCalibDimensionType calibrationTypeField;

        private bool calibrationTypeFieldSpecified;

        private tiltEventType eventField;

        private tiltSensorStatusType sensorStatusField;

        private string hardIronOffsetXField;

        private string hardIronOffsetYField;

        private string hardIronOffsetZField;

        private GPSTimeType calibrationTimeField;

        private string idField;

        private System.DateTime timeStampField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public magneticCalibrationDeviceType Device
        {
            get => deviceField;
            set => deviceField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SerialNumber
        {
            get => serialNumberField;
            set => serialNumberField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public magneticSensorCalibDimensionType CalibrationType
        {
            get => calibrationTypeField;
            set => calibrationTypeField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CalibrationTypeSpecified
        {
            get => calibrationTypeFieldSpecified;
            set => calibrationTypeFieldSpecified = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public tiltEventType Event
        {
            get => eventField;
            set => eventField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public tiltSensorStatusType SensorStatus
        {
            get => sensorStatusField;
            set => sensorStatusField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HardIronOffsetX
        {
            get => hardIronOffsetXField;
            set => hardIronOffsetXField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HardIronOffsetY
        {
            get => hardIronOffsetYField;
            set => hardIronOffsetYField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HardIronOffsetZ
        {
            get => hardIronOffsetZField;
            set => hardIronOffsetZField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GPSTimeType CalibrationTime
        {
            get => calibrationTimeField;
            set => calibrationTimeField = value;
        }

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
        public bool DeviceSpecified => !object.Equals(deviceField, null);

        /// <remarks/>
        public bool SerialNumberSpecified => !object.Equals(serialNumberField, null);

        /// <remarks/>
        public bool EventSpecified => !object.Equals(eventField, null);

        /// <remarks/>
        public bool SensorStatusSpecified => !object.Equals(sensorStatusField, null);

        /// <remarks/>
        public bool HardIronOffsetXSpecified => !object.Equals(hardIronOffsetXField, null);

        /// <remarks/>
        public bool HardIronOffsetYSpecified => !object.Equals(hardIronOffsetYField, null);

        /// <remarks/>
        public bool HardIronOffsetZSpecified => !object.Equals(hardIronOffsetZField, null);

        /// <remarks/>
        public bool CalibrationTimeSpecified => !object.Equals(calibrationTimeField, null);

        /// <remarks/>
        public bool TimeStampSpecified => !object.Equals(timeStampField, null);
    }
}
