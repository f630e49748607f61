namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    public class TimePeriodPropertyType {

        private TimePeriodType timePeriodField;

        private string remoteSchemaField;

        public TimePeriodPropertyType() {
            this.timePeriodField = new TimePeriodType();
        }

        [XmlElement(Order=0)]
        public TimePeriodType TimePeriod {
            get {
                return this.timePeriodField;
            }
            set {
                this.timePeriodField = value;
            }
        }

        [XmlAttribute(DataType="anyURI", Form=XmlSchemaForm.Qualified)]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }

        public bool TimePeriodSpecified {
            get {
                return !object.Equals(this.timePeriodField, null);
            }
        }
        
        public bool remoteSchemaSpecified {
            get {
                return !object.Equals(this.remoteSchemaField, null);
            }
        }
    }
}
