/*
 * Maps an unsymmetrical parabolic curve with a lengthIn attribute, a string length attribute and
 * its unparsed text content.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [DesignerCategory("code")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable = false)]
    public class UnsymParaCurve
    {
        /// <summary>
        /// lengthIn has no Specified flag, so it is always written, as 0 when unset.
        /// </summary>
        [XmlAttribute]
        public double lengthIn { get; set; }

        [XmlText]
        public string[] Text { get; set; }

        /// <summary>
        /// length is held as a string, so it is passed through unchanged and is not parsed as a
        /// number.
        /// </summary>
        private string lengthField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
    }
}
