/*
 * Maps a barycentre element of HeXML 1.3 onto two double attributes named x and y.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// The barycentre of a 1D approximation: its first and second coordinate.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    public class Approx1DTransformationTypeBarycentre
    {
        /// <summary>
        /// Written as x. Being a double with no Specified flag, it is always emitted and reads 0
        /// when missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("x")]
        public double Item { get; set; }

        /// <summary>
        /// Written as y. The same rules apply as for Item.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("y")]
        public double Item1 { get; set; }
    }
}
