using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class KnotType
    {
        private double valueField;

        private string multiplicityField;

        private double weightField;

        [XmlElement(Order = 0)]
        public double value
        {
            get => this.valueField;
            set => this.valueField = value;
        }

        [XmlElement(DataType = "nonNegativeInteger", Order = 1)]
        public string multiplicity
        {
            get => this.multiplicityField;
            set => this.multiplicityField = value;
        }

        [XmlElement(Order = 2)]
        public double weight
        {
            get => this.weightField;
            set => this.weightField = value;
        }

        public bool valueSpecified => !object.Equals(this.valueField, null);

        public bool multiplicitySpecified => this.multiplicityField != null;

        public bool weightSpecified => !object.Equals(this.weightField, null);
    }
}
