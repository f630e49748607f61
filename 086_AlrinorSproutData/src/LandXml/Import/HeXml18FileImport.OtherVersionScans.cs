/*
 * Maps parsed HeXML 1.8 records onto the model during import: surveyor level settings onto scan
 * parameters, scan setup records onto scan entities, and stakeout records onto point, level and
 * reference-line results. Most source values are copied only when their matching "Specified" flag
 * is set, so a missing XML value leaves the target's current value in place rather than writing a
 * default. Images, blobs and scan parameters are created inside Application.World while a scan is
 * applied. The stakeout builders start from a result object, or from the base class's point
 * result, and then fill in design positions, reference systems and measured differences.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies each surveyor setting onto the scan parameters only when its Specified flag is
        /// set, so unspecified settings keep whatever value the parameter object already held.
        /// </summary>
        protected override void ApplyLevelParameter(ScanParameters applicationParameter, Surveyor_Settings surveyorSettings)
        {
            if (surveyorSettings.MaxSightingDistanceSpecified)
            {
                applicationParameter.MaxSightingDistance = surveyorSettings.MaxSightingDistance;
            }

            if (surveyorSettings.MinSightingDistanceSpecified)
            {
                applicationParameter.MinSightingDistance = surveyorSettings.MinSightingDistance;
            }

            if (surveyorSettings.MinMarginDistanceSpecified)
            {
                applicationParameter.MinMarginOfSightingDistance = surveyorSettings.MinMarginDistance;
            }

            if (surveyorSettings.MaxMarginDistanceSpecified)
            {
                applicationParameter.MaxMarginOfSightingDistance = surveyorSettings.MaxMarginDistance;
            }

            if (surveyorSettings.MaxMarginHeightSpecified)
            {
                applicationParameter.MaxMarginOfSightingHeight = surveyorSettings.MaxMarginHeight;
            }

            if (surveyorSettings.AverageTemperatureSpecified)
            {
                applicationParameter.Temperature = surveyorSettings.AverageTemperature;
            }

            if (surveyorSettings.UseStadiaTapesSpecified)
            {
                applicationParameter.UseStadiaTape = surveyorSettings.UseStadiaTapes;
            }

            if (surveyorSettings.ImprovedDetailSettingSpecified)
            {
                applicationParameter.UseDetailTape = surveyorSettings.ImprovedDetailSetting;
            }

            // Supplying a line tolerance also turns tolerance checking on, but its absence does
            // not turn it off; UseLevelLineTolerance is then left as it was.
            if (surveyorSettings.MaxLineToleranceSpecified)
            {
                applicationParameter.MaxLevelLineTolerance = surveyorSettings.MaxLineTolerance;
                applicationParameter.UseLevelLineTolerance = true;
            }

            if (surveyorSettings.CalibrationValuesSpecified)
            {
                // Later entries overwrite earlier ones, so the last calib value carrying a line
                // date wins, paired with the serial number of its enclosing set. Line and
                // eccentricity calibrations are tracked separately and may end up from different
                // sets.
                foreach (var calibrationValues in surveyorSettings.CalibrationValues)
                {
                    foreach (var calibValue in calibrationValues.CalibValue)
                    {
                        if (calibValue.lineCalDateSpecified)
                        {
                            applicationParameter.LineCalSerialNo = calibrationValues.serialNo;
                            // ParseExact throws a FormatException when the string matches none of
                            // LineCalFormats, which aborts the whole method. AllowInnerWhite
                            // tolerates extra whitespace inside the date. The eccentricity date
                            // below is parsed the same way.
                            applicationParameter.LineCalTime = DateTime.ParseExact(calibValue.lineCalDate, LineCalFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowInnerWhite);
                        }

                        if (calibValue.eccCalDateSpecified)
                        {
                            applicationParameter.EccCalSerialNo = calibrationValues.serialNo;
                            applicationParameter.EccCalTime = DateTime.ParseExact(calibValue.eccCalDate, LineCalFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowInnerWhite);
                        }
                    }
                }
            }
        }

        protected override void ApplyGeneralSettings(FeatureEntity entity, HexagonLandXMLSurveyInstrumentSetupScan scan)
        {
            // Without a CoordinateSystem element the entity's CRS is not touched at all.
            if (scan.CoordinateSystem == null) return;

            // Each kind is passed with its Specified flag so the builder can tell an absent value
            // from an enum's default member.
            entity.CRS = CreateCoordinateReferenceSystem(scan.CoordinateSystem.coordinateKindType,
                scan.CoordinateSystem.coordinateKindTypeSpecified,
                scan.CoordinateSystem.geodeticDatumKindType,
                scan.CoordinateSystem.geodeticDatumKindTypeSpecified,
                scan.CoordinateSystem.heightKindType,
                scan.CoordinateSystem.heightKindTypeSpecified);
        }

        protected override void ApplyScanDetails(FeatureEntity entity, Scan scan, HexagonLandXMLSurveyInstrumentSetupScan xScan)
        {
            // The name wins over the description whenever it is not null, including an empty
            // string; when both are null the description becomes null.
            scan.Description = xScan.name ?? xScan.description;

            if (xScan.TimeCreatedSpecified)
            {
                entity.DateTime = xScan.TimeCreated;
            }

            if (xScan.TimeStartedSpecified)
            {
                scan.StartDateTime = xScan.TimeStarted;
            }

            if (xScan.TimeEndedSpecified)
            {
                scan.EndDateTime = xScan.TimeEnded;
            }

            /* PanoramaImage Image DTO */
            {
                // The panorama is stored with a fixed "jpg" type and a 0 argument. Nothing is
                // added when GetTraceabilityData returns null.
                var data = GetTraceabilityData(xScan.PanoramaImage, Constants.TraceabilityDataTypePanoramaImage);

                if (data != null)
                {
                    Application.World.AddImage(data.Identificator, data.Name, 0, data.Data, "jpg");
                }
            }

            if (xScan.DocFileRef != null)
            {
                var data = GetTraceabilityData(xScan.DocFileRef);
                if (data != null)
                {
                    // Unlike the panorama, the blob keeps the data type carried by the
                    // traceability data itself.
                    Application.World.AddBlob(data.Identificator, data.Name, data.Data, data.DataType);
                }
            }

            if (xScan.ScanDefinition != null)
            {
                // ToScanParameters returns null for definitions that are not scan areas, so
                // Parameters can be set to null here.
                scan.Parameters = ToScanParameters(xScan.ScanDefinition);
            }
        }

        /// <summary>
        /// Only a ScanArea item is converted; any other item type yields null. The ScanParameters
        /// object is created as a child of the world before its fields are filled.
        /// </summary>
        private static IScanParameters ToScanParameters(HexagonLandXMLSurveyInstrumentSetupScanScanDefinition scanArea)
        {
            if (scanArea.Item is ScanArea scan)
            {
                var scanParameters = Application.World.CreateChild<ScanParameters>();

                scanParameters.HorizontalResolution = scan.AngleResolutionHz;
                scanParameters.VerticalResolution = scan.AngleResolutionV;

                scanParameters.ScanDirection = ToScanDirection(scan.ScanDirection);
                // The cast keeps the numeric value, so the source and model ScanMode members must
                // correspond value for value.
                scanParameters.ScanMode = (ScanMode)scan.ScanMode;
                scanParameters.ScanRate = ToScanRate(scan.ScanRate);

                // Velocity is only set for AreaScanAV definitions. A missing velocity there falls
                // back to LowScanVelocity. Other scan kinds leave ScanVelocity untouched.
                if (scanArea.ItemElementName == ItemChoiceType.AreaScanAV)
                {
                    scanParameters.ScanVelocity = scan.ScanVelocitySpecified
                        ? scan.ScanVelocity
                        : LowScanVelocity;
                }

                if (scan.MinDistanceSpecified)
                {
                    // Only MinDistanceSpecified is checked, and MaxDistance is taken as it stands.
                    // For example, 0.5 and 120 give the range (0.5, 120).
                    scanParameters.FilterDistanceRange = new Vector2D(scan.MinDistance, scan.MaxDistance);
                }

                if (scan.ScanDefPoints != null)
                {
                    foreach (var horizontalLine in scan.ScanDefPoints)
                    {
                        // Each scan definition point is appended through CreateDefinitionPoint. A
                        // point without a horizontal distance is stored with distance 0.
                        var scanDefinitionPoint = scanParameters.Scan.CreateDefinitionPoint();

                        scanDefinitionPoint.Distance = horizontalLine.horizDistanceSpecified ? horizontalLine.horizDistance : 0;
                        scanDefinitionPoint.HorizontalAngle = horizontalLine.horizAngle;
                        scanDefinitionPoint.VerticalAngle = horizontalLine.zenithAngle;
                    }
                }

                return scanParameters;
            }

            return null;
        }

        protected override void ApplyPointDetails(FeatureEntity entity, TechnicalPoint point, TechnicalIdentifiedPoint identified, DateTime identifiedDateTime)
        {
            // The OR adds the Image flag to each point passed in while keeping any flags already
            // set.
            point.PointFlags |= TechnicalPointFlags.Image;
        }

        protected override PointStakeoutResult CreatePointResult(Applications.ApplicationBase application, LandXml12Session session, System.Collections.IEnumerable tundTarget, HexagonLandXMLApplicationResults xTarget, Record control)
        {
            // A null base result is passed straight on. A non-null result that is not a
            // PointStakeoutResult makes the cast throw.
            var pointStakeoutResult = (PointStakeoutResult)base.CreatePointResult(application, session, tundTarget, xTarget, control);
            if (pointStakeoutResult == null)
            {
                return null;
            }

            // Reads the ID from the design point set by the base call. A null DesignPoint here
            // would throw.
            pointStakeoutResult.DesignPointId = pointStakeoutResult.DesignPoint.PointId();

            // The CRS is forced to grid, WGS84 and ellipsoidal height only when neither coordinate
            // kind nor datum is given and the height kind is explicitly ellipsoidal. In every
            // other case the CRS stays as the base call left it.
            if (!xTarget.ApplicationStakeout.StakeoutCoordinateSystemKindSpecified && !xTarget.ApplicationStakeout.StakeoutDatumKindSpecified && xTarget.ApplicationStakeout.StakeoutHeightKind == HeightKindType.ellipsoidal && xTarget.ApplicationStakeout.StakeoutHeightKindSpecified)
            {
                pointStakeoutResult.CRS = CreateCoordinateReferenceSystem(CoordinateKindType.grid,
                    true,
                    GeodeticDatumKindType.WGS84,
                    true,
                    HeightKindType.ellipsoidal, true);
            }

            // The height prefers the orthometric value, then the ellipsoidal one, else NaN. For
            // example, if only an ellipsoidal height of 412.3 is present, the height is 412.3. If
            // neither is present, it is NaN.
            pointStakeoutResult.DesignPosition = new Position(
                xTarget.ApplicationStakeout.DesignPointEasting,
                xTarget.ApplicationStakeout.DesignPointNorthing,
                xTarget.ApplicationStakeout.DesignPointOrthoHeightSpecified ? xTarget.ApplicationStakeout.DesignPointOrthoHeight :
                xTarget.ApplicationStakeout.DesignPointEllHeightSpecified ? xTarget.ApplicationStakeout.DesignPointEllHeight : double.NaN);

            if (xTarget.ApplicationStakeout.StakedPointAzimuthSpecified)
            {
                pointStakeoutResult.Azimuth = xTarget.ApplicationStakeout.StakedPointAzimuth;
            }

            if (xTarget.ApplicationStakeout.DesignPointHeightOffsetSpecified)
            {
                pointStakeoutResult.HeightOffset = xTarget.ApplicationStakeout.DesignPointHeightOffset;
            }

            // This must follow the HeightOffset assignment, because the cut/fill is computed from
            // the offset. Moved earlier, it would use the offset left by the base result.
            pointStakeoutResult.CutFill = CalculateResultCutFill(xTarget.ApplicationStakeout, pointStakeoutResult.HeightOffset);

            if (xTarget.ApplicationStakeout.StakeoutDTMHeightSpecified)
            {
                pointStakeoutResult.UseDTMHeight = xTarget.ApplicationStakeout.StakeoutDTMHeight;
            }

            if (xTarget.ApplicationStakeout.Stakeout1DCoordDiffSpecified)
            {
                pointStakeoutResult.VerticalDistance = xTarget.ApplicationStakeout.Stakeout1DCoordDiff;
            }
            if (xTarget.ApplicationStakeout.Stakeout2DCoordDiffSpecified)
            {
                pointStakeoutResult.HorizontalDistance = xTarget.ApplicationStakeout.Stakeout2DCoordDiff;
            }
            if (xTarget.ApplicationStakeout.Stakeout3DCoordDiffSpecified)
            {
                pointStakeoutResult.SlopeDistance = xTarget.ApplicationStakeout.Stakeout3DCoordDiff;
            }
            // Easting and northing deltas are copied unconditionally, unlike the distances and the
            // height delta around them.
            pointStakeoutResult.DeltaEasting = xTarget.ApplicationStakeout.StakeoutEastingDiff;
            pointStakeoutResult.DeltaNorthing = xTarget.ApplicationStakeout.StakeoutNorthingDiff;
            if (xTarget.ApplicationStakeout.StakeoutHeightDiffSpecified)
            {
                pointStakeoutResult.DeltaHeight = xTarget.ApplicationStakeout.StakeoutHeightDiff;
            }
            return pointStakeoutResult;
        }

        /// <summary>
        /// Builds a level stakeout survey result whose technical point is looked up by the design
        /// point ID. The identifier and timestamp are only set when a measured staked point exists.
        /// </summary>
        private static ApplicationResult CreatePointResult(ApplicationBase application, LandXml12Session session, HexagonLandXMLApplicationResultsApplicationLevelStakeout xLine)
        {
            var surveyResult = new PointSurveyResult(application);
            surveyResult.TechnicalPoint = GetTechnicalPoint(session, xLine.DesignPointID);

            if (xLine.StakedPointMeasured != null)
            {
                var id = CreateIdentifier(session,
                    xLine.StakedPointMeasured.LandXMLElement,
                    xLine.StakedPointMeasured.LandXMLStationId,
                    xLine.StakedPointMeasured.LevelCircleID,
                    null,
                    xLine.StakedPointMeasured.ParameterSetId);

                surveyResult.Identified = id;
                // Looks up the identified target in the world and casts it to TraceableEntity. Its
                // time is copied only when it has a value other than default(DateTime); otherwise
                // the result keeps its own time.
                var d = ((TraceableEntity)application.World.GetChild(id.TargetID)).DateTime;
                if (d.HasValue && d.Value != default)
                    surveyResult.DateTime = d.Value;
            }

            return surveyResult;
        }

        /// <summary>
        /// Builds a reference-line stakeout result. The line and station are looked up by ID, and
        /// the design position, design offsets and CRS are always filled. The measured differences
        /// are copied only when they are specified.
        /// </summary>
        private static ApplicationResult CreateCrossSectionResult(ApplicationBase application, LandXml12Session session, HexagonLandXMLApplicationResultsApplicationRefLineStakeout xLine)
        {
            var result = new ReferenceLineStakeoutResult(application);
            result.Line = GetTechnicalLine(session, xLine.RefLineStakePointID);
            result.Station = GetTechnicalPoint(session, xLine.RefLineDesignPointID);

            result.CRS = CreateCoordinateReferenceSystem(
                xLine.RefLineCoordSysKind,
                xLine.RefLineCoordSysKindSpecified,
                xLine.RefLineDatumKind,
                xLine.RefLineDatumKindSpecified,
                xLine.RefLineHeightKind,
                xLine.RefLineHeightKindSpecified
               );

            // The design position takes only easting and northing, through the two-argument
            // Position constructor.
            result.DesignPosition = new Position(
            xLine.RefLineDesignPointEast,
            xLine.RefLineNorthing
            );

            result.DesignOffsetAlongStart = xLine.RefLineDesignDistStart;
            // A missing end distance repeats the start distance. For example, a start of 5.0 with
            // no end also gives an end of 5.0.
            result.DesignOffsetAlongEnd = xLine.RefLineDesignDistEndSpecified ? xLine.RefLineDesignDistEnd : result.DesignOffsetAlongStart;
            result.DesignOffsetHeight = xLine.RefLineDesignHtOffset;

            // The cross section is cleared explicitly rather than left to whatever the constructor
            // set.
            result.CrossSection = null;
            // An unspecified DTM flag becomes the default of its type instead of leaving the
            // result's value.
            result.UseDTMHeight = xLine.RefLineDTMSpecified ? xLine.RefLineDTM : default;

            if (xLine.RefLine2DDiffSpecified)
            {
                result.HorizontalDistance = xLine.RefLine2DDiff;
            }
            if (xLine.RefLine3DDiffSpecified)
            {
                result.SlopeDistance = xLine.RefLine3DDiff;
            }
            if (xLine.RefLineEastingDiffSpecified)
            {
                result.DeltaEasting = xLine.RefLineEastingDiff;
            }
            if (xLine.RefLineNorthingDiffSpecified)
            {
                result.DeltaNorthing = xLine.RefLineNorthingDiff;
            }
            if (xLine.RefLineHeightDiffSpecified)
            {
                result.DeltaHeight = xLine.RefLineHeightDiff;
            }

            if (xLine.RefLineInOutDiffSpecified)
            {
                result.DifferenceBackward = xLine.RefLineInOutDiff;
            }
            if (xLine.RefLineLeftRightDiffSpecified)
            {
                result.DifferenceCross = xLine.RefLineLeftRightDiff;
            }

            if (xLine.RefLineSlopeDeltaHtSpecified)
            {
                result.HeightDifferenceSlope = xLine.RefLineSlopeDeltaHt;
            }
            if (xLine.RefLineDeltaPerpDistSpecified)
            {
                result.HorizontalDistancePerpendicular = xLine.RefLineDeltaPerpDist;
            }
            if (xLine.RefLineDeltaHtStartSpecified)
            {
                result.HeightDifferenceStart = xLine.RefLineDeltaHtStart;
            }
            if (xLine.RefLineMeasStkOffsetSpecified)
            {
                result.Offset = xLine.RefLineMeasStkOffset;
            }

            // The type is only overwritten when a design offset is given. The horizontal and
            // vertical point-of-interest types below are always copied.
            if (xLine.RefLineDesignOffsetSpecified)
            {
                result.Type = xLine.RefLineDesignOffset;
            }
            result.DesignPointHorizontalType = xLine.RefLinePOI;
            result.DesignPointVerticalType = xLine.RefLineVertPOI;

            return result;
        }
    }
}
