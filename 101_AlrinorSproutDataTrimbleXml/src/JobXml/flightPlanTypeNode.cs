using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class flightPlanTypeNode
    {
        
        private double latitudeField;
        
        private double longitudeField;


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latitude
        {
            get
            {
                return this.latitudeField;
            }
            set
            {
                this.latitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double longitude
        {
            get
            {
                return this.longitudeField;
            }
            set
            {
                this.longitudeField = value;
            }
        }

        public bool latitudeSpecified
        {
            get
            {
                return !object.Equals(this.latitudeField, null);
            }
        }
        
        public bool longitudeSpecified
        {
            get
            {
                return !object.Equals(this.longitudeField, null);
            }
        }
    }

}
