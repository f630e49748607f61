/*
 * Maps a Contour element: its elevation and spiral attributes and one PntList2D child element.
 */
namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable = false)]
    public class Contour
    {
        /// <summary>
        /// The point list stays one string; nothing here splits it into coordinates.
        /// </summary>
        [XmlElementAttribute()]
        public string PntList2D { get; set; }

        /// <summary>
        /// elev has no Specified flag, so it is always written and reads as 0 when absent.
        /// </summary>
        [XmlAttributeAttribute()]
        public double elev { get; set; }

        private string spiralField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spiral {
            get {
                return this.spiralField;
            }
            set {
                this.spiralField = value;
            }
        }
    }
}
