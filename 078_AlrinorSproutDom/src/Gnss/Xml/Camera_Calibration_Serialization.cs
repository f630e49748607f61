#pragma warning disable 1591
#pragma warning disable 1570
#pragma warning disable 1687

namespace Alrinor.Sprout.Dom.Gnss.Xml
{
    using System.Xml.Serialization;
    using System;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://selviza.com/sprout/schema/GNSSAntenna-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://selviza.com/sprout/schema/GNSSAntenna-1.0", IsNullable = false)]
    public enum AntennaCalibrationMethod
    {
        /// <remarks/>
        Unknown,

        /// <remarks/>
        Chamber,

        /// <remarks/>
        Field,

        /// <remarks/>
        Robot,

        /// <remarks/>
        Copied,

        /// <remarks/>
        Converted,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://selviza.com/sprout/schema/GNSSAntenna-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://selviza.com/sprout/schema/GNSSAntenna-1.0", IsNullable = false)]
    public enum AntennaCorrectionKind
    {
        /// <remarks/>
        Unknown,

        /// <remarks/>
        Absolute,

        /// <remarks/>
        Relative,
    }
}
#pragma warning restore 1591
#pragma warning restore 1570
#pragma warning restore 1687
