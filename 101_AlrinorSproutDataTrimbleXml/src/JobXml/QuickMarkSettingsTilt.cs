using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class QuickMarkSettingsTilt
    {

        private booleanType tiltWarningsField;

        private string tiltLimitField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType TiltWarnings
        {
            get
            {
                return this.tiltWarningsField;
            }
            set
            {
                this.tiltWarningsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TiltLimit
        {
            get
            {
                return this.tiltLimitField;
            }
            set
            {
                this.tiltLimitField = value;
            }
        }

        public bool TiltWarningsSpecified
        {
            get
            {
                return !object.Equals(this.tiltWarningsField, null);
            }
        }
        
        public bool TiltLimitSpecified
        {
            get
            {
                return !object.Equals(this.tiltLimitField, null);
            }
        }
    }
}
