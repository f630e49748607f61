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
    public class ImagePairRecord
    {

        private string calibrationCheckIDField;

        private calibrationImageDetailsType leftImageField;

        private calibrationImageDetailsType rightImageField;

        private string idField;

        private System.DateTime timeStampField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CalibrationCheckID
        {
            get => calibrationCheckIDField;
            set => calibrationCheckIDField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calibrationImageDetailsType LeftImage
        {
            get => leftImageField;
            set => leftImageField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calibrationImageDetailsType RightImage
        {
            get => rightImageField;
            set => rightImageField = value;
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
        public bool CalibrationCheckIDSpecified => !object.Equals(calibrationCheckIDField, null);

        /// <remarks/>
        public bool LeftImageSpecified => !object.Equals(leftImageField, null);

        /// <remarks/>
        public bool RightImageSpecified => !object.Equals(rightImageField, null);

        /// <remarks/>
        public bool TimeStampSpecified => !object.Equals(timeStampField, null);
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [Serializable]
    public class calibrationImageDetailsType
    {

        private string cameraRecord2IDField;

        private string fileNameField;

        private string widthField;

        private string heightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CameraRecord2ID
        {
            get => cameraRecord2IDField;
            set => cameraRecord2IDField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FileName
        {
            get => fileNameField;
            set => fileNameField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string Width
        {
            get => widthField;
            set => widthField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string Height
        {
            get => heightField;
            set => heightField = value;
        }

        /// <remarks/>
        public bool CameraRecord2IDSpecified => !object.Equals(cameraRecord2IDField, null);

        /// <remarks/>
        public bool FileNameSpecified => !object.Equals(fileNameField, null);

        /// <remarks/>
        public bool WidthSpecified => !object.Equals(widthField, null);

        /// <remarks/>
        public bool HeightSpecified => !object.Equals(heightField, null);
    }
}
