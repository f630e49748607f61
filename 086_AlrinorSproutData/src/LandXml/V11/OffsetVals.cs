/*
 * Carries three optional offsets, in/out, left/right and up/down, as double attributes of an
 * OffsetVals element.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public class OffsetVals
    {
        /// <summary>
        /// Each offset is paired with a Specified flag. XmlSerializer writes the attribute only
        /// while its flag is true and sets the flag true on read, so a zero offset stays distinct
        /// from a missing one. For example, offsetUpDown = 0 with offsetUpDownSpecified = true
        /// writes offsetUpDown="0", while the same value with the flag false writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetInOut { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetInOutSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetLeftRight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetLeftRightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetUpDown { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetUpDownSpecified { get; set; }
    }
}
