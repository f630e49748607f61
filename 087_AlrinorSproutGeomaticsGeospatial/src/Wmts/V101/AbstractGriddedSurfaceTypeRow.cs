using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml", AnonymousType = true)]
    public class AbstractGriddedSurfaceTypeRow
    {
        private DirectPositionListType posListField;
        private object[] itemsField;

        [XmlElement(Order = 0)]
        public DirectPositionListType posList
        {
            get
            {
                return posListField;
            }
            set
            {
                posListField = value;
            }
        }

        [XmlElement("pointProperty", typeof(PointPropertyType), Order = 1)]
        [XmlElement("pos", typeof(DirectPositionType), Order = 1)]
        public object[] Items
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
    }
}
