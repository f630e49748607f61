/*
 * Serializable UnsymParaCurve element with two double attributes, lengthIn and lengthOut, and the
 * element's own text.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class UnsymParaCurve
    {
        /// <summary>
        /// Value-type attributes with no Specified flag are always written, and a missing attribute
        /// reads as 0.
        /// </summary>
        [XmlAttribute]
        public double lengthIn { get; set; }

        /// <summary>
        /// The text content is bound as strings and not parsed into numbers, so callers must parse
        /// it themselves.
        /// </summary>
        [XmlText]
        public string[] Text { get; set; }

        [XmlAttribute]
        public double lengthOut { get; set; }
    }
}
