/*
 * Binds a DesignCrossSectSurf element. It holds name and material attributes, an optional
 * closedArea flag and CrossSectPnt children in document order.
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
    public class DesignCrossSectSurf
    {
        [System.Xml.Serialization.XmlElementAttribute("CrossSectPnt")]
        public CrossSectPnt[] CrossSectPnt { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string material { get; set; }

        /// <summary>
        /// When the attribute is missing, both this value and closedAreaSpecified stay false. Check
        /// the flag before treating false as stated.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool closedArea { get; set; }

        /// <summary>
        /// Controls whether closedArea is written: only when this is true. On read it is set true
        /// when the attribute appears.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool closedAreaSpecified { get; set; }
    }
}
