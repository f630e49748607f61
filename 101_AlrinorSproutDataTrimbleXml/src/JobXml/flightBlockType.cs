using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class flightBlockType
    {
        private flightPlanType flightPlanField;
        
        private flightBlockTypeStationList stationListField;
        
        private string nameField;
        
        private System.DateTime startTimeField;
        
        private System.DateTime endTimeField;
        
        public flightBlockType()
        {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public flightPlanType FlightPlan
        {
            get
            {
                return this.flightPlanField;
            }
            set
            {
                this.flightPlanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public flightBlockTypeStationList StationList
        {
            get
            {
                return this.stationListField;
            }
            set
            {
                this.stationListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime startTime
        {
            get
            {
                return this.startTimeField;
            }
            set
            {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime endTime
        {
            get
            {
                return this.endTimeField;
            }
            set
            {
                this.endTimeField = value;
            }
        }
        
        public bool FlightPlanSpecified
        {
            get
            {
                return !object.Equals(this.flightPlanField, null);
            }
        }
        
        public bool StationListSpecified
        {
            get
            {
                return !object.Equals(this.stationListField, null);
            }
        }
        
        public bool nameSpecified
        {
            get
            {
                return !object.Equals(this.nameField, null);
            }
        }

        public bool startTimeSpecified
        {
            get
            {
                return !object.Equals(this.startTimeField, null);
            }
        }

        public bool endTimeSpecified
        {
            get
            {
                return !object.Equals(this.endTimeField, null);
            }
        }
    }

}
