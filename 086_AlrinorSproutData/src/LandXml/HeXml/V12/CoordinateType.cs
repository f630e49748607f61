/*
 * Wraps one Coordinates child element. The class is partial, so the GeodeticDatum, HeightKind and
 * Type attributes declared with it are written on the same element.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable=false)]
    public partial class CoordinateType
    {
        public CoordinateTypeCoordinates Coordinates { get; set; }
    }
}
