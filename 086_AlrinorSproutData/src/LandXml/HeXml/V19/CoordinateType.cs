using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CoordinateType
    {
        private CoordinateTypeCoordinates coordinatesField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public CoordinateTypeCoordinates Coordinates
        {
            get
            {
                return coordinatesField;
            }
            set
            {
                coordinatesField = value;
            }
        }
    }
}
