/*
 * Nineteen purpose values, each read and written as its exact member name. Matching is
 * case-sensitive, so levelLoop is accepted but LevelLoop makes reading throw.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public enum purposeType
    {
        normal,
        check,
        backsight,
        foresight,
        traverse,
        sideshot,
        resection,
        levelLoop,
        digitalLevel,
        remoteElevation,
        recipricalObservation,
        topo,
        cutSheets,
        asbuilt,
        observation,
        specialPoint,
        transformationPoint,
        general,
        freestation
    }
}
