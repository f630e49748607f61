using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [XmlRoot("lineStringProperty", Namespace = "http://www.opengis.net/gml", IsNullable = false)]
    [Serializable]
    public class LineStringPropertyType
    {

        private LineStringType lineStringField;

        private string remoteSchemaField;

        public LineStringPropertyType()
        {
            this.lineStringField = new LineStringType();
        }

        [XmlElement(Order = 0)]
        public LineStringType LineString
        {
            get
            {
                return this.lineStringField;
            }
            set
            {
                this.lineStringField = value;
            }
        }

        [XmlAttribute(Form = XmlSchemaForm.Qualified, DataType = "anyURI")]
        public string remoteSchema
        {
            get
            {
                return this.remoteSchemaField;
            }
            set
            {
                this.remoteSchemaField = value;
            }
        }

        public bool LineStringSpecified
        {
            get
            {
                return !object.Equals(this.lineStringField, null);
            }
        }

        public bool remoteSchemaSpecified
        {
            get
            {
                return !object.Equals(this.remoteSchemaField, null);
            }
        }
    }
}
