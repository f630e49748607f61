// Schema enumeration of the LandXML 1.2 layer (the kind of a Feature), named by
// LandXml12FileImport.GetTPSTraverseControlPoints (LandXml12FileImport.TpsObservationGroups.cs); it belongs with the
// other V12 types in LandXml/V12 and holds only the member that caller uses.
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    public enum FeatureKind
    {
        TPSTraverse,
    }
}
