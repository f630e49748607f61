using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.0", IsNullable = false)]
    public class SpeedStation
    {

        private double stationField;

        private double speedField;

        private bool speedFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double station
        {
            get
            {
                return this.stationField;
            }
            set
            {
                this.stationField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double speed
        {
            get
            {
                return this.speedField;
            }
            set
            {
                this.speedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool speedSpecified
        {
            get
            {
                return this.speedFieldSpecified;
            }
            set
            {
                this.speedFieldSpecified = value;
            }
        }

        public bool stationSpecified
        {
            get
            {
                return !object.Equals(this.stationField, null);
            }
        }
    }
}
