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
    public class DirectionPropertyType {

        private object itemField;

        private string remoteSchemaField;

        [XmlElement("CompassPoint", typeof(CompassPointEnumeration), Order=0)]
        [XmlElement("DirectionKeyword", typeof(CodeType1), Order=0)]
        [XmlElement("DirectionVector", typeof(DirectionVectorType), Order=0)]
        [XmlElement("DirectionString", typeof(StringOrRefType), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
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
