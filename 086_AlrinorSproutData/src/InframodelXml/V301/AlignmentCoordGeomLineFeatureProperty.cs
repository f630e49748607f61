using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    public class AlignmentCoordGeomLineFeatureProperty
    {
        private InframodelCoordGeomLineLabelType labelField;

        private string valueField;

        [XmlAttribute]
        public InframodelCoordGeomLineLabelType label
        {
            get
            {
                return labelField;
            }
            set
            {
                labelField = value;
            }
        }

        [XmlAttribute]
        public string value
        {
            get
            {
                return valueField;
            }
            set
            {
                valueField = value;
            }
        }

        public bool labelSpecified => !object.Equals(labelField, null);

        public bool valueSpecified => !object.Equals(valueField, null);
    }
}
