/*
 * Maps a curve element whose content is kept as raw text in Text. Its length attribute has no
 * flag, so it is always written, as 0 when unset.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    [DesignerCategory("code")]
    public class ParaCurve
    {
        [XmlAttribute]
        public double length { get; set; }

        [XmlText]
        public string[] Text { get; set; }
    }
}
