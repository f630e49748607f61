using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CoordinateTypeCoordinatesLocal
    {

        private CartesianCoordinateType cartesianField;

        private GeodeticCoordinateType geodeticField;

        private GridCoordinateType gridField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public CartesianCoordinateType Cartesian
        {
            get
            {
                return cartesianField;
            }
            set
            {
                cartesianField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public GeodeticCoordinateType Geodetic
        {
            get
            {
                return geodeticField;
            }
            set
            {
                geodeticField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public GridCoordinateType Grid
        {
            get
            {
                return gridField;
            }
            set
            {
                gridField = value;
            }
        }
    }
}
