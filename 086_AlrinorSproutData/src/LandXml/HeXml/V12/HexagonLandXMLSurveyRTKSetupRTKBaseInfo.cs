/*
 * Holds two optional RTK base settings as attributes of an anonymous HeXML 1.2 element. Each value
 * has a Specified flag that decides whether it is read or written.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// The RTK base settings of a survey RTK setup: the LBL and MSAS switches.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    public class HexagonLandXMLSurveyRTKSetupRTKBaseInfo
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LBLEnabled { get; set; }

        /// <summary>
        /// When false, LBLEnabled is left out of the XML even if it is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LBLEnabledSpecified { get; set; }

        /// <summary>
        /// Typed as int, so it is written as a number rather than as true or false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MSASEnabled { get; set; }

        /// <summary>
        /// Set when MSASEnabled was present in the input. When it is unset, MSASEnabled reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MSASEnabledSpecified { get; set; }
    }
}
