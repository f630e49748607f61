using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/gml")]
    [DesignerCategory("code")]
    [Serializable]
    public class AbstractGriddedSurfaceTypeRow
    {
        private DirectPositionListType posListField;

        private DirectPositionType[] posField;

        private PointPropertyType[] pointPropertyField;

        public DirectPositionListType posList
        {
            get
            {
                return this.posListField;
            }
            set
            {
                this.posListField = value;
            }
        }

        [XmlElement("pos")]
        public DirectPositionType[] pos
        {
            get
            {
                return this.posField;
            }
            set
            {
                this.posField = value;
            }
        }

        [XmlElement("pointProperty")]
        public PointPropertyType[] pointProperty
        {
            get
            {
                return this.pointPropertyField;
            }
            set
            {
                this.pointPropertyField = value;
            }
        }
    }
}
