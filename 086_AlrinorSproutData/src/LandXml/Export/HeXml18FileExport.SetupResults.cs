namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System.Globalization;
    using System.Linq;
    using System.Xml.Serialization;

    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math.Units;

    using SurveyHeader = Alrinor.Sprout.Data.LandXml.V12.SurveyHeader;

    using Units = Alrinor.Sprout.Data.LandXml.V12.Units;

    /// <summary>
    /// The Hexagon-specific version of the LandXML 1.2 FileExport class.
    /// </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the orientation block for a setup. Returns null when there are no setup
        /// observations, so the caller ends up with a result whose Item is null rather than an
        /// empty block.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults
            CreateHexagonTPSSetupOrientateObjectResults(ITPSSetupApplication tpsSetupApplication)
        {
            var setupObservations = tpsSetupApplication.SetupObservations;
            if (!setupObservations.Any())
            {
                return null;
            }

            var orientateObjectResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults();

            // acceptStationScale is written only when a scale accuracy exists. Bit value 8 of
            // SetupCalculationOptions is read as the accept flag, so an options value of 9 gives
            // true and 6 gives false.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsSetupApplication.SdScale))
            {
                orientateObjectResults.acceptStationScale = (((int)tpsSetupApplication.SetupCalculationOptions & 8) == 8);
            }
#endif

            // 3D Transformation
#if OTHER_DOMAIN_VERSION
            var helmert = tpsSetupApplication.TransformationResult as IHelmert3D;
#endif
            // Shift, rotation origin, rotation and scale are written only when the transformation
            // result is an IHelmert3D. Any other result type leaves all of these fields at their
            // defaults.
#if OTHER_DOMAIN_VERSION
            if (helmert != null)
            {
                orientateObjectResults.shiftdX = helmert.Shift.X.ToDistanceInUnit(LinearUnit);
                orientateObjectResults.shiftdY = helmert.Shift.Y.ToDistanceInUnit(LinearUnit);
                orientateObjectResults.shiftdZ = helmert.Shift.Z.ToDistanceInUnit(LinearUnit);

                // Each group of standard deviations is written only when the whole vector is not
                // NaN. When it is NaN, all three axes are left unset together.
                if (!helmert.StandardDeviationShift.IsNaN)
                {
                    orientateObjectResults.stdDevShiftdX =
                        helmert.StandardDeviationShift.X.ToDistanceInUnit(LinearUnit);
                    orientateObjectResults.stdDevShiftdY =
                        helmert.StandardDeviationShift.Y.ToDistanceInUnit(LinearUnit);
                    orientateObjectResults.stdDevShiftdZ =
                        helmert.StandardDeviationShift.Z.ToDistanceInUnit(LinearUnit);
                }

                orientateObjectResults.rotationOriginalX =
                    helmert.RotationOrigin.X.ToDistanceInUnit(LinearUnit);
                orientateObjectResults.rotationOriginalY =
                    helmert.RotationOrigin.Y.ToDistanceInUnit(LinearUnit);
                orientateObjectResults.rotationOriginalZ =
                    helmert.RotationOrigin.Z.ToDistanceInUnit(LinearUnit);

                if (!helmert.StandardDeviationRotationOrigin.IsNaN)
                {
                    orientateObjectResults.stdDevRotationOriginalX =
                        helmert.StandardDeviationRotationOrigin.X.ToDistanceInUnit(LinearUnit);
                    orientateObjectResults.stdDevRotationOriginalY =
                        helmert.StandardDeviationRotationOrigin.Y.ToDistanceInUnit(LinearUnit);
                    orientateObjectResults.stdDevRotationOriginalZ =
                        helmert.StandardDeviationRotationOrigin.Z.ToDistanceInUnit(LinearUnit);
                }

                // Rotations use the raw angle conversion, while their standard deviations use
                // ToAngleInUnit. Changing one of these calls without the other would make the
                // value and its accuracy disagree.
                orientateObjectResults.rotationRawX =
                    helmert.Rotation.X.ToRawAngleInUnit(AngularUnit);
                orientateObjectResults.rotationRawY =
                    helmert.Rotation.Y.ToRawAngleInUnit(AngularUnit);
                orientateObjectResults.rotationRawZ =
                    helmert.Rotation.Z.ToRawAngleInUnit(AngularUnit);

                if (!helmert.StandardDeviationRotation.IsNaN)
                {
                    orientateObjectResults.stdDevRotationX =
                        helmert.StandardDeviationRotation.X.ToAngleInUnit(AngularUnit);
                    orientateObjectResults.stdDevRotationY =
                        helmert.StandardDeviationRotation.Y.ToAngleInUnit(AngularUnit);
                    orientateObjectResults.stdDevRotationZ =
                        helmert.StandardDeviationRotation.Z.ToAngleInUnit(AngularUnit);
                }

                // Scale is written as a plain factor with no unit conversion, and so is its
                // standard deviation.
                orientateObjectResults.scale = helmert.Scale;

                if (!double.IsNaN(helmert.StandardDeviationScale))
                {
                    orientateObjectResults.stdDevScale = helmert.StandardDeviationScale;
                }
            }
#endif

            // Orientation residuals
            orientateObjectResults.OrientationResults = new OrientationResultsType
            {
                residual = tpsSetupApplication.SdHorizontalAngle.IsNaN() ? 0d :
                tpsSetupApplication.SdHorizontalAngle.ToAngleInUnit(AngularUnit)
            };

            // Residuals
#if OTHER_DOMAIN_VERSION
            orientateObjectResults.BacksightResults = setupObservations
                .Where(r => r.Setp != 1)
                .Select(CreateBacksightResultsType)
                .ToArray();
#endif

            // Station results
#if OTHER_DOMAIN_VERSION
            if ((!double.IsNaN(tpsSetupApplication.SdNorthing) && !double.IsNaN(tpsSetupApplication.SdEast))
                || !double.IsNaN(tpsSetupApplication.SdHeight))
            {
                // The station block is created when both northing and easting accuracies exist, or
                // when the height accuracy exists. Within it, each field is still written only if
                // its own value is not NaN. A lone northing accuracy with no easting and no height
                // is therefore dropped.
                orientateObjectResults.StationResults = new StationResultsType();

                if (!double.IsNaN(tpsSetupApplication.SdNorthing))
                {
                    orientateObjectResults.StationResults.stdDevNorth =
                        tpsSetupApplication.SdNorthing.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(tpsSetupApplication.SdEast))
                {
                    orientateObjectResults.StationResults.stdDevEast =
                        tpsSetupApplication.SdEast.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(tpsSetupApplication.SdHeight))
                {
                    orientateObjectResults.StationResults.stdDevHgt =
                        tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }
            }
#endif

            return orientateObjectResults;
        }

        /// <summary>
        /// Builds the resection block, which is used for free station, coordinate transformation
        /// and resection-only setups. Returns null when there are no setup observations.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults
            CreateHexagonTPSSetupResectionResults(ITPSSetupApplication tpsSetupApplication)
        {
            var setupObservations = tpsSetupApplication.SetupObservations;
            if (!setupObservations.Any())
            {
                return null;
            }

            var resectionResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults();

            // The scale fields are written only when a scale accuracy exists. In that case
            // computeScale is always true and the scale comes from the application, not from a
            // Helmert result.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsSetupApplication.SdScale))
            {
                resectionResults.computeScale = true;
                resectionResults.scale = tpsSetupApplication.Scale;
                resectionResults.acceptStationScale = (((int)tpsSetupApplication.SetupCalculationOptions & 8) == 8);
            }
#endif

            // Height residuals
#if OTHER_DOMAIN_VERSION
            var station =
                tpsSetupApplication.Station as IPosition;
#endif

            // These fields are strings, so a missing value is written as an empty string rather
            // than being omitted. The height residual is taken from the Z of the station's 3D unit
            // vector position. It is left empty when the station is not an IPosition or has no 3D
            // unit vector position.
            resectionResults.HeightResults = new HeightResultsType
            {
                stdDevHgt = tpsSetupApplication.SdHeight.IsNaN() ? "" : tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture),
#if OTHER_DOMAIN_VERSION
                residual = station != null ? station.IsVectorPositionUnit3D() ? station.VectorPosition3DUnit.Z.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture) : "" : ""
