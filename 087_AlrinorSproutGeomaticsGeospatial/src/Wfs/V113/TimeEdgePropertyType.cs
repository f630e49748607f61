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
    public class TimeEdgePropertyType {
        
        private TimeEdgeType timeEdgeField;
        
        private string remoteSchemaField;
        
        public TimeEdgePropertyType() {
            this.timeEdgeField = new TimeEdgeType();
        }
        
        [XmlElementAttribute(Order=0)]
        public TimeEdgeType TimeEdge {
            get {
                return this.timeEdgeField;
            }
            set {
                this.timeEdgeField = value;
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

        public bool TimeEdgeSpecified {
            get {
                return !object.Equals(this.timeEdgeField, null);
            }
        }

        public bool remoteSchemaSpecified {
            get {
                return !object.Equals(this.remoteSchemaField, null);
            }
        }
    }
}
