using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    [XmlInclude(typeof(SphereType))]
    [XmlInclude(typeof(CylinderType))]
    [XmlInclude(typeof(ConeType))]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    [DesignerCategory("code")]
    [Serializable]
    public class AbstractGriddedSurfaceType : AbstractParametricCurveSurfaceType
    {
        private AbstractGriddedSurfaceTypeRow[] rowField;

        private string rowsField;

        private string columnsField;

        [XmlElement("row")]
        public AbstractGriddedSurfaceTypeRow[] row
        {
            get
            {
                return this.rowField;
            }
            set
            {
                this.rowField = value;
            }
        }

        [XmlElement(DataType = "integer")]
        public string rows
        {
            get
            {
                return this.rowsField;
            }
            set
            {
                this.rowsField = value;
            }
        }

        [XmlElement(DataType = "integer")]
        public string columns
        {
            get
            {
                return this.columnsField;
            }
            set
            {
                this.columnsField = value;
            }
        }
    }
}
