/*
 * Holds the numeric and height-kind parameters of an Approx1DTransformation element, each written
 * by XmlSerializer as an XML attribute of that element.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [DesignerCategory("code")]
    public partial class Approx1DTransformationType
    {
        /// <summary>
        /// A double attribute with no Specified flag is always written, so an unset parA appears as
        /// "0". A missing attribute reads back as 0.
        /// </summary>
        [XmlAttribute]
        public double parA { get; set; }

        [XmlAttribute]
        public double parB { get; set; }

        [XmlAttribute]
        public double parC { get; set; }

        [XmlAttribute]
        public double X0 { get; set; }

        [XmlAttribute]
        public double Y0 { get; set; }

        [XmlAttribute]
        public HeightKindType heightKind { get; set; }
    }
}
