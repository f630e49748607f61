using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GNSSTiltCompensatedPointSettingsPointOptions
    {

        private string pointNameIncrementField;
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string PointNameIncrement
        {
            get
            {
                return this.pointNameIncrementField;
            }
            set
            {
                this.pointNameIncrementField = value;
            }
        }
        public bool PointNameIncrementSpecified
        {
            get
            {
                return !object.Equals(this.pointNameIncrementField, null);
            }
        }
    }

}