#endif
            };

            // Orientation residuals
            resectionResults.OrientationResults = new OrientationResultsType
            {
                residual = tpsSetupApplication.SdHorizontalAngle.IsNaN() ? 0d :
                tpsSetupApplication.SdHorizontalAngle.ToAngleInUnit(AngularUnit)
            };

            // Position residuals
#if OTHER_DOMAIN_VERSION
            resectionResults.pointResults = setupObservations.Where(r => r.Setp != 1).Select(CreateBacksightResultsType).ToArray();
#endif

            // Uses the same creation rule as the station block in the orientation results. Note
            // that this height accuracy is also already written in HeightResults above.
#if OTHER_DOMAIN_VERSION
            if ((!double.IsNaN(tpsSetupApplication.SdNorthing) && !double.IsNaN(tpsSetupApplication.SdEast))
                || !double.IsNaN(tpsSetupApplication.SdHeight))
            {
                resectionResults.StationResults = new StationResultsType();

                if (!double.IsNaN(tpsSetupApplication.SdNorthing))
                {
                    resectionResults.StationResults.stdDevNorth =
                        tpsSetupApplication.SdNorthing.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(tpsSetupApplication.SdEast))
                {
                    resectionResults.StationResults.stdDevEast =
                        tpsSetupApplication.SdEast.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(tpsSetupApplication.SdHeight))
                {
                    resectionResults.StationResults.stdDevHgt =
                        tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }
            }
