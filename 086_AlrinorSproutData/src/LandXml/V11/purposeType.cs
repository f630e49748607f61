/*
 * Purposes a LandXML 1.1 survey observation may be tagged with, from backsight and foresight shots
 * to topo and as-built work. Each value is written as its member name.
 */
namespace Alrinor.Sprout.Data.LandXml.V11
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.1", IsNullable=false)]
    public enum purposeType
    {
        /// <summary>
        /// normal is 0 and is therefore the default purpose.
        /// </summary>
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
    }
}
