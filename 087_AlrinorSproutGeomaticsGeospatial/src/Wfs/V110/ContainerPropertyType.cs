using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ContainerPropertyType
    {
        private AbstractTopoPrimitiveType itemField;

        private string remoteSchemaField;

        [XmlElement("Face", typeof(FaceType), Order = 0)]
        [XmlElement("TopoSolid", typeof(TopoSolidType), Order = 0)]
        public AbstractTopoPrimitiveType Item
        {
            get
            {
                return itemField;
            }
            set
            {
                itemField = value;
            }
        }

        [XmlAttribute(DataType = "anyURI", Form = XmlSchemaForm.Qualified)]
        public string remoteSchema
        {
            get
            {
                return remoteSchemaField;
            }
            set
            {
                remoteSchemaField = value;
            }
        }

        public bool ItemSpecified
        {
            get
            {
                return !object.Equals(itemField, null);
            }
        }

        public bool remoteSchemaSpecified
        {
            get
            {
                return !object.Equals(remoteSchemaField, null);
            }
        }
    }
}
