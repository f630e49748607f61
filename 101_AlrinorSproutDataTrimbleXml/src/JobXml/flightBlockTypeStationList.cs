using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class flightBlockTypeStationList
    {

        private string[] stationIDField;

        [System.Xml.Serialization.XmlElementAttribute("StationID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] StationID
        {
            get
            {
                return this.stationIDField;
            }
            set
            {
                this.stationIDField = value;
            }
        }

        public bool StationIDSpecified
        {
            get
            {
                return !object.Equals(this.stationIDField, null);
            }
        }
    }
}
