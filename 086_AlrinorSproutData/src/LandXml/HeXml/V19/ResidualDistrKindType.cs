/*
 * Residual distribution kinds for HeXML 1.9 whose XML texts contain spaces and symbols, so each
 * member carries an XmlEnum attribute mapping a legal identifier to the exact text.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// Example: distributionwith1distance32 is written and read as "distribution with
    /// 1/distance^(3/2)"; the member name itself never appears in the XML, and nodistribution, the
    /// zero member, is the default.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public enum ResidualDistrKindType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no distribution")]
        nodistribution,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("distribution with 1/distance")]
        distributionwith1distance,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("distribution with 1/distance^2")]
        distributionwith1distance2,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("distribution with 1/distance^(3/2)")]
        distributionwith1distance32,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("multi quadratic distribution")]
        multiquadraticdistribution,
    }
}
