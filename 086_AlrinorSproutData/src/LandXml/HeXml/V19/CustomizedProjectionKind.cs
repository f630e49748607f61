/*
 * Lists the customised projections that an HeXML 1.9 coordinate system can name, one member for
 * each national or regional variant.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// Members whose XML text contains spaces or a hyphen carry XmlEnum, e.g. CzechSJTSK reads and
    /// writes as "Czech S-JTSK" and DKS34Jylland as "DK S34 Jylland"; Swiss, Hungarian and Dutch
    /// keep their own names. Only the XmlEnum spelling is matched, so FinishKKJ accepts only
    /// "Finish KKJ", and any text not listed fails deserialization. An unset value is Swiss.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public enum CustomizedProjectionKind
    {
        /// <remarks/>
        Swiss,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("New Zealand")]
        NewZealand,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Malayan RSO")]
        MalayanRSO,
        /// <remarks/>
        Hungarian,
        /// <remarks/>
        Dutch,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Finish KKJ")]
        FinishKKJ,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Swiss 95")]
        Swiss95,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DK Bornholm")]
        DKBornholm,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DK Jylland")]
        DKJylland,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DK Sjelland")]
        DKSjelland,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SK Krovak")]
        SKKrovak,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Romania ST70")]
        RomaniaST70,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DK S34 Bornholm")]
        DKS34Bornholm,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DK S34 Jylland")]
        DKS34Jylland,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DK S34 Sjelland")]
        DKS34Sjelland,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Czech S-JTSK")]
        CzechSJTSK,
    }
}
