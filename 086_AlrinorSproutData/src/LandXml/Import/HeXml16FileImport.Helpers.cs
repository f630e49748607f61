using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport
    {
        /// <summary>A file distance (in the given linear unit) as an internal distance.</summary>
        private static double VE(double value, LinearUnit unit)
        {
            return value.ToDistance(unit);
        }

        /// <summary>
        /// A position from easting, northing and orthometric height only; the ellipsoidal height
        /// stays unset.
        /// </summary>
        private Alrinor.Sprout.Dom.IPosition CreatePosition(Alrinor.Sprout.Dom.ICoordinateReferenceSystem coordinateReferenceSystem, double easting, bool isEastingSpecified, double northing, bool isNorthingSpecified, double orthometricHeight, bool isOrthometricHeightSpecified)
        {
            return CreatePosition(coordinateReferenceSystem, easting, isEastingSpecified, northing, isNorthingSpecified, orthometricHeight, isOrthometricHeightSpecified, double.NaN, false);
        }

        /// <summary>A file distance (in the given linear unit) as an internal distance.</summary>
        private static double GetDouble(double value, LinearUnit unit)
        {
            return value.ToDistance(unit);
        }

        /// <summary>
        /// Builds the alignments and string lines of the imported facility parts from the
        /// string-line layers of the HeXML alignments (see <see cref="GetCenterlineDefinition"/>).
        /// </summary>
        private void ProcessInfrastructures()
        {
            ProcessDegeneratedHexagonAlignments();
        }

        /// <summary>
        /// The unadjusted traverse length carries no Specified flag: it counts as given when it is
        /// a number other than the schema default 0.
        /// </summary>
        private bool HasValidUnadjustedTraverseDistance(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            return !double.IsNaN(hexagonTraverseResults.TravUnadjustLgth) && hexagonTraverseResults.TravUnadjustLgth != 0d;
        }

        /// <summary>
        /// The unadjusted height error carries no Specified flag: it counts as given when it is a
        /// number other than the schema default 0.
        /// </summary>
        private bool HasValidUnadjustedTraverseHeightError(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            return !double.IsNaN(hexagonTraverseResults.TravUnadjustHgtErr) && hexagonTraverseResults.TravUnadjustHgtErr != 0d;
        }

        /// <summary>Whether the hidden point carries its sloped distance.</summary>
        private static bool HasGPSHiddenPointSlopedDistance(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            return applicationGPSHiddenPoint.GPSHiddenPointSlopedDistanceSpecified;
        }

        /// <summary>Whether the hidden point carries its zenith angle.</summary>
        private static bool HasGPSHiddenPointZenithAngle(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            return applicationGPSHiddenPoint.GPSHiddenPointZenithAngleSpecified;
        }

        /// <summary>Whether the hidden point carries its inclination.</summary>
        private static bool HasGPSHiddenPointInclination(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            return applicationGPSHiddenPoint.GPSHiddenPointInclinationSpecified;
        }

        /// <summary>Whether the hidden point carries its slope distance.</summary>
        private static bool HasGPSHiddenPointSlopeDistance(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            return applicationGPSHiddenPoint.GPSHiddenPointSlopeDistanceSpecified;
        }

        /// <summary>Whether the hidden point carries its height difference.</summary>
        private static bool HasGPSHiddenPointHeightDifference(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            return applicationGPSHiddenPoint.GPSHiddenPointHeightDifferenceSpecified;
        }

        /// <summary>Whether the hidden point carries its end antenna height.</summary>
        private static bool HasGPSHiddenPointEndAntennaHeight(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            return applicationGPSHiddenPoint.GPSHiddenPointEndAntennaHeightSpecified;
        }

        /// <summary>Whether the hidden point carries its start antenna height.</summary>
        private static bool HasGPSHiddenPointStartAntennaHeight(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            return applicationGPSHiddenPoint.GPSHiddenPointStartAntennaHeightSpecified;
        }

        /// <summary>Whether the hidden point carries its chainage of the curve point.</summary>
        private static bool HasGPSChainageAndOffsetCurvePoint(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            return applicationGPSHiddenPoint.GPSHiddenPointChainageSpecified;
        }

        /// <summary>Whether the hidden point carries its offset.</summary>
        private static bool HasGPSHiddenPointOffset(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            return applicationGPSHiddenPoint.GPSHiddenPointOffsetSpecified;
        }
    }
}
