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
    public partial class CoordinateTypeCoordinates
    {

        private CoordinateTypeCoordinatesWGS84 wGS84Field;

        private CoordinateTypeCoordinatesLocal localField;

        private CoordSysKind originalCoordSysKindField;

        private GeodeticDatumKind originalGeodeticDatumKindField;

        private HeightKindType originalHeightKindField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public CoordinateTypeCoordinatesWGS84 WGS84
        {
            get
            {
                return wGS84Field;
            }
            set
            {
                wGS84Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public CoordinateTypeCoordinatesLocal Local
        {
            get
            {
                return localField;
            }
            set
            {
                localField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysKind originalCoordSysKind
        {
            get
            {
                return originalCoordSysKindField;
            }
            set
            {
                originalCoordSysKindField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind originalGeodeticDatumKind
        {
            get
            {
                return originalGeodeticDatumKindField;
            }
            set
            {
                originalGeodeticDatumKindField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType originalHeightKind
        {
            get
            {
                return originalHeightKindField;
            }
            set
            {
                originalHeightKindField = value;
            }
        }
    }
}
