using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GNSSTiltCompensatedPointSettingsTilt
    {

        private string tiltAutoMeasureLimitField;

        private booleanType tiltAutoMeasureField;

        private booleanType autoAbandonField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TiltAutoMeasureLimit
        {
            get
            {
                return this.tiltAutoMeasureLimitField;
            }
            set
            {
                this.tiltAutoMeasureLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType TiltAutoMeasure
        {
            get
            {
                return this.tiltAutoMeasureField;
            }
            set
            {
                this.tiltAutoMeasureField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType AutoAbandon
        {
            get
            {
                return this.autoAbandonField;
            }
            set
            {
                this.autoAbandonField = value;
            }
        }

        public bool TiltAutoMeasureLimitSpecified
        {
            get
            {
                return !object.Equals(this.tiltAutoMeasureLimitField, null);
            }
        }
        
        public bool TiltAutoMeasureSpecified
        {
            get
            {
                return !object.Equals(this.tiltAutoMeasureField, null);
            }
        }

        public bool AutoAbandonSpecified
        {
            get
            {
                return !object.Equals(this.autoAbandonField, null);
            }
        }
    }

}
