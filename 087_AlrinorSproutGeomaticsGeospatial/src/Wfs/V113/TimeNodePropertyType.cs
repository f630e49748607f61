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
    public class TimeNodePropertyType {
        
        private TimeNodeType timeNodeField;
        
        private string remoteSchemaField;
        
        public TimeNodePropertyType() {
            this.timeNodeField = new TimeNodeType();
        }
        
        [XmlElementAttribute(Order=0)]
        public TimeNodeType TimeNode {
            get {
                return this.timeNodeField;
            }
            set {
                this.timeNodeField = value;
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

        public bool TimeNodeSpecified {
            get {
                return !object.Equals(this.timeNodeField, null);
            }
        }
        
        public bool remoteSchemaSpecified {
            get {
                return !object.Equals(this.remoteSchemaField, null);
            }
        }
    }
}
