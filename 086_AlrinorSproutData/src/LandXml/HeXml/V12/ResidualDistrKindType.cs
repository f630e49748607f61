/*
 * Lists the residual distribution choices of a HeXML 1.2 transformation. Every member is renamed
 * so that its XML text can carry spaces, slashes and carets.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public enum ResidualDistrKindType
    {
        /// <summary>
        /// This member has value 0, the default of any unset field of this type.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("no distribution")]
        nodistribution,
        [System.Xml.Serialization.XmlEnumAttribute("distribution with 1/distance")]
        distributionwith1distance,
        [System.Xml.Serialization.XmlEnumAttribute("distribution with 1/distance^2")]
        distributionwith1distance2,
        /// <summary>
        /// The XML text is distribution with 1/distance^(3/2). Only the C# name drops the
        /// punctuation, so distributionwith1distance32 round-trips to that exact string.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("distribution with 1/distance^(3/2)")]
        distributionwith1distance32,
        [System.Xml.Serialization.XmlEnumAttribute("multi quadratic distribution")]
        multiquadraticdistribution,
    }
}
