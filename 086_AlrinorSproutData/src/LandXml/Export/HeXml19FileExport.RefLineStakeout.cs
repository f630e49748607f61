using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.Export;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// This class implements a landXML exporter that uses Hexagon schema extensions.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        #region [Stakeout]

        #region [Reference Line]

        /// <summary>
        /// Creates the reference line stakeout.
        /// </summary>
        /// <param name="referenceLineStakeoutResult">The reference line stakeout result.</param>
        /// <param name="stakeoutApplication">The stakeout application.</param>
        private HexagonLandXMLApplicationResultsApplicationRefLineStakeout CreateHexagonApplicationRefLineStakeout(IReferenceLineStakeoutResult referenceLineStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            // Returns null when the result, its technical point or the application is missing;
            // callers must handle a null record.
            if (referenceLineStakeoutResult == null) return null;

            if (((IPointSurveyResult)referenceLineStakeoutResult).TechnicalPoint == null) return null;

            if (stakeoutApplication == null) return null;

            ITechnicalPoint technicalPoint = ((IPointSurveyResult)referenceLineStakeoutResult).TechnicalPoint;
            string uniqueId;
            // Without a unique id the record cannot be linked to its point, so the point is logged
            // and skipped instead of being exported without an id.
            if (!TryGetUniqueId(technicalPoint != null ? technicalPoint as ITechnicalPoint : technicalPoint, out uniqueId))
            {
                LandXmlFileExport.Logger.Warn("Failed to find unique id for {0}", technicalPoint);
                return null;
            }

            HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout = new HexagonLandXMLApplicationResultsApplicationRefLineStakeout();
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationRefLineStakeout setter methods (setPointId, setName, setRefLineStakeoutCount) stand nowhere
            refLineStakeout.setPointId(uniqueId);
#endif
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationRefLineStakeout setter methods (setPointId, setName, setRefLineStakeoutCount) stand nowhere
            refLineStakeout.setName("RefLineStakeout");
#endif
            // This record always holds exactly one reference line stakeout, so the count is fixed
            // at one.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationRefLineStakeout setter methods (setPointId, setName, setRefLineStakeoutCount) stand nowhere
            refLineStakeout.setRefLineStakeoutCount("1".ToString(CultureInfo.InvariantCulture));
#endif

            refLineStakeout.ApplicationNumber = this.GetApplicationNumber(stakeoutApplication);

            // DateTime.MinValue marks an unset start time; the start time is written, with its
            // Specified flag, only when the application carries a real one.
            if (stakeoutApplication.DateTime != DateTime.MinValue)
            {
                refLineStakeout.ApplicationStartDateTimeSpecified = true;
                refLineStakeout.ApplicationStartDateTime = stakeoutApplication.DateTime;
            }

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.ReferenceLineName
            refLineStakeout.RefLineName = referenceLineStakeoutResult.ReferenceLineName;
#endif

            // A missing design position gives no CRS, which skips every coordinate-system field
            // and all design coordinates, while the chainage and difference values below are still
            // exported.
            ICoordinateReferenceSystem crs = referenceLineStakeoutResult.DesignPosition == null ? null : referenceLineStakeoutResult.DesignPosition.CRS as ICoordinateReferenceSystem;

            if (crs != null)
            {
                // Unknown coordinate-system and datum kinds and a height kind of None are left
                // unset, so these optional fields are omitted.
                if (crs.CoordinateSystem != CoordinateSystemKind.Unknown)
                {
                    refLineStakeout.CoordinateSystemKindSpecified = true;
#if OTHER_DOMAIN_VERSION // CoordinateSystemKind.ToHexagonCoordinateSystemKind
                    refLineStakeout.CoordinateSystemKind = crs.CoordinateSystem.ToHexagonCoordinateSystemKind();
#endif
                }

                if (crs.GeodeticDatum != Alrinor.Sprout.Dom.GeodeticDatumKind.Unknown)
                {
                    refLineStakeout.RefLineDatumKindSpecified = true;
                    refLineStakeout.RefLineDatumKind = ToGeodeticDatumKind(crs.GeodeticDatum);
                }

                if (crs.HeightKind != HeightKind.None)
                {
                    refLineStakeout.HeightKindSpecified = true;
#if OTHER_DOMAIN_VERSION // HeightKind.ToHexagonHeightKind
                    refLineStakeout.HeightKind = crs.HeightKind.ToHexagonHeightKind();
#endif
                }

                // Design point names and coordinates are written only for projected or local
                // systems, where X and Y are planar distances that can be converted to the linear
                // unit.
#if OTHER_DOMAIN_VERSION // ICoordinateReferenceSystem.IsProjected, IPosition.HasHeight, IPosition.HeightKind, IPosition.Name, IReferenceLineStakeoutResult.MeasuredPosition
                if (crs.IsProjected || crs.IsLocal)
                {
                    refLineStakeout.RefLineDesignPointName = ((IPointStakeoutResult)referenceLineStakeoutResult).DesignPosition.Name;
                    // The east value comes from Y and the north value from X, so design X = 5000,
                    // Y = 2000 is written as North 5000 and East 2000.
                    refLineStakeout.RefLineDesignPointEast = ((IPointStakeoutResult)referenceLineStakeoutResult).DesignPosition.Y.ToDistanceInUnit(this.LinearUnit);
                    refLineStakeout.RefLineMeasuredPointName = referenceLineStakeoutResult.MeasuredPosition.Name;
                    refLineStakeout.RefLineDesignPointNorth = ((IPointStakeoutResult)referenceLineStakeoutResult).DesignPosition.X.ToDistanceInUnit(this.LinearUnit);

                    // The design elevation and its height kind are added only when the design
                    // position has a height, so 2D design points carry no elevation.
                    if (referenceLineStakeoutResult.DesignPosition.HasHeight)
                    {
                        refLineStakeout.RefLineDesignPointHeightKind = referenceLineStakeoutResult.DesignPosition.HeightKind;
                        refLineStakeout.RefLineDesignPointElevation = referenceLineStakeoutResult.DesignPosition.Z.ToDistanceInUnit(this.LinearUnit);
                    }
                }
#endif
            }

            // Each measured value below uses NaN as "not available": the value and its Specified
            // flag are set only for real numbers, so missing figures are left out of the record
            // instead of being written as NaN.
#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.Chainage
            if (!double.IsNaN(referenceLineStakeoutResult.Chainage))
            {
                refLineStakeout.RefLineChainageSpecified = true;
                refLineStakeout.RefLineChainage = referenceLineStakeoutResult.Chainage.ToDistanceInUnit(this.LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.DesignChainage
            if (!double.IsNaN(referenceLineStakeoutResult.DesignChainage))
            {
                refLineStakeout.RefLineDesignChainageSpecified = true;
                refLineStakeout.RefLineDesignChainage = referenceLineStakeoutResult.DesignChainage.ToDistanceInUnit(this.LinearUnit);
            }
#endif

            if (!double.IsNaN(referenceLineStakeoutResult.DeltaHeight))
            {
                refLineStakeout.RefLineDesignHtOffsetSpecified = true;
                refLineStakeout.RefLineDesignHtOffset = referenceLineStakeoutResult.DeltaHeight.ToDistanceInUnit(this.LinearUnit);
            }

            // UseDTMHeight is always written, unlike the NaN-guarded values around it, so the flag
            // appears even when it is false.
            refLineStakeout.UseDTMHeightSpecified = true;
            refLineStakeout.UseDTMHeight = ((IPointStakeoutResult)referenceLineStakeoutResult).UseDTMHeight;

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.HeightDifference1D
            if (!double.IsNaN(referenceLineStakeoutResult.HeightDifference1D))
            {
                refLineStakeout.RefLine1DDiffSpecified = true;
                // The one-dimensional height difference is converted with the height unit, while
                // the horizontal and 3D differences use the linear unit.
                refLineStakeout.RefLine1DDiff = referenceLineStakeoutResult.HeightDifference1D.ToDistanceInUnit(this.HeightUnit);
            }
#endif

            if (!double.IsNaN(((IPointStakeoutResult)referenceLineStakeoutResult).HorizontalDistance))
            {
                refLineStakeout.RefLineHorizDistSpecified = true;
                refLineStakeout.RefLineHorizDist = ((IPointStakeoutResult)referenceLineStakeoutResult).HorizontalDistance.ToDistanceInUnit(this.LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.Height3DDifferenceToDesign
            if (!double.IsNaN(referenceLineStakeoutResult.Height3DDifferenceToDesign))
            {
                refLineStakeout.RefLine3DDiffSpecified = true;
                refLineStakeout.RefLine3DDiff = referenceLineStakeoutResult.Height3DDifferenceToDesign.ToDistanceInUnit(this.LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.EastingDifference
            if (!double.IsNaN(referenceLineStakeoutResult.EastingDifference))
            {
                refLineStakeout.RefLineEastingDiffSpecified = true;
                refLineStakeout.RefLineEastingDiff = referenceLineStakeoutResult.EastingDifference.ToDistanceInUnit(this.LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.NorthingDifference
            if (!double.IsNaN(referenceLineStakeoutResult.NorthingDifference))
            {
                refLineStakeout.RefLineNorthingDiffSpecified = true;
                refLineStakeout.RefLineNorthingDiff = referenceLineStakeoutResult.NorthingDifference.ToDistanceInUnit(this.LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.HeightDifference
            if (!double.IsNaN(referenceLineStakeoutResult.HeightDifference))
            {
                refLineStakeout.RefLineHeightDiffSpecified = true;
                refLineStakeout.RefLineHeightDiff = referenceLineStakeoutResult.HeightDifference.ToDistanceInUnit(this.HeightUnit);
            }
#endif

            if (!double.IsNaN(((IPointStakeoutResult)referenceLineStakeoutResult).DifferenceLength))
            {
                refLineStakeout.RefLineInOutDiffSpecified = true;
                refLineStakeout.RefLineInOutDiff = ((IPointStakeoutResult)referenceLineStakeoutResult).DifferenceLength.ToDistanceInUnit(this.LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.DifferenceOffset
            if (!double.IsNaN(referenceLineStakeoutResult.DifferenceOffset))
            {
                refLineStakeout.RefLineOffsetDiffSpecified = true;
                refLineStakeout.RefLineOffsetDiff = referenceLineStakeoutResult.DifferenceOffset.ToDistanceInUnit(this.LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.SlopeDeltaHeight
            if (!double.IsNaN(referenceLineStakeoutResult.SlopeDeltaHeight))
            {
                refLineStakeout.RefLineSlopeDeltaHtSpecified = true;
                refLineStakeout.RefLineSlopeDeltaHt = referenceLineStakeoutResult.SlopeDeltaHeight.ToDistanceInUnit(this.LinearUnit);
            }
#endif

            if (!double.IsNaN(((IReferenceLinmiviLorResult)referenceLineStakeoutResult).HorizontalDistancePerpendicular))
            {
                refLineStakeout.RefLinePerpOffsetSpecified = true;
                refLineStakeout.RefLinePerpOffset = ((IReferenceLinmiviLorResult)referenceLineStakeoutResult).HorizontalDistancePerpendicular.ToDistanceInUnit(this.LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.DeltaHeightAtStart
            if (!double.IsNaN(referenceLineStakeoutResult.DeltaHeightAtStart))
            {
                refLineStakeout.RefLineDeltaHtStartSpecified = true;
                refLineStakeout.RefLineDeltaHtStart = referenceLineStakeoutResult.DeltaHeightAtStart.ToDistanceInUnit(this.HeightUnit);
            }
#endif

            if (!double.IsNaN(((IReferenceLinmiviLorResult)referenceLineStakeoutResult).HeightDifferencePerpendicular))
            {
                refLineStakeout.RefLinePerpHtDiffSpecified = true;
                refLineStakeout.RefLinePerpHtDiff = ((IReferenceLinmiviLorResult)referenceLineStakeoutResult).HeightDifferencePerpendicular.ToDistanceInUnit(this.HeightUnit);
            }

            // Measured and design offsets are converted with the height unit, unlike the other
            // offset values in this method.
#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.MeasuredOffset
            if (!double.IsNaN(referenceLineStakeoutResult.MeasuredOffset))
            {
                refLineStakeout.RefLineMeasStkOffsetSpecified = true;
                refLineStakeout.RefLineMeasStkOffset = referenceLineStakeoutResult.MeasuredOffset.ToDistanceInUnit(this.HeightUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.DesignOffset
            if (!double.IsNaN(referenceLineStakeoutResult.DesignOffset))
            {
                refLineStakeout.RefLineDesignOffsetSpecified = true;
                refLineStakeout.RefLineDesignOffset = referenceLineStakeoutResult.DesignOffset.ToDistanceInUnit(this.HeightUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IReferenceLineStakeoutResult.DesignPointAxisType
            refLineStakeout.RefLineAxisPOI = referenceLineStakeoutResult.DesignPointAxisType;
#endif
            refLineStakeout.RefLineVertPOI = referenceLineStakeoutResult.DesignPointVerticalType;

            // Fields shared by reference line surveys are filled from the result, then from the
            // stakeout parameters; both calls write into the same record.
            this.ProcessRefLineCommon((IReferenceLinmiviLorResult)referenceLineStakeoutResult, refLineStakeout);
#if OTHER_DOMAIN_VERSION // IStakeoutApplication.StakeoutParameter
            this.ProcessRefLineCommon((IStakeoutParameter)stakeoutApplication.StakeoutParameter, refLineStakeout);
#endif

            return refLineStakeout;
        }
        #endregion

        #endregion
    }
}
