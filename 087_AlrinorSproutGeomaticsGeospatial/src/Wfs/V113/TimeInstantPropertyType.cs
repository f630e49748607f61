namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class TimeInstantPropertyType {
        
        private TimeInstantType timeInstantField;
        
        private string remoteSchemaField;
        
        public TimeInstantPropertyType() {
            this.timeInstantField = new TimeInstantType();
        }
        
        [XmlElementAttribute(Order=0)]
        public TimeInstantType TimeInstant {
            get {
                return this.timeInstantField;
            }
            set {
                this.timeInstantField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="anyURI", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }

        public bool TimeInstantSpecified {
            get {
                return !object.Equals(this.timeInstantField, null);
            }
        }
        
        public bool remoteSchemaSpecified {
            get {
                return !object.Equals(this.remoteSchemaField, null);
            }
        }
    }
}
