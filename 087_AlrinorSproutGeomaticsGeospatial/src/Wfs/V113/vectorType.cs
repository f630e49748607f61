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
    public class VectorType
    {
        private string srsNameField;

        private string srsDimensionField;

        private double[] textField;

        [XmlAttribute(DataType = "anyURI")]
        public string srsName
        {
            get => this.srsNameField;
            set => this.srsNameField = value;
        }

        [XmlAttribute(DataType = "positiveInteger")]
        public string srsDimension
        {
            get => this.srsDimensionField;
            set => this.srsDimensionField = value;
        }

        [XmlText]
        public double[] Text
        {
            get => this.textField;
            set => this.textField = value;
        }

        public bool srsNameSpecified => this.srsNameField != null;

        public bool srsDimensionSpecified => this.srsDimensionField != null;

        public bool TextSpecified => this.textField != null;
    }
}
