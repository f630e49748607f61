/*
 * Enumerates the HeXML 1.2 customized projection kinds, pairing each member with the exact text
 * XmlSerializer uses. Names with spaces or punctuation need XmlEnum, while Swiss, Hungarian and
 * Dutch serialize as their own names.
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
    public enum CustomizedProjectionKind
    {
        Swiss,
        /// <summary>
        /// An unset field holds Swiss, the first member. NewZealand is read only from "New
        /// Zealand".
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("New Zealand")]
        NewZealand,
        [System.Xml.Serialization.XmlEnumAttribute("Malayan RSO")]
        MalayanRSO,
        Hungarian,
        Dutch,
        /// <summary>
        /// The XML text is spelled "Finish KKJ", and a document must match it exactly to read back
        /// as FinishKKJ.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("Finish KKJ")]
        FinishKKJ,
        [System.Xml.Serialization.XmlEnumAttribute("Swiss 95")]
        Swiss95,
        [System.Xml.Serialization.XmlEnumAttribute("DK Bornholm")]
        DKBornholm,
        [System.Xml.Serialization.XmlEnumAttribute("DK Jylland")]
        DKJylland,
        [System.Xml.Serialization.XmlEnumAttribute("DK Sjelland")]
        DKSjelland,
        [System.Xml.Serialization.XmlEnumAttribute("SK Krovak")]
        SKKrovak,
        [System.Xml.Serialization.XmlEnumAttribute("Romania ST70")]
        RomaniaST70,
        [System.Xml.Serialization.XmlEnumAttribute("DK S34 Bornholm")]
        DKS34Bornholm,
        [System.Xml.Serialization.XmlEnumAttribute("DK S34 Jylland")]
        DKS34Jylland,
        [System.Xml.Serialization.XmlEnumAttribute("DK S34 Sjelland")]
        DKS34Sjelland,
        /// <summary>
        /// The C# name CzechSJTSK drops the hyphen of "Czech S-JTSK", so the XmlEnum text is the
        /// only form that is read.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("Czech S-JTSK")]
        CzechSJTSK,
    }
}
