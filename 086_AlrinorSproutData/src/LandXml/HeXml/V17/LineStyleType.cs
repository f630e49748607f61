/*
 * Line styles used by the style, lineStyle and codeLinework attributes of the parcel and plan
 * feature classes.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public enum LineStyleType
    {
        /// <remarks/>
        Solid,
        /// <remarks/>
        Dash,
        /// <remarks/>
        Dot,
        /// <remarks/>
        DashDot,
        /// <remarks/>
        DashDotDot,
        /// <summary>
        /// notSet is the last member, with value 5, and is written as notSet. The default stays
        /// Solid, at 0.
        /// </summary>
        notSet,
    }
}
