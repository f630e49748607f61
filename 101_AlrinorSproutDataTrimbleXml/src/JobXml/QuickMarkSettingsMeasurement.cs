using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class QuickMarkSettingsMeasurement
    {

        private string horizontalPrecisionField;

        private string verticalPrecisionField;

        private booleanType autoPrecisionsField;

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
        public bool AutoPrecisionsSpecified
        {
            get
            {
                return !object.Equals(this.autoPrecisionsField, null);
            }
        }
    }

}
