/*
 * Imperial flow-rate units for LandXML 1.1. The US_ and IMP_ prefixes keep US and imperial gallons
 * apart, and each name, underscore included, is the exact XML text.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// None of the members has an explicit number, so US_gallonPerDay is 0 and cubicFeetSecond is
    /// 6.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public enum impFlow
    {
        /// <remarks/>
        US_gallonPerDay,
        /// <remarks/>
        IMP_gallonPerDay,
        /// <remarks/>
        cubicFeetDay,
        /// <remarks/>
        US_gallonPerMinute,
        /// <remarks/>
        IMP_gallonPerMinute,
        /// <remarks/>
        acreFeetDay,
        /// <remarks/>
        cubicFeetSecond,
    }
}
