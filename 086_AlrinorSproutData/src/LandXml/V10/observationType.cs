namespace Alrinor.Sprout.Data.LandXml.V10
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// LandXML 1.0 enumeration of how an observed value was obtained (ReducedObservation.distanceType/azimuthType,
    /// reducedArcObservation). No caller names a member; the two here are the V10 vocabulary surveyRoleType uses
    /// for the same question. The schema's other values are not in the repository.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.0")]
    public enum observationType
    {
        measured,
        calculated,
    }
}
