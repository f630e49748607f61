using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [XmlInclude(typeof(SphereType))]
    [XmlInclude(typeof(CylinderType))]
    [XmlInclude(typeof(ConeType))]
    public class AbstractGriddedSurfaceType : AbstractParametricCurveSurfaceType
    {
        private AbstractGriddedSurfaceTypeRow[] rowField;
        private string rowsField;
        private string columnsField;

        [XmlElement("row", Order = 0)]
        public AbstractGriddedSurfaceTypeRow[] row
        {
            get
            {
                return rowField;
            }
            set
            {
                rowField = value;
            }
        }

        [XmlElement(DataType = "integer", Order = 1)]
        public string rows
        {
            get
            {
                return rowsField;
            }
            set
            {
                rowsField = value;
            }
        }

        [XmlElement(DataType = "integer", Order = 2)]
        public string columns
        {
            get
            {
                return columnsField;
            }
            set
            {
                columnsField = value;
            }
        }
    }
}
