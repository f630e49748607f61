using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class RTKControlSettingsMeasurement
    {

        private string numberOfMeasurementsField;

        private string horizontalPrecisionField;

        private string verticalPrecisionField;

        private booleanType autoStorePointField;

        private booleanType autoPrecisionsField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumberOfMeasurements
        {
            get
            {
                return this.numberOfMeasurementsField;
            }
            set
            {
                this.numberOfMeasurementsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalPrecision
        {
            get
            {
                return this.horizontalPrecisionField;
            }
            set
            {
                this.horizontalPrecisionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalPrecision
        {
            get
            {
                return this.verticalPrecisionField;
            }
            set
            {
                this.verticalPrecisionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType AutoStorePoint
        {
            get
            {
                return this.autoStorePointField;
            }
            set
            {
                this.autoStorePointField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType AutoPrecisions
        {
            get
            {
                return this.autoPrecisionsField;
            }
            set
            {
                this.autoPrecisionsField = value;
            }
        }

        public bool NumberOfMeasurementsSpecified
        {
            get
            {
                return !object.Equals(this.numberOfMeasurementsField, null);
            }
        }

        public bool HorizontalPrecisionSpecified
        {
            get
            {
                return !object.Equals(this.horizontalPrecisionField, null);
            }
        }

        public bool VerticalPrecisionSpecified
        {
            get
            {
                return !object.Equals(this.verticalPrecisionField, null);
            }
        }
        public bool AutoStorePointSpecified
        {
            get
            {
                return !object.Equals(this.autoStorePointField, null);
            }
        }

        public bool AutoPrecisionsSpecified
        {
            get
            {
                return !object.Equals(this.autoPrecisionsField, null);
            }
        }
    }

}
