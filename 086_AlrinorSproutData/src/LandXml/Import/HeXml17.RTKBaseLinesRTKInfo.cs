// Schema type of the HeXML 1.7 layer (the RTK info of a GPS setup's RTK baselines), named by
// HeXml17FileImport.ToBaseLineFlags (HeXml17FileImport.TechnicalPointsAndGnssInfo.cs); it belongs with the other V17 types
// in LandXml/HeXml/V17 and holds only the members that caller uses.
namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    public class HexagonLandXMLSurveyGPSSetupRTKBaseLinesRTKInfo
    {
        [XmlAttribute]
        public bool FixedStatus { get; set; }

        [XmlIgnore]
        public bool FixedStatusSpecified { get; set; }

        [XmlAttribute]
        public int Averaging { get; set; }

        [XmlIgnore]
        public bool AveragingSpecified { get; set; }
    }
}
