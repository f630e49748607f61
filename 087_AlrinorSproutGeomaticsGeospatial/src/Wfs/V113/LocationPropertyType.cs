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
    [XmlInclude(typeof(PriorityLocationPropertyType))]
    public class LocationPropertyType {
        private object itemField;

        private string remoteSchemaField;

        [XmlElement("LocationString", typeof(StringOrRefType), Order=0)]
        [XmlElement("_Geometry", typeof(AbstractGeometryType), Order=0)]
        [XmlElement("Null", typeof(string), Order=0)]
        [XmlElement("LocationKeyWord", typeof(CodeType1), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [XmlAttribute(Form=XmlSchemaForm.Qualified, DataType="anyURI")]
        public string remoteSchema {
            get {
                return this.remoteSchemaField;
            }
            set {
                this.remoteSchemaField = value;
            }
        }

        public bool ItemSpecified {
            get {
                return !object.Equals(this.itemField, null);
            }
        }

        public bool remoteSchemaSpecified {
            get {
                return !object.Equals(this.remoteSchemaField, null);
            }
        }
    }
}
