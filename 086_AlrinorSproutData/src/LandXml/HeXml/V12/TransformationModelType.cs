/*
 * Selects the datum transformation model recorded in HeXML 1.2, or none. Member names are the XML
 * values.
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
    public enum TransformationModelType
    {
        /// <summary>
        /// This member has value 0, so an unset field of this type reads as bursaWolf.
        /// </summary>
        bursaWolf,
        molodensky,
        none,
    }
}
