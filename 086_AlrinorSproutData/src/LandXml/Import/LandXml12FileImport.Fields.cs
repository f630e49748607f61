using System.Collections.Generic;
using Alrinor.Sprout.Dom.Tps;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    // The backing fields of LandXmlGPSSetups (LandXml12FileImport.AreasLinesAndGpsSurvey.cs) and ReferencedMeasurements (.RoadStakeoutResults.cs),
    // which the constructor in LandXml12FileImport.TpsSetupsAndImport.cs creates.
    internal partial class LandXml12FileImport
    {
        // The RoadRunner active cross-slope values ToSurfaceGradeKind (LandXml12FileImport.RoadStakeoutResults.cs) tells apart.
        protected const string CrossSlopeTypeLeft = "left";
        protected const string CrossSlopeTypeRight = "right";

        private Dictionary<string, Alrinor.Sprout.Data.LandXml.V12.GPSSetup> landXmlGpsSetups;
        private Dictionary<string, ITPSInstrumentMeasurement> referencedMeasurements;
    }
}
