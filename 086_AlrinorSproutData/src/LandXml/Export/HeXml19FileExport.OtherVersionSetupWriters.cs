namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using AutoMapper;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using NLog;

    /// <summary>
    /// The HeXml19FileExport class.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Maps the refline arc.
        /// </summary>
        /// <param name="refLine">The reference line.</param>
        /// <param name="arc">The arc.</param>
        private void MapRefLineArc(RefLineCommon refLine, IStakeoutArcParameter arc)
        {
            // Arc parameters are optional. A null arc or a null end position leaves all end-point
            // attributes unspecified.
            if (arc?.EndPosition != null)
            {
                double endPointOrthoOffset;
                // The end point height is written as OrthoHt. The value depends on the project
                // height configuration. When the geoid height is missing, 0.0 is written and a
                // warning is logged. For example, Z = 105.2 with a geoid height of 45.2 gives
                // 60.0.
                if (this.projectInformation.HeightConfiguration == HeightConfiguration.Orthometric)
                {
                    endPointOrthoOffset = arc.EndPosition.Z;
                }
                else
                {
                    if (this.projectInformation.GeoidHeight == null)
                    {
                        this.Logger.Warn(CultureInfo.InvariantCulture, "Project information is set to orthometric heights, but no geoid height is available. OrthoHeight export might fail. Assuming geoid height of 0.0.");
                        endPointOrthoOffset = 0.0;
                    }
                    else
                    {
                        // The nullable geoid height is known to be non-null here, so the cast
                        // cannot throw.
                        endPointOrthoOffset = arc.EndPosition.Z - (double)this.projectInformation.GeoidHeight;
                    }
                }

                refLine.RefLineArcEndPointId = arc.EndPointId;
                refLine.RefLineArcEndPointNorthingSpecified = true;
                refLine.RefLineArcEndPointNorthing = arc.EndPosition.X;
                refLine.RefLineArcEndPointEastingSpecified = true;
                refLine.RefLineArcEndPointEasting = arc.EndPosition.Y;
                refLine.RefLineArcEndPointOrthoHtSpecified = true;
                refLine.RefLineArcEndPointOrthoHt = endPointOrthoOffset;
            }

            // A lifted comparison with a null arc yields false, so length and radius are written
            // only when they are present and strictly positive. A zero or negative value leaves
            // the attribute absent.
            if (arc?.Length > 0.0)
            {
                refLine.RefLineArcLengthSpecified = true;
                refLine.RefLineArcLength = arc.Length;
            }

            if (arc?.Radius > 0.0)
            {
                refLine.RefLineArcRadiusSpecified = true;
                refLine.RefLineArcRadius = arc.Radius;
            }
        }

        /// <summary>
        /// Maps the reference line.
        /// </summary>
        /// <param name="stakeout">The stakeout.</param>
        /// <param name="refLine">Line of the reference.</param>
        private static void MapRefLine(IStakeoutResult stakeout, RefLineCommon refLine)
        {
            if (stakeout.ReferenceFeature != null)
            {
                refLine.RefLinePntRef = stakeout.ReferenceFeature.Name;

                // Reference names from these point sources get the "PNT" prefix. Other sources
                // keep the bare feature name. The prefix must match the ids these points receive
                // elsewhere in the file, or the reference will not resolve.
                if (stakeout.ReferenceFeature.PointSource is PntMultiSource ||
                    stakeout.ReferenceFeature.PointSource is CogoCalculatorSource)
                {
                    refLine.RefLinePntRef = "PNT" + refLine.RefLinePntRef;
                }
                else if (stakeout.ReferenceFeature.PointSource is IFeaturePointSource)
                {
                    refLine.RefLinePntRef = "PNT" + refLine.RefLinePntRef;
                }
            }
        }

        /// <summary>
        /// Maps the road parameters.
        /// </summary>
        /// <param name="roadRunner">The road runner.</param>
        /// <param name="stakeout">The stakeout.</param>
        private static void MapRoadParameters(RoadRunnerCommon roadRunner, IRoadStakeoutResult stakeout)
        {
            // Design coordinates are written only when both X and Y are present. Z is handled on
            // its own, so a 2D design point still exports.
            if (stakeout.DesignPosition?.X != null && stakeout.DesignPosition?.Y != null)
            {
                roadRunner.RRDesignPointEastingSpecified = true;
                roadRunner.RRDesignPointEasting = stakeout.DesignPosition.X;
                roadRunner.RRDesignPointNorthingSpecified = true;
                roadRunner.RRDesignPointNorthing = stakeout.DesignPosition.Y;

                if (stakeout.DesignPosition?.Z != null)
                {
                    double beforeNorthingRRDesignPointOrthoOffsetHeight = stakeout.DesignPosition.Z;
                    roadRunner.RRDesignPointOrthoHeight = beforeNorthingRRDesignPointOrthoOffsetHeight;
                    roadRunner.RRDesignPointOrthoHeightSpecified = true;
                }
            }

            // The stake values below are always written, whether or not a design point exists.
            roadRunner.RRStakeAzimuth = stakeout.Azimuth;
            roadRunner.RRStakeVerticalDist = stakeout.VerticalDistance;
            roadRunner.RRStakeHorzDist = stakeout.HorizontalDistance;
            roadRunner.RRStakeSlopeDist = stakeout.SlopeDistance;
            roadRunner.RRStake3DDiff = stakeout.DeltaSpatialYDistance;
            roadRunner.RRStakeEastingDiffSpecified = true;
            roadRunner.RRStakeEastingDiff = stakeout.DeltaEasting;
            roadRunner.RRStakeNorthingDiffSpecified = true;
            roadRunner.RRStakeNorthingDiff = stakeout.DeltaNorthing;
            roadRunner.RRStakeHeightDiffSpecified = true;
            roadRunner.RRStakeHeightDiff = stakeout.DeltaHeight;
        }

        /// <summary>
        /// Creates the application generic generic application result.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="physQuantity">The physical quantity.</param>
        /// <param name="value">The value.</param>
        /// <returns>A HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult.</returns>
        private static HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult CreateApplicationGenericGenericApplicationResult(string name, GenAppPhysicalQuantityTypes physQuantity, string value, GenAppValueTypes valueType)
        {
            // physicalQuantityTypeSpecified is set so the quantity type is always serialized.
            // valueType has no Specified flag here.
            return new HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult
            {
                name = name,
                physicalQuantityTypeSpecified = true,
                physicalQuantityType = physQuantity,
                value = value,
                valueType = valueType
            };
        }

        /// <summary>
        /// Adds the level netword correction
        /// </summary>
        /// <param name="fileObj">File Object</param>
        /// <param name="instRefId">instrument reference Id</param>
        /// <param name="levelSetups">Level setup</param>
        private static void AddLevelNetworkCorrection(HexagonLandXML fileObj, string instRefId, ILevelSetupDescriptor levelSetups)
        {
            // A missing level setup is not an error. No correction element is written.
            if (levelSetups == null)
            {
                return;
            }

            // First throws if no level setups element carries this ID, so the element must be
            // written before the correction is added. The cast after the type test means setups is
            // only null if the matched item is null.
            HexagonLandXMLSurveyLevelSetups setups = fileObj.Survey.Items.First(x => x is HexagonLandXMLSurveyLevelSetups && ((HexagonLandXMLSurveyLevelSetups)x).uniqueID == levelSetups.ID) as HexagonLandXMLSurveyLevelSetups;

            if (setups != null)
            {
                List<object> corrections = new List<object>();

                HexagonLandXMLSurveyLevelCorrection correction = new HexagonLandXMLSurveyLevelCorrection();
                correction.instrumentDetailsID = instRefId;

                correction.collimationErrorSpecified = true;
                correction.collimationError = levelSetups.InstrumentInformation.CollimationError;

                // Without staff calibration, only the collimation error is written. The
                // calibration temperature and expansion coefficient stay absent.
                if (levelSetups.Staff.Calibration != null)
                {
                    correction.calibrationTemperatureSpecified = true;
                    correction.calibrationTemperature = levelSetups.Staff.Calibration.CalibrationTemperature.ToTemperatureInUnit(TemperatureUnit.Celsius);

                    correction.expansionCoeff = levelSetups.Staff.Calibration.ExpansionCoefficient;
                }

                corrections.Add(correction);
                // This replaces the whole Items array, so the setups element ends up holding
                // exactly this one correction.
                setups.Items = corrections.ToArray();
            }
        }

        /// <summary>
        /// Sets Traverse attributes
        /// </summary>
        /// <param name="traverseAppl">Traverse result object</param>
        /// <param name="traverse">Traverse result</param>
        private static void SetProcessingAttributesTraverse(HexagonLandXMLApplicationResultsApplicationTraverse traverseAppl, ITPSTraverseResult traverse)
        {
            traverseAppl.TravClosedAngMiscSpecified = true;
            traverseAppl.TravClosedAngMisc = traverse.AngularMisclosure;
            traverseAppl.TravClosedDircError = traverse.DirectionOfError;
            traverseAppl.TravClosedLengthError = traverse.LengthOfError;
            traverseAppl.TravClosedEastErrorSpecified = true;
            traverseAppl.TravClosedEastError = traverse.EastError;
            traverseAppl.TravClosedNorthErrorSpecified = true;
            traverseAppl.TravClosedNorthError = traverse.NorthError;
            traverseAppl.TravClosedHeightErrorSpecified = true;
            traverseAppl.TravClosedHeightError = traverse.HeightError;
            // The accuracies are formatted with the invariant culture so the decimal separator is
            // always a period, whatever the machine locale.
            traverseAppl.TravClosed1DAcc = traverse.Accuracy1D.ToString(CultureInfo.InvariantCulture);
            traverseAppl.TravClosed2DAcc = traverse.Accuracy2D.ToString(CultureInfo.InvariantCulture);
            // The adjustment method is written as its numeric enum value, not its name.
            // Renumbering the enum changes the exported files.
            traverseAppl.TravHzAdjustMethod = ((long)traverse.AdjustmentMethod).ToString(CultureInfo.InvariantCulture);

            // The Helmert parameters are optional. Without a 2D transformation, none of the four
            // attributes is marked specified.
            if (traverse.Transformation2D != null)
            {
                traverseAppl.Trav2DHlmrtRotAngleSpecified = true;
                traverseAppl.Trav2DHlmrtRotAngle = traverse.Transformation2D.RotationAngle;
                traverseAppl.Trav2DHlmrtEastShftSpecified = true;
                traverseAppl.Trav2DHlmrtEastShft = traverse.Transformation2D.ShiftX;
                traverseAppl.Trav2DHlmrtNorthShftSpecified = true;
                traverseAppl.Trav2DHlmrtNorthShft = traverse.Transformation2D.ShiftY;
                traverseAppl.Trav2DHlmrtScaleFactSpecified = true;
                traverseAppl.Trav2DHlmrtScaleFact = traverse.Transformation2D.Scale;
            }
        }

        /// <summary>
        /// Sets the backsight for the setup for processed results
        /// </summary>
        /// <param name="instrumentSetup">Instrument Setup</param>
        /// <param name="setup">TPS Setup Observation</param>
        private static void SetProcessingAttributesSetup(BacksightResultsType instrumentSetup, ITPSSetupObservation setup)
        {
            // The id holds TargetSource in invariant-culture form, so SetSetupAttributes can find
            // this element again by comparing strings.
            instrumentSetup.id = setup.TargetSource.ToString(CultureInfo.InvariantCulture);

            instrumentSetup.deltaHzDist = setup.DeltaHorizontalDistance;
            instrumentSetup.deltaHgtSpecified = true;
            instrumentSetup.deltaHgt = setup.DeltaHeight;
            instrumentSetup.deltaHzSpecified = true;
            instrumentSetup.deltaHz = setup.DeltaAzimuth;
            instrumentSetup.deltaSlopeDistSpecified = true;
            instrumentSetup.deltaSlopeDist = setup.DeltaSlopeDistance;
            instrumentSetup.useKind = ToUseKind(setup.FreeStationTargetUsage);
        }

