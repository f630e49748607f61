/*
 * Binds the CrossSectPnt element by extending PointType. It adds a dataFormat attribute and string
 * x and y attributes, so each point carries the inherited point content plus these values.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    [Serializable]
    public class CrossSectPnt : PointType
    {
        /// <summary>
        /// DefaultValue affects writing only: the attribute is left out when the value equals
        /// OffsetElevation. It does not set the property's starting value, which is the enum's zero
        /// value.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(dataFormatType.OffsetElevation)]
        public dataFormatType dataFormat { get; set; }

        /// <summary>
        /// x and y are kept as raw strings, so no numeric parsing or checking happens on read or
        /// write.
        /// </summary>
        private string xField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }

        private string yField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
    }
}
