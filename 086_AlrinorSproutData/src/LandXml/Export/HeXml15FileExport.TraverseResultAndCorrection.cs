using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.HeXml;
    using Alrinor.Sprout.Data.LandXml.HeXml.V15;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// Class for Exporting files in LandXML v1.2 format.
    /// </summary>
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        private void AddTraverseResult(ITPSTraverseResult traverseResult, ITPSTraverseParameter tpsTraverseParameter, HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
        {
            double scaleforInverse;
            double circularError90;
            IHelmert2D helmertTransformation;
            hexagonApplicationTraverseResult.TravAdjustedError1SecSpecified = true;
            hexagonApplicationTraverseResult.TravAdjustedError1SecSpecified = true;
            if (!double.IsNaN(traverseResult.DirectionOfError))
            {
                hexagonApplicationTraverseResult.TravClosedDircError = traverseResult.DirectionOfError.ToRawAngleInUnit(AngularUnit);
                hexagonApplicationTraverseResult.TravClosedDircErrorSpecified = true;
            }

            if (!double.IsNaN(traverseResult.AngularMisclosure))
            {
                hexagonApplicationTraverseResult.TravAngularMisclosure = traverseResult.AngularMisclosure.ToRawAngleInUnit(AngularUnit);
                hexagonApplicationTraverseResult.TravAngularMisclosureSpecified = true;
            }

            if (!double.IsNaN(traverseResult.NorthError))
            {
                hexagonApplicationTraverseResult.TravClosedNorthError = traverseResult.NorthError.ToDistanceInUnit(LinearUnit);
                hexagonApplicationTraverseResult.TravClosedNorthErrorSpecified = true;
            }

            if (!double.IsNaN(traverseResult.EastError))
            {
                hexagonApplicationTraverseResult.TravClosedEastError = traverseResult.EastError.ToDistanceInUnit(LinearUnit);
                hexagonApplicationTraverseResult.TravClosedEastErrorSpecified = true;
            }

            if (!double.IsNaN(traverseResult.Accuracy1D) && traverseResult.Accuracy1D != 0)
            {
                // Written as the reciprocal, so an Accuracy1D of 0.0001 gives "10000". A zero or
                // NaN accuracy is skipped rather than written as infinity, and the text uses the
                // invariant culture so the decimal separator does not depend on the machine's
                // locale.
                scaleforInverse = 1.0d / traverseResult.Accuracy1D;
                hexagonApplicationTraverseResult.TravAdjustedError1Sec = scaleforInverse.ToString(CultureInfo.InvariantCulture);
                hexagonApplicationTraverseResult.TravAdjustedError1SecSpecified = true;
            }

            // The factor sqrt(5.991), about 2.448, scales the error to the reported level. This
            // runs before the adjustment-method check, so the position accuracy is written
            // whatever method was used.
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.ToCircularError
            circularError90 = traverseResult.ToCircularError(Math.Sqrt((double)5.991));
#endif
#if OTHER_DOMAIN_VERSION // CS0165
            if (!double.IsNaN(circularError90))
            {
                hexagonApplicationTraverseResult.TravError90PosAccuracy = circularError90.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                hexagonApplicationTraverseResult.TravError90PosAccuracySpecified = true;
            }
#endif

            // Only these two adjustment methods give a TravHzAdjustMethod value. A null parameter
            // or any other method returns at this point, so the rotation, height and Helmert
            // values below are never written for it.
            if (tpsTraverseParameter != null && tpsTraverseParameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.EastNorthHeightRotation)
            {
                hexagonApplicationTraverseResult.TravHzAdjustMethod = Constants.PositionAndHeight;
            }
            else if (tpsTraverseParameter != null && tpsTraverseParameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.EastNorthRotation)
            {
                hexagonApplicationTraverseResult.TravHzAdjustMethod = Constants.PositionOnly;
            }
            else
            {
                return;
            }

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.AngularError, ITPSTraverseResult.ToAngularError
            if (!double.IsNaN(traverseResult.AngularError))
            {
                hexagonApplicationTraverseResult.TravError90RotErrorSpecified = true;
                // Reuses the circular-error variable for the rotation error, with the same scale
                // factor. The result is an angle, so it is converted with AngularUnit, not
                // LinearUnit.
                circularError90 = traverseResult.ToAngularError(Math.Sqrt((double)5.991));
                hexagonApplicationTraverseResult.TravError90RotError = circularError90.ToRawAngleInUnit(AngularUnit).ToString(CultureInfo.InvariantCulture);
            }
#endif

            if (!double.IsNaN(traverseResult.HeightError))
            {
                // The height error is converted with HeightUnit rather than LinearUnit, so it
                // follows the height unit setting, which may differ from the linear one.
                hexagonApplicationTraverseResult.TravError90HtError = traverseResult.HeightError.ToDistanceInUnit(HeightUnit).ToString(CultureInfo.InvariantCulture);
                hexagonApplicationTraverseResult.TravError90HtErrorSpecified = true;
            }

            hexagonApplicationTraverseResult.TravClosedDircErrorSpecified = !double.IsNaN(traverseResult.DirectionOfError);
            hexagonApplicationTraverseResult.TravClosedEastErrorSpecified = !double.IsNaN(traverseResult.EastError);
            hexagonApplicationTraverseResult.TravClosedNorthErrorSpecified = !double.IsNaN(traverseResult.NorthError);
            hexagonApplicationTraverseResult.TravAdjustedError1SecSpecified = !double.IsNaN(traverseResult.Accuracy1D) && traverseResult.Accuracy1D != 0;

            // Transformations
            helmertTransformation = traverseResult.Transformation;

            // With no transformation, Trav2DHlmrtUsed stays unset and none of the Helmert fields
            // are filled.
            if (helmertTransformation == null)
            {
                return;
            }

            hexagonApplicationTraverseResult.Trav2DHlmrtUsed = true;

            // The scale has no unit and is copied as is. Unlike the rotation, it and the shifts
            // set no Specified flag here.
            if (!double.IsNaN(helmertTransformation.Scale))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtScale = helmertTransformation.Scale;
            }

            if (!double.IsNaN(helmertTransformation.Rotation))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtRotAngle = helmertTransformation.Rotation.ToRawAngleInUnit(AngularUnit);
                hexagonApplicationTraverseResult.Trav2DHlmrtRotAngleSpecified = true;
            }

            // Shift.X is written as the north shift and Shift.Y as the east shift. Keep this
            // pairing if either side changes.
            if (!double.IsNaN(helmertTransformation.Shift.X))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtNrthShft = helmertTransformation.Shift.X.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(helmertTransformation.Shift.Y))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtEastShft = helmertTransformation.Shift.Y.ToDistanceInUnit(LinearUnit);
            }
        }

        private BacksightResultsType CreateBacksightResultsType(ITPSSetupObservation tpsSetupObservation)
        {
            // Only an ITechnicalPoint can give the unique ID. Any other backsight point type leads
            // to a null result.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.BacksightPoint
            var backsightPoint = tpsSetupObservation.BacksightPoint as ITechnicalPoint;
#endif
            string backsightUniqueID;
            BacksightResultsType backsightResultsType = null;

            // Returns null when there is no usable backsight point or no unique ID. Callers must
            // handle a null result.
#if OTHER_DOMAIN_VERSION // backsightPoint (guarded above)
            if (backsightPoint != null && TryGetUniqueId(backsightPoint, out backsightUniqueID))
            {
                backsightResultsType = new BacksightResultsType { backsightPntId = backsightUniqueID };

                if (!double.IsNaN(tpsSetupObservation.BacksightHz))
                {
                    backsightResultsType.deltaHz = tpsSetupObservation.BacksightHz.ToUnit(AngularUnit);
                    backsightResultsType.deltaHzSpecified = true;
                }

                if (!double.IsNaN(tpsSetupObservation.BacksightDistance))
                {
                    // The distance is stored as invariant-culture text, and no Specified flag goes
                    // with it.
                    backsightResultsType.deltaHzDist = tpsSetupObservation.BacksightDistance.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                }

                if (!double.IsNaN(tpsSetupObservation.BacksightVA))
                {
                    backsightResultsType.deltaVert = tpsSetupObservation.BacksightVA.ToUnit(AngularUnit);
                    backsightResultsType.deltaVertSpecified = true;
                }
            }
#endif

            return backsightResultsType;
        }

        private HexagonLandXMLSurveyTPSCorrection CreateHexagonLandXMLSurveyTPSCorrection(string key, int uniqueIdCorrection, ITPSCorrection tpsCorrection)
        {
            HexagonLandXMLSurveyTPSCorrection hexagonLandXMLSurveyTPSCorrection = null;

            // An invalid input is logged and gives null instead of an exception. A negative
            // uniqueIdCorrection counts as not specified, while zero is accepted.
            if (tpsCorrection == null || string.IsNullOrEmpty(key) || uniqueIdCorrection < 0)
            {
                LandXmlFileExport.Logger.Warn("null or key was null or empty, or uniqueIdCorrection was not specified (negative): CreateTPSCorrection (key = '{0}', uniqueIdCorrection = {1}, tpsCorrection = {2})", key, uniqueIdCorrection, tpsCorrection);
            }
            else
            {
                // The UID is formatted with the invariant culture so it reads the same on every
                // locale.
                hexagonLandXMLSurveyTPSCorrection = new HexagonLandXMLSurveyTPSCorrection { tpscorrUid = uniqueIdCorrection.ToString(CultureInfo.InvariantCulture) };
                hexagonLandXMLSurveyTPSCorrection.instrumentDetailsID = key;

                if (!double.IsNaN(tpsCorrection.GeometricPPM))
                {
                    hexagonLandXMLSurveyTPSCorrection.geometricPPM = tpsCorrection.GeometricPPM;
                    hexagonLandXMLSurveyTPSCorrection.hasGeometricPPM = true;
                }

                if (!double.IsNaN(tpsCorrection.ReferenceRadius))
                {
                    // The radius and the central-meridian offset are lengths and are converted to
                    // LinearUnit. The scale factor and the PPM values have no unit and are copied
                    // unchanged.
                    hexagonLandXMLSurveyTPSCorrection.referenceRadius = tpsCorrection.ReferenceRadius.ToDistanceInUnit(LinearUnit);
                    hexagonLandXMLSurveyTPSCorrection.hasReferenceRadius = true;
                }

                if (!double.IsNaN(tpsCorrection.ScaleFactorCentralMeridian))
                {
                    hexagonLandXMLSurveyTPSCorrection.scaleFactorCentralMeridian = tpsCorrection.ScaleFactorCentralMeridian;
                    hexagonLandXMLSurveyTPSCorrection.hasScaleFactorCentralMeridian = true;
                }

                if (!double.IsNaN(tpsCorrection.OffsetCentralMeridian))
                {
                    hexagonLandXMLSurveyTPSCorrection.offsetCentralMeridian = tpsCorrection.OffsetCentralMeridian.ToDistanceInUnit(LinearUnit);
                    hexagonLandXMLSurveyTPSCorrection.hasOffsetCentralMeridian = true;
                }

                if (!double.IsNaN(tpsCorrection.Pressure))
                {
                    hexagonLandXMLSurveyTPSCorrection.pressure = tpsCorrection.Pressure.ToPressureInUnit(PressureUnit);
                    hexagonLandXMLSurveyTPSCorrection.hasPressure = true;
                }
                else
                {
                    hexagonLandXMLSurveyTPSCorrection.hasPressure = false;
                    hexagonLandXMLSurveyTPSCorrection.pressure = 0d;
                }

                // Both temperatures are converted to TemperatureUnit. When a temperature is
                // missing its flag stays false and it is left out.
                if (!double.IsNaN(tpsCorrection.DryTemperature))
                {
                    hexagonLandXMLSurveyTPSCorrection.dryTemperature = tpsCorrection.DryTemperature.ToTemperatureInUnit(TemperatureUnit);
                    hexagonLandXMLSurveyTPSCorrection.hasDryTemperature = true;
                }

                if (!double.IsNaN(tpsCorrection.WetTemperature))
                {
                    hexagonLandXMLSurveyTPSCorrection.wetTemperature = tpsCorrection.WetTemperature.ToTemperatureInUnit(TemperatureUnit);
                    hexagonLandXMLSurveyTPSCorrection.hasWetTemperature = true;
                }

#if OTHER_DOMAIN_VERSION // ITPSCorrection.HeightReductionPPM
                if (!double.IsNaN(tpsCorrection.HeightReductionPPM))
                {
                    hexagonLandXMLSurveyTPSCorrection.heightReductionPPM = tpsCorrection.HeightReductionPPM;
                    hexagonLandXMLSurveyTPSCorrection.hasHeightReductionPPM = true;
                }
                else
                {
                    hexagonLandXMLSurveyTPSCorrection.hasHeightReductionPPM = false;
                    hexagonLandXMLSurveyTPSCorrection.heightReductionPPM = 0d;
                }
#endif

                if (!double.IsNaN(tpsCorrection.AtmosphericPPM))
                {
                    hexagonLandXMLSurveyTPSCorrection.atmosphericPPM = tpsCorrection.AtmosphericPPM;
                    hexagonLandXMLSurveyTPSCorrection.hasAtmosphericPPM = true;
                }
            }

            return hexagonLandXMLSurveyTPSCorrection;
        }
    }
}
