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
    [XmlInclude(typeof(ValueArrayType))]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CompositeValueType: AbstractGMLType
    {
        private ValuePropertyType[] valueComponentField;

        private ValueArrayPropertyType valueComponentsField;

        public CompositeValueType()
        {
            valueComponentsField = new ValueArrayPropertyType();
        }

        [XmlElement("valueComponent", Order = 0)]
        public ValuePropertyType[] valueComponent
        {
            get
            {
                return valueComponentField;
            }
            set
            {
                valueComponentField = value;
            }
        }

        [XmlElement(Order = 1)]
        public ValueArrayPropertyType valueComponents
        {
            get
            {
                return valueComponentsField;
            }
            set
            {
                valueComponentsField = value;
            }
        }

        public bool valueComponentSpecified
        {
            get
            {
                return !object.Equals(valueComponentField, null);
            }
        }

        public bool valueComponentsSpecified
        {
            get
            {
                return !object.Equals(valueComponentsField, null);
            }
        }
    }
}
