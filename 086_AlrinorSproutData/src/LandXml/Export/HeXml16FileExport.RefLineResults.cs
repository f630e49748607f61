using System;
using System.Xml.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Create Hexagon application results - Application reflin measurements
        /// </summary>
        private Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationReflineMeasure CreateHexagonApplicationRefLineMeasure(IReferenceLinmiviLorResult referenceLinmiviLorResult, IStakeoutApplication stakeoutApplication)
        {
            // Returns null when the result, its technical point or the application is missing, so
            // callers must skip a null record rather than write it.
            ITechnicalPoint technicalPoint = referenceLinmiviLorResult?.TechnicalPoint;
            if (technicalPoint == null)
            {
                return null;
            }
            if (stakeoutApplication == null)
            {
                return null;
            }
            // The unique id becomes the line description, so a point without one yields no record
            // at all; a warning is logged instead of throwing.
            if (!TryGetUniqueId(technicalPoint, out var uniqueId))
            {
                LandXmlFileExport.Logger.Warn("The reference line survey result must have a valid technical point!", referenceLinmiviLorResult.TechnicalPoint);
                return null;
            }
            var applicationReflineMeasure = new Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationReflineMeasure();
            applicationReflineMeasure.LineDescription = uniqueId;
            applicationReflineMeasure.ApplicationName = "StakeOutLine";
            // Invariant culture keeps the version text as "1" whatever the machine's regional
            // settings.
            applicationReflineMeasure.ApplicationVersion = 1.ToString(System.Globalization.CultureInfo.InvariantCulture);
            applicationReflineMeasure.ApplicationNumber = GetApplicationNumber(stakeoutApplication);
            // DateTime.MinValue is taken to mean "no start time"; leaving the Specified flag false
            // keeps the serializer from writing the element.
#if OTHER_DOMAIN_VERSION
            if (stakeoutApplication.StartDateTime != DateTime.MinValue)
            {
                applicationReflineMeasure.ApplicationStartDateTimeSpecified = true;
                applicationReflineMeasure.ApplicationStartDateTime = stakeoutApplication.StartDateTime;
            }
#endif
            // The survey result is applied first and the application parameter second, so for any
            // field both calls set, the parameter's value is the one written.
            ProcessRefLineCommon(referenceLinmiviLorResult, applicationReflineMeasure);
            ProcessRefLineCommon(stakeoutApplication.Parameter, applicationReflineMeasure);
            return applicationReflineMeasure;
        }

        /// <summary>
        /// Create Hexagon application results
        /// </summary>
        private Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationRefLineStakeout CreateHexagonApplicationRefLineStakeout(IReferenceLineStakeoutResult referenceLineStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            // Returns null on a missing result, technical point or application, and also when the
            // point has no unique id.
            if (referenceLineStakeoutResult == null)
            {
                return null;
            }
            // The CRS is read with a null-conditional, so it stays null rather than throwing when
            // the technical point is missing; the null check just below then ends the method.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            ICoordinateReferenceSystem coordinateReferenceSystem = referenceLineStakeoutResult.TechnicalPoint?.CRS;
#endif
            ITechnicalPoint technicalPoint = referenceLineStakeoutResult.TechnicalPoint;
            if (technicalPoint == null)
            {
                return null;
            }
            if (stakeoutApplication == null)
            {
                return null;
            }
            if (!TryGetUniqueId(technicalPoint, out var uniqueId))
            {
                LandXmlFileExport.Logger.Warn("The reference line survey result must have a valid technical point!", referenceLineStakeoutResult.TechnicalPoint);
                return null;
            }
            var applicationRefLineStakeout = new Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationRefLineStakeout();
            // The point's unique id is used as the staked line name, as the line description is in
            // the measurement record.
            applicationRefLineStakeout.StakedLineName = uniqueId;
            applicationRefLineStakeout.ApplicationName = "StakeOutLine";
            applicationRefLineStakeout.ApplicationVersion = 1.ToString(System.Globalization.CultureInfo.InvariantCulture);
            applicationRefLineStakeout.ApplicationNumber = GetApplicationNumber(stakeoutApplication);

#if OTHER_DOMAIN_VERSION
            if (stakeoutApplication.StartDateTime != DateTime.MinValue)
            {
                applicationRefLineStakeout.ApplicationStartDateTimeSpecified = true;
                applicationRefLineStakeout.ApplicationStartDateTime = stakeoutApplication.StartDateTime;
            }
#endif
#if OTHER_DOMAIN_VERSION
            applicationRefLineStakeout.RefLineDesignPointName = referenceLineStakeoutResult.DesignPointName;
#endif

            // With no CRS, every coordinate-system kind, datum, height kind and position field
            // stays unspecified and is left out of the file.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (coordinateReferenceSystem != null)
            {
                // Each Undefined kind is skipped so the element is omitted instead of being
                // written with a placeholder value.
                if (coordinateReferenceSystem.CoordinateSystem != CoordinateSystemKind.Undefined)
                {
                    applicationRefLineStakeout.RefLineCoordSysKindSpecified = true;
                    applicationRefLineStakeout.RefLineCoordSysKind = ToCoordSysKind(coordinateReferenceSystem.CoordinateSystem);
                }
                if (coordinateReferenceSystem.GeodeticDatum != GeodeticDatumKind.Undefined)
                {
                    applicationRefLineStakeout.RefLineGeodeticDatumSpecified = true;
                    applicationRefLineStakeout.RefLineGeodeticDatum = ToGeodeticDatumKind(coordinateReferenceSystem.GeodeticDatum);
                }
                if (coordinateReferenceSystem.HeightKind != HeightKind.Undefined)
                {
                    applicationRefLineStakeout.RefLineDesignPointPlanKindSpecified = true;
                    applicationRefLineStakeout.RefLineDesignPointPlanKind = ToHeightKindType(coordinateReferenceSystem.HeightKind);
                }
                // Point names and positions are written only for a horizontal or vertical CRS.
#if OTHER_DOMAIN_VERSION
                if (coordinateReferenceSystem.IsHorizontal() || coordinateReferenceSystem.IsVertical())
                {
                    applicationRefLineStakeout.RefLineMeasPointName = referenceLineStakeoutResult.TechnicalPoint.Name;
                    applicationRefLineStakeout.RefLineDesignPointOrthoPlane =
                        referenceLineStakeoutResult.DesignPosition.X.ToDistanceInUnit(LinearUnit);
                    // The value is always assigned, but it is written out only when the design
                    // position has both X and Y.
                    applicationRefLineStakeout.RefLineDesignPointOrthoPlaneSpecified = referenceLineStakeoutResult.DesignPosition.HasXY();
                    applicationRefLineStakeout.RefLineMeasPointOrthoPlane =
                        referenceLineStakeoutResult.TechnicalPoint.X.ToDistanceInUnit(LinearUnit);
                    // Height fields are set only for a valid design position, and the height is
                    // written only when that position has a Z.
                    if (referenceLineStakeoutResult.DesignPosition.IsValid())
                    {
                        applicationRefLineStakeout.RefLineDesignPointOrthoHtSpecified =
                            referenceLineStakeoutResult.DesignPosition.HasZ();

                        applicationRefLineStakeout.RefLineDesignPointOrthoHt =
                            referenceLineStakeoutResult.DesignPosition.Z.ToDistanceInUnit(LinearUnit);
                    }
                }
#endif
            }
#endif

            // NaN marks a design or measured value that is absent; each such field keeps its
            // Specified flag false and is omitted. Present values are converted from internal
            // units to the job's units.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.DesignDistance))
            {
                applicationRefLineStakeout.RefLineDesignDistSpecified = true;
                applicationRefLineStakeout.RefLineDesignDist = referenceLineStakeoutResult.DesignDistance.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.DesignDistanceEnd))
            {
                applicationRefLineStakeout.RefLineDesignDistEndSpecified = true;
                applicationRefLineStakeout.RefLineDesignDistEnd = referenceLineStakeoutResult.DesignDistanceEnd.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(referenceLineStakeoutResult.DesignOffsetHeight))
            {
                applicationRefLineStakeout.RefLineDesignOffsetHeightSpecified = true;
                applicationRefLineStakeout.RefLineDesignOffsetHeight = referenceLineStakeoutResult.DesignOffsetHeight.ToDistanceInUnit(LinearUnit);
            }

            // This flag is always written, so a false value still appears explicitly in the file.
            applicationRefLineStakeout.RefLineUseDTMHeightSpecified = true;
            applicationRefLineStakeout.RefLineUseDTMHeight = referenceLineStakeoutResult.UseDTMHeight;

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.OrthometricHeightDiff))
            {
                applicationRefLineStakeout.RefLine1DDiffSpecified = true;
                // Height differences use the job's height unit rather than the length unit used
                // for plan distances.
                applicationRefLineStakeout.RefLine1DDiff = referenceLineStakeoutResult.OrthometricHeightDiff.ToDistanceInUnit(HeightUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.EastingDiff))
            {
                applicationRefLineStakeout.RefLineEastingDiffSpecified = true;
                applicationRefLineStakeout.RefLineEastingDiff = referenceLineStakeoutResult.EastingDiff.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(referenceLineStakeoutResult.SlopeDistance))
            {
                applicationRefLineStakeout.RefLineMeasStkSlopeDistSpecified = true;
                applicationRefLineStakeout.RefLineMeasStkSlopeDist =
                    referenceLineStakeoutResult.SlopeDistance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(referenceLineStakeoutResult.DeltaEasting))
            {
                applicationRefLineStakeout.RefLine3DDiffSpecified = true;
                applicationRefLineStakeout.RefLine3DDiff = referenceLineStakeoutResult.DeltaEasting.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.NorthingDiff))
            {
                applicationRefLineStakeout.RefLineNorthingDiffSpecified = true;
                applicationRefLineStakeout.RefLineNorthingDiff = referenceLineStakeoutResult.NorthingDiff.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(referenceLineStakeoutResult.HeightDiff))
            {
                applicationRefLineStakeout.RefLineHeightDiffSpecified = true;
                applicationRefLineStakeout.RefLineHeightDiff = referenceLineStakeoutResult.HeightDiff.ToDistanceInUnit(HeightUnit);
            }
