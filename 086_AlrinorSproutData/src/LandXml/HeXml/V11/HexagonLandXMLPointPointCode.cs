/*
 * Maps a point's code element with codeDesc and codeGroup attributes. The partial declaration
 * joins these with the attribute sets, codeType, remark and valueOf from HeXml11.Members.cs.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLPointPointCode
    {
        /// <summary>
        /// Both attributes are text and stay null when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeDesc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeGroup { get; set; }
    }
}
