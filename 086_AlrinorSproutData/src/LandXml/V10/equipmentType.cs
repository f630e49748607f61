namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// LandXML 1.0 enumeration of the equipment an observation was made with (ReducedObservation.equipmentUsed,
    /// reducedArcObservation.equipmentUsed). No caller names a member, and the schema's values are not in the
    /// repository, so it holds none yet.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
    public enum equipmentType
    {
    }
}