#endif

            if (!double.IsNaN(((IReferenceLinmiviLorResult)referenceLineStakeoutResult).Offset))
            {
                applicationRefLineStakeout.RefLineMeasStkOffsetSpecified = true;
                applicationRefLineStakeout.RefLineMeasStkOffset = ((IReferenceLinmiviLorResult)referenceLineStakeoutResult).Offset.ToDistanceInUnit(HeightUnit);
            }

            if (!double.IsNaN(referenceLineStakeoutResult.DesignOffsetAcross))
            {
                applicationRefLineStakeout.RefLineDesignOffsetSpecified = true;
                applicationRefLineStakeout.RefLineDesignOffset = referenceLineStakeoutResult.DesignOffsetAcross.ToDistanceInUnit(HeightUnit);
            }

            applicationRefLineStakeout.RefLineVertType = referenceLineStakeoutResult.DesignPointHorizontalType;
            applicationRefLineStakeout.RefLineVertPOI = referenceLineStakeoutResult.DesignPointVerticalType;

            // The stakeout result is passed as its survey-result interface so the common
            // reference-line fields are filled the same way as for a measurement. The application
            // parameter is applied afterwards, so its values win where both set the same field.
            ProcessRefLineCommon((IReferenceLinmiviLorResult)referenceLineStakeoutResult, applicationRefLineStakeout);
            ProcessRefLineCommon(stakeoutApplication.Parameter, applicationRefLineStakeout);

            return applicationRefLineStakeout;
        }
    }
}
