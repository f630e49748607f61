using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport
    {
        /// <summary>The constructor LandXmlFile.New calls.</summary>
        public HeXml16FileExport(ref object landXml)
            : base(ref landXml)
        {
            rawHexagonLandXml = new Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXML();
            // the vendor element lists and lookups the pieces fill while exporting
            hexagonXmlPoints = new(); hexagonXmlSurveys = new(); hexagonXmlParcels = new(); hexagonXmlPlanFeatures = new();
            cameraCalibrations = new(); chipWindows = new(); images = new(); interiorOrientations = new(); panoramas = new();
            processedHexagonAlignments = new(); scans = new();
        }

        /// <summary>
        /// The file's angle choice of a projection angle kind (the inverse of the import's
        /// ToAngleKind); kinds without a counterpart are written as gamma.
        /// </summary>
        private static AngleChoiceType ToAngleChoice(AngleKind angleKind)
        {
            switch (angleKind)
            {
                case AngleKind.Alpha:
                    return AngleChoiceType.alpha;
                case AngleKind.Beta:
                    return AngleChoiceType.beta;
                default:
                    return AngleChoiceType.gamma;
            }
        }
    }
}
