/*
 * Maps a CgPoints element that can nest further CgPoints groups and carries a pntRef attribute.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    [DesignerCategory("code")]
    public class CgPoints
    {
        /// <summary>
        /// The element name is CgPoints although the property is CgPoints1; nested groups fill this
        /// array in document order.
        /// </summary>
        [XmlElement("CgPoints")]
        public CgPoints[] CgPoints1 { get; set; }

        private string pntRefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef {
            get {
                return this.pntRefField;
            }
            set {
                this.pntRefField = value;
            }
        }
    }
}