#endif

            // The transform-coordinate-system method is exported under the Helmert resection type
            // name. Every other method is exported under its own enum name, so renaming those enum
            // members changes the output file.
            if (tpsSetupApplication.SetupMethod == TPSSetupMethod.TransformCoordinateSystem)
            {
                resectionResults.resectionType = ResectionType.Helmert;
            }
            else
            {
                resectionResults.resectionType = System.Enum.TryParse(tpsSetupApplication.SetupMethod.ToString(), true, out ResectionType resectionType) ? resectionType : ResectionType.Helmert;
            }

            return resectionResults;
        }

        /// <summary>
        /// Maps one setup application to a result element with the given id. Returns null, writing
        /// nothing, when the key is null or empty, when the method is Error, or when the method has
        /// no writer; the last two cases log a warning.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResult CreateHexagonTPSSetupResult(
            string key,
            ITPSSetupApplication tpsSetupApplication)
        {
            if (string.IsNullOrEmpty(key))
            {
                Logger.Warn(CultureInfo.InvariantCulture, "Missing key for TPS setup result: {0}", key);
                return null;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResult tpsSetupResult;
            // Every supported method must have a case here. A new TPSSetupMethod value falls
            // through to the inner switch and is logged as not writeable.
            switch (tpsSetupApplication.SetupMethod)
            {
                case TPSSetupMethod.OnlyHeightTransfer:
                    tpsSetupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult { id = key, Item = CreateHexagonTPSSetupHeightTransferResults(tpsSetupApplication) };
                    break;
                case TPSSetupMethod.HeightTransferWithBacksightObservations:
                    tpsSetupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult { id = key, Item = CreateHexagonTPSSetupMultipleBacksightResults(tpsSetupApplication) };
                    break;
                case TPSSetupMethod.OnlyOrientate:
                    tpsSetupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult { id = key, Item = CreateHexagonTPSSetupOrientateObjectResults(tpsSetupApplication) };
                    break;
                case TPSSetupMethod.FreeStation:
                case TPSSetupMethod.TransformCoordinateSystem:
                case TPSSetupMethod.OnlyResection:
                    tpsSetupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult { id = key, Item = CreateHexagonTPSSetupResectionResults(tpsSetupApplication) };
                    break;
                // Error setups are skipped without logging, unlike unknown methods.
                case TPSSetupMethod.Error:
                    return null;
                default:
                    switch (tpsSetupApplication.SetupMethod)
                    {
                        case TPSSetupMethod.EasyCalibration:
                            tpsSetupResult = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResult { id = key, Item = CreateHexagonTPSSetupKnownBacksightResults(tpsSetupApplication) };
                            break;
                        default:
                            Logger.Warn(Messages.NotWriteableTPSSetApplication2, tpsSetupApplication);
                            return null;
                    }

                    break;
            }

            return tpsSetupResult;
        }
    }
}
