using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TopoPrimitiveArrayAssociationType
    {
        private AbstractTopoPrimitiveType[] itemsField;

        [XmlElement("_TopoPrimitive", Order = 0)]
        public AbstractTopoPrimitiveType[] Items
        {
            get
            {
                return itemsField;
            }
            set
            {
                itemsField = value;
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(itemsField, null);
            }
        }
    }
}
