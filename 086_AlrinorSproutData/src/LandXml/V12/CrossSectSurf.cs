/*
 * Binds a CrossSectSurf element. It holds a name, an optional state attribute, Feature children
 * and PntList2D children whose text is kept as raw strings.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class CrossSectSurf
    {
        /// <summary>
        /// Each PntList2D element's text lands unparsed in one array entry. Splitting it into
        /// coordinates is left to whatever reads this array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PntList2D")]
        public string[] PntList2D { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature[] Feature { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state { get; set; }

        /// <summary>
        /// Controls whether state is written: only when this is true. On read the flag is set true
        /// when the state attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified { get; set; }
    }
}