#if OTHER_VERSION // another version of ToUseKind(FreeStationTargetUsage); the one built is in HeXml19FileExport.SetupItemsAndTraverseResult.cs
        /// <summary>
        /// Converts FreeStationTargetUsage to equivalent LandXml UseKind
        /// </summary>
        /// <param name="freeStationTargetUsage">freeStationTargetUsage</param>
        /// <returns>UseKind</returns>
        private static UseKind ToUseKind(FreeStationTargetUsage freeStationTargetUsage)
        {
            // OrientationOnly and any unknown usage both map to "other", so new enum members
            // export without throwing.
            switch (freeStationTargetUsage)
            {
                case FreeStationTargetUsage.BackSight:
                    return UseKind.backsight;
                case FreeStationTargetUsage.Height:
                    return UseKind.height;
                case FreeStationTargetUsage.OrientationOnly:
                default:
                    return UseKind.other;
            }
        }
#endif

        /// <summary>
        /// Sets the setup attributes
        /// </summary>
        /// <param name="fileObj">File Object to enhance</param>
        /// <param name="tps">TPS Setup</param>
        private static void SetSetupAttributes(HexagonLandXML fileObj, ITPSSetupObservation tps)
        {
            // Returns quietly when no processed application result exists, so exports without
            // processed results still succeed.
            HexagonLandXMLApplicationResultsApplicationProcessed resultApplication = fileObj.Project.Items.Where(x => x is HexagonLandXMLApplicationResultsApplicationProcessed).FirstOrDefault() as HexagonLandXMLApplicationResultsApplicationProcessed;
            if (resultApplication == null)
            {
                return;
            }

            // The Instrument member can hold other result types. Only processed measurements carry
            // backsight results.
            HexagonLandXMLApplicationResultsApplicationProcessedProcessedMeasurements processedMeasurements = resultApplication.Instrument as HexagonLandXMLApplicationResultsApplicationProcessedProcessedMeasurements;
            if (processedMeasurements == null)
            {
                return;
            }

            // The backsight is matched by its id, which was written from TargetSource with the
            // invariant culture. The same formatting must be used here, or no element will match.
            // If nothing matches, the setup is left unchanged.
            BacksightResultsType instrumentSetupBacksight = processedMeasurements.Items.OfType<BacksightResultsType>()
                        .FirstOrDefault(r => r.id == tps.TargetSource.ToString(CultureInfo.InvariantCulture));

            if (instrumentSetupBacksight != null)
            {
                SetProcessingAttributesSetup(instrumentSetupBacksight, tps);
                LandXml12FileExport.SetOemInformation(instrumentSetupBacksight, tps.Oem);
            }
        }

        /// <summary>
        /// Adds the TPS TPS network correction.
        /// </summary>
        /// <param name="fileObj">The file object.</param>
        /// <param name="instRefId">The instrument reference identifier.</param>
        /// <param name="tpsCorrection">The TPSCorrection <see cref="ITPSCorrection"/> descriptor.</param>
        private void AddTpsNetworkCorrection(HexagonLandXML fileObj, string instRefId, ITPSCorrection tpsCorrection)
        {
            // Avoid missing projection component in export
            if (tpsCorrection == null)
            {
                this.Logger.Warn(CultureInfo.InstalledUICulture, "Missing projection component detected in export");

                // nothing further can be written for a missing projection component
                return;
            }

            // First throws InvalidOperationException when the survey holds no TPS setups element,
            // so a setups element must exist before this method runs. The null check further down
            // only covers an item that fails the cast.
            var processedSetups = fileObj.Survey.Items.First(x => x is HexagonLandXMLSurveyTPSSetups) as HexagonLandXMLSurveyTPSSetups;

            var correction = new HexagonLandXMLSurveyTPSCorrection
                {
                    instrumentDetailsID = instRefId,
                };

            // The central meridian offset and scale are written only for a nonzero reference
            // radius. A zero radius is taken to mean no projection applies, and these attributes
            // stay absent.
            if (tpsCorrection.ReferenceRadius != 0)
            {
                correction.offsetCentralMeridianSpecified = true;
                correction.offsetCentralMeridian = tpsCorrection.OffsetCentralMeridian;
                correction.scaleFactorCentralMeridian = tpsCorrection.ScaleFactorCentralMeridian;
            }

            correction.dryTemperatureSpecified = true;
            // The temperatures are always written in Celsius and the pressure in millibar,
            // whatever units the domain values use.
            correction.dryTemperature = tpsCorrection.DryTemperature.ToTemperatureInUnit(TemperatureUnit.Celsius);
            correction.wetTemperatureSpecified = true;
            correction.wetTemperature = tpsCorrection.WetTemperature.ToTemperatureInUnit(TemperatureUnit.Celsius);
            correction.pressureSpecified = true;
            correction.pressure = tpsCorrection.Pressure.ToPressureInUnit(PressureUnit.Millibar);

            correction.refractionCoefficientSpecified = true;
            // The schema field is decimal, so the double is converted here. A NaN or out-of-range
            // value makes this cast throw OverflowException.
            correction.refractionCoefficient = (decimal)tpsCorrection.RefractionCoefficient;
            correction.atmosphericPPMSpecified = true;
            correction.atmosphericPPM = tpsCorrection.AtmosphericPPM;
            correction.heightReductionPPM = tpsCorrection.GeometricPPM;
            correction.individualPPMSpecified = true;
            correction.individualPPM = tpsCorrection.TotalPPM;

            if (processedSetups != null)
            {
                // The element-name array and the item array are parallel: position N of one names
                // the element serialized for position N of the other. Both must list the same four
                // entries in the same order, or the serializer writes the wrong element for a
                // value.
                processedSetups.ItemsElementName = new[]
                    {
                        processedSetups.ItemsElementName.First(),
                        ItemsChoiceType7.CorrectionForAtmosphericPressureApplied,
                        ItemsChoiceType7.UsedMeasurementStatistics,
                        ItemsChoiceType7.Correction
                    };

                // The entries are the existing TotalStationSetup item, the flag for the
                // atmospheric pressure correction, an empty measurement statistics element and the
                // new correction. Any other items already in the array are dropped.
                processedSetups.Items = new[]
                    {
                        processedSetups.Items.First(x => x is HexagonLandXMLSurveyTPSSetupsTotalStationSetup), 
                        true,
                        new HexagonLandXMLSurveyTPSSetupsUsedMeasurementStatistics(),
                        correction
                    };
            }
        }

        /// <summary>
        /// Matches the export options with the types.
        /// </summary>
        /// <param name="options">Export options for PointOptions.</param>
        /// <param name="fName">Name of the feature.</param>
        /// <returns>A bool.</returns>
        private static bool MatchesPointOptionType(PointExportOptions options, string fName)
        {
            // A null feature name never matches any option.
            if (fName == null)
            {
                return false;
            }

            // PntMultiSource and FeaturePointSource select the same three codes. Either option
            // alone is enough for ADVANCED, CONTROL and TRAVERSE_CONTROL points.
            if (options.PntMultiSource && (fName == PointFeatCodes.ADVANCED || fName == PointFeatCodes.CONTROL || fName == PointFeatCodes.TRAVERSE_CONTROL))
            {
                return true;
            }

            if (options.FeaturePointSource && (fName == PointFeatCodes.ADVANCED || fName == PointFeatCodes.CONTROL || fName == PointFeatCodes.TRAVERSE_CONTROL))
            {
                return true;
            }

            if (options.FeaturePoints && (fName == PointFeatCodes.END || fName == PointFeatCodes.OBSERVED))
            {
                return true;
            }

            if (options.SideShots && fName == PointFeatCodes.SIDESHOT)
            {
                return true;
            }

            if (options.ManualPoints && (fName == PointFeatCodes.COGO || fName == PointFeatCodes.MANUAL))
            {
                return true;
            }

            if (options.TraversePoints && fName == PointFeatCodes.TRAVERSE)
            {
                return true;
            }

            // The point is exported only if at least one enabled option covers its code. Unknown
            // codes are always excluded.
            return false;
        }

        /// <summary>
        /// To the edm kind.
        /// </summary>
        /// <param name="edmKind">Kind of the EDM.</param>
        /// <returns>An EDMType.</returns>
        private static EDMType ToEdmType(EDMKind edmKind)
        {
            // Unlike ToUseKind, an unmapped EDM kind stops the export with a GeomaticsException
            // instead of falling back to a default.
            switch (edmKind)
            {
                case EDMKind.Rl:
                    return EDMType.reflector;
                case EDMKind.Prism:
                    return EDMType.prism;
                case EDMKind.NoPrism:
                    return EDMType.noReflector;
                default:
                    throw new GeomaticsException(Error.LandXmlFileExportEdmKindNotSupported, Resources.Error.GeomaticsExportLandXmlFileExportEdmKindNotSupported);
            }
        }

        /// <summary>
        /// Converts the edm mode.
        /// </summary>
        /// <param name="edmMode">The edm mode.</param>
        /// <returns>HexagonLandXMLSurveyInstrumentSetupRawEdmMode</returns>
        private static HeXml.V19.EDMMode ToEdmMode(Dom.Tps.EDMMode edmMode)
        {
            // The domain and file mode names differ. RapidContinuous maps to RapidTracking, Rapid
            // to RapidStatic, and High to ClassicalStatic. Any other mode throws.
            switch (edmMode)
            {
                case Dom.Tps.EDMMode.Continuous:
                    return HeXml.V19.EDMMode.Continuous;
                case Dom.Tps.EDMMode.RapidContinuous:
                    return HeXml.V19.EDMMode.RapidTracking;
                case Dom.Tps.EDMMode.Rapid:
                    return HeXml.V19.EDMMode.RapidStatic;
                case Dom.Tps.EDMMode.High:
                    return HeXml.V19.EDMMode.ClassicalStatic;
                case Dom.Tps.EDMMode.Classic:
                    return HeXml.V19.EDMMode.Classic;
                default:
                    throw new GeomaticsException(Error.LandXmlFileExportEdmModeNotSupported, Resources.Error.GeomaticsExportLandXmlFileExportEdmModeNotSupported);
            }
        }

        /// <summary>
        /// Converts the atr mode.
        /// </summary>
        /// <param name="atrMode">The atr mode.</param>
        /// <returns>HexagonLandXMLSurveyInstrumentSetupRawAtrMode.</returns>
        private static HeXml.V19.ATRMode ToAtrMode(Dom.Tps.ATRMode atrMode)
        {
            // Only Standard and Automatic ATR modes can be exported. Any other value throws a
            // GeomaticsException.
            switch (atrMode)
            {
                case Dom.Tps.ATRMode.Standard:
                    return HeXml.V19.ATRMode.Standard;
                case Dom.Tps.ATRMode.Automatic:
                    return HeXml.V19.ATRMode.Automatic;
                default:
                    throw new GeomaticsException(Error.LandXmlFileExportAtrModeNotSupported, Resources.Error.GeomaticsExportLandXmlFileExportAtrModeNotSupported);
            }
        }
    }
}
