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
    public class CalibrationCheckRecord
    {

        private string instrumentHeightField;

        private rawInstTargetHeightType rawInstrumentHeightField;

        private string instrumentIDField;

        private string distanceToWallField;

        private string floorTargetDistanceToWallField;

        private string wallTargetHeightField;

        private string idField;

        private System.DateTime timeStampField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentHeight
        {
            get => instrumentHeightField;
            set => instrumentHeightField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public rawInstTargetHeightType RawInstrumentHeight
        {
            get => rawInstrumentHeightField;
            set => rawInstrumentHeightField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentID
        {
            get => instrumentIDField;
            set => instrumentIDField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DistanceToWall
        {
            get => distanceToWallField;
            set => distanceToWallField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FloorTargetDistanceToWall
        {
            get => floorTargetDistanceToWallField;
            set => floorTargetDistanceToWallField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WallTargetHeight
        {
            get => wallTargetHeightField;
            set => wallTargetHeightField = value;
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
        public bool InstrumentHeightSpecified => !object.Equals(instrumentHeightField, null);

        /// <remarks/>
        public bool RawInstrumentHeightSpecified => !object.Equals(rawInstrumentHeightField, null);

        /// <remarks/>
        public bool InstrumentIDSpecified => !object.Equals(instrumentIDField, null);

        /// <remarks/>
        public bool DistanceToWallSpecified => !object.Equals(distanceToWallField, null);

        /// <remarks/>
        public bool FloorTargetDistanceToWallSpecified => !object.Equals(floorTargetDistanceToWallField, null);

        /// <remarks/>
        public bool WallTargetHeightSpecified => !object.Equals(wallTargetHeightField, null);

        /// <remarks/>
        public bool TimeStampSpecified => !object.Equals(timeStampField, null);
    }
}
