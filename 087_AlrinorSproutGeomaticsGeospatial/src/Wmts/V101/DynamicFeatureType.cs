using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class DynamicFeatureType : AbstractFeatureType
    {
        private TimePrimitivePropertyType validTimeField;

        private HistoryPropertyType historyField;

        private StringOrRefType dataSourceField;

        [XmlElement(Order = 0)]
        public TimePrimitivePropertyType validTime
        {
            get { return this.validTimeField; }
            set { this.validTimeField = value; }
        }

        [XmlElement(Order = 1)]
        public HistoryPropertyType history
        {
            get { return this.historyField; }
            set { this.historyField = value; }
        }

        [XmlElement(Order = 2)]
        public StringOrRefType dataSource
        {
            get { return this.dataSourceField; }
            set { this.dataSourceField = value; }
        }
    }
}
