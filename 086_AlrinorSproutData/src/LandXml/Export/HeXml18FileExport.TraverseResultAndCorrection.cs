namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System.Globalization;

    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;

    /// <inheritdoc cref="LandXml12FileExport"/>
    /// <summary>
    ///     The LandXML 1.2 + Hexagon extensions V 1.8 export.
    /// </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// The add traverse result.
        /// </summary>
        /// <param name="traverseResult">
        /// The traverse result.
        /// </param>
        /// <param name="tpsTraverseParameter">
        /// The tps traverse parameter.
        /// </param>
        /// <param name="hexagonApplicationTraverseResult">
        /// The hexagon application traverse result.
        /// </param>
        private void AddTraverseResult(
            ITPSTraverseResult traverseResult,
            ITPSTraverseParameter tpsTraverseParameter,
            HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
        {
            // Traverse closing errors.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(traverseResult.ClosedAzimuthError))
            {
                // Every optional numeric field follows one pattern: NaN means "not computed", and
                // the value is converted and its Specified flag set only otherwise. Without the
                // flag the serializer leaves the element out, so the order of the two assignments
                // does not matter.
                hexagonApplicationTraverseResult.TravClosedAzimuthErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedAzimuthError =
                    traverseResult.ClosedAzimuthError.ToAngleInUnit(this.AngularUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(traverseResult.ClosedAngularError))
            {
                hexagonApplicationTraverseResult.TravClosedDircError =
                    traverseResult.ClosedAngularError.ToAngleInUnit(this.AngularUnit);
                hexagonApplicationTraverseResult.TravClosedDircErrorSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(traverseResult.ClosedLengthError))
            {
                hexagonApplicationTraverseResult.TravClosedLengthError =
                    traverseResult.ClosedLengthError.ToDistanceInUnit(this.LinearUnit);
                hexagonApplicationTraverseResult.TravClosedLengthErrorSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(traverseResult.ClosedEastError))
            {
                hexagonApplicationTraverseResult.TravClosedEastError =
                    traverseResult.ClosedEastError.ToDistanceInUnit(this.LinearUnit);
                hexagonApplicationTraverseResult.TravClosedEastErrorSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(traverseResult.ClosedNorthError))
            {
                hexagonApplicationTraverseResult.TravClosedNorthError =
                    traverseResult.ClosedNorthError.ToDistanceInUnit(this.LinearUnit);
                hexagonApplicationTraverseResult.TravClosedNorthErrorSpecified = true;
            }
#endif

            // The height closing error is converted with HeightUnit, while the other closing
            // errors use LinearUnit.
            if (!double.IsNaN(traverseResult.HeightError))
            {
                hexagonApplicationTraverseResult.TravClosedHeightErrorSpecified = true;
                hexagonApplicationTraverseResult.TravClosedHeightError =
                    traverseResult.HeightError.ToDistanceInUnit(this.HeightUnit);
            }

            // The stored accuracy is a ratio, and the reciprocal is written as text in invariant
            // culture, so 0.25 becomes "4" whatever the machine locale. Zero is skipped because
            // 1/0 would give Infinity.
            if (!double.IsNaN(traverseResult.Accuracy1D) && traverseResult.Accuracy1D != 0.0)
            {
                var accuracyInUnit = 1 / traverseResult.Accuracy1D;
                hexagonApplicationTraverseResult.TravClosedConstraintDistance =
                    accuracyInUnit.ToString(CultureInfo.InvariantCulture);
            }

            // Same reciprocal rule as the 1D accuracy, applied to the 2D value; NaN and zero leave
            // the field unset.
            if (!double.IsNaN(traverseResult.Accuracy2D) && traverseResult.Accuracy2D != 0.0)
            {
                var accuracyInUnit = 1 / traverseResult.Accuracy2D;
                hexagonApplicationTraverseResult.TravClosedConstraint2DHlmrt =
                    accuracyInUnit.ToString(CultureInfo.InvariantCulture);
            }

            // The Helmert block is written only for the Direct adjustment method with a
            // transformation present. Any other method, or a null parameter or transformation,
            // ends the method here, after the closing errors and accuracies have already been
            // filled.
            var transformation = traverseResult.Transformation;
            if (transformation == null
                || tpsTraverseParameter == null
                || tpsTraverseParameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.Direct)
            {
                return;
            }

            // The method name is set as soon as the guard passes, even if every Helmert value
            // below is NaN.
            hexagonApplicationTraverseResult.Trav2DHlmrtMethod = "Helmert";

            if (!double.IsNaN(transformation.Rotation))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtRotAngleSpecified = true;
                hexagonApplicationTraverseResult.Trav2DHlmrtRotAngle =
                    transformation.Rotation.ToAngleInUnit(this.AngularUnit);
            }

            // Shift.X goes to the north shift and Shift.Y to the east shift. Keep this pairing if
            // the shift type or the target fields change.
            if (!double.IsNaN(transformation.Shift.X))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtNorthShft =
                    transformation.Shift.X.ToDistanceInUnit(this.LinearUnit);
                hexagonApplicationTraverseResult.Trav2DHlmrtNorthShftSpecified = true;
            }

            if (!double.IsNaN(transformation.Shift.Y))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtEastShft =
                    transformation.Shift.Y.ToDistanceInUnit(this.LinearUnit);
                hexagonApplicationTraverseResult.Trav2DHlmrtEastShftSpecified = true;
            }

            if (!double.IsNaN(transformation.Scale))
            {
                hexagonApplicationTraverseResult.Trav2DHlmrtScaleFactSpecified = true;
                hexagonApplicationTraverseResult.Trav2DHlmrtScaleFact =
                    transformation.Shift.Y.ToDistanceInUnit(this.LinearUnit);
            }
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Gets the backsight result.
        /// </summary>
        /// <param name="tpsSetupObservation">The backsight/setup observation.</param>
        /// <returns>The <see cref="BacksightResultsType"/>.</returns>
        private BacksightResultsType CreateBacksightResultsType(ITPSSetupObservation tpsSetupObservation)
        {
            // Only a technical point can be referenced as a backsight. Any other point type, or a
            // null point, yields no backsight results element.
#if OTHER_DOMAIN_VERSION
            if (tpsSetupObservation.BackSightPoint is not ITechnicalPoint technicalBackSightPoint)
            {
                return null;
            }
#endif

            // A backsight result must point at an existing observation id. Without a unique id for
            // the point, nothing is emitted rather than writing a dangling reference.
#if OTHER_DOMAIN_VERSION
            if (!this.TryGetUniqueId(technicalBackSightPoint, out var uniqueId))
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var hexagonBacksightResultsType = new BacksightResultsType { observationId = uniqueId };
#endif
            // The use kind is always written. The measured deltas below are optional and depend on
            // NaN.
#if OTHER_DOMAIN_VERSION
            hexagonBacksightResultsType.useKind = this.ToUseKind(tpsSetupObservation.ToUse);
#endif

            if (!double.IsNaN(tpsSetupObservation.DeltaHorizontalDistance))
            {
                hexagonBacksightResultsType.deltaHorizDist = tpsSetupObservation.DeltaHorizontalDistance.ToDistanceInUnit(this.LinearUnit);
                hexagonBacksightResultsType.deltaHorizDistSpecified = true;
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsSetupObservation.BackSightAzimuth))
            {
                hexagonBacksightResultsType.observedAzimuth = tpsSetupObservation.BackSightAzimuth.ToAngleInUnit(this.AngularUnit);
                hexagonBacksightResultsType.observedAzimuthSpecified = true;
            }
#endif

            if (!double.IsNaN(tpsSetupObservation.DeltaSlopeDistance))
            {
                hexagonBacksightResultsType.deltaSlopeDist = tpsSetupObservation.DeltaSlopeDistance.ToDistanceInUnit(this.LinearUnit);
                hexagonBacksightResultsType.deltaSlopeDistSpecified = true;
            }

            if (!double.IsNaN(tpsSetupObservation.DeltaHeight))
            {
                // The backsight height delta is converted with LinearUnit.
                hexagonBacksightResultsType.deltaHgt = tpsSetupObservation.DeltaHeight.ToDistanceInUnit(this.LinearUnit);
                hexagonBacksightResultsType.deltaHgtSpecified = true;
            }

            return hexagonBacksightResultsType;
        }
#endif

        /// <summary>
        /// Create a hexagon land xml survey TPS correction.
        /// </summary>
        /// <param name="key">A key for the correction.</param>
        /// <param name="uniqueIdCorrection">A unique id for the correction.</param>
        /// <param name="tpsCorrection">The <see cref="ITPSCorrection"/>.</param>
        /// <returns>A <see cref="HexagonLandXMLSurveyTPSCorrection"/>.</returns>
        private HexagonLandXMLSurveyTPSCorrection CreateHexagonLandXMLSurveyTPSCorrection(
            string key,
            int uniqueIdCorrection,
            ITPSCorrection tpsCorrection)
        {
            // Geoid corrections, negative ids and a missing correction all produce null with a
            // warning, so callers must skip null entries.
            if (IsGeoidCorrectionKey(key) || uniqueIdCorrection < 0 || tpsCorrection == null)
            {
                LandXmlFileExport.Logger.Warn(
                    "GeoidCorrection nur in Sprout sichtbar.", key, uniqueIdCorrection, tpsCorrection);
                return null;
            }

            // The id is formatted with the invariant culture so the XML attribute does not depend
            // on the machine's culture settings.
            var hexagonCorrections = new HexagonLandXMLSurveyTPSCorrection
                                         {
                                             uniqueID = uniqueIdCorrection.ToString(
                                                 CultureInfo.InvariantCulture)
                                         };
            hexagonCorrections.name = key;

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsCorrection.Temperature))
            {
                // Temperatures, both dry and wet, are converted into the project's
                // TemperatureUnit.
                hexagonCorrections.temperature = tpsCorrection.Temperature.ToTemperatureInUnit(this.TemperatureUnit);
                hexagonCorrections.temperatureSpecified = true;
            }
#endif

            if (!double.IsNaN(tpsCorrection.Pressure))
            {
                // Pressure is converted into the project's PressureUnit.
                hexagonCorrections.atmosphericPressure = tpsCorrection.Pressure.ToPressureInUnit(this.PressureUnit);
                hexagonCorrections.atmosphericPressureSpecified = true;
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsCorrection.RelativeHumidity))
            {
                // Relative humidity has no unit conversion. It is cast straight to decimal for the
                // schema type.
                hexagonCorrections.humidity = (decimal)tpsCorrection.RelativeHumidity;
                hexagonCorrections.humiditySpecified = true;
            }
#endif

            if (!double.IsNaN(tpsCorrection.WetTemperature))
            {
                hexagonCorrections.wetTemperature = tpsCorrection.WetTemperature.ToTemperatureInUnit(this.TemperatureUnit);
                hexagonCorrections.wetTemperatureSpecified = true;
            }

            // A constant ppm value is exported as the individual ppm. The height-reduction and
            // projection ppm values are explicitly zeroed and marked unspecified, so only the
            // individual value is carried.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsCorrection.ConstantPPM))
            {
                hexagonCorrections.heightReductionPPMSpecified = false;
                hexagonCorrections.heightReductionPPM = 0.0;
                hexagonCorrections.projectionPPMSpecified = false;
                hexagonCorrections.projectionPPM = 0.0;
                hexagonCorrections.individualPPM = tpsCorrection.ConstantPPM;
                hexagonCorrections.individualPPMSpecified = true;
            }
#endif

            if (!double.IsNaN(tpsCorrection.ScaleFactorCentralMeridian))
            {
                // The central meridian scale factor is written unchanged into a ppm-named field;
                // no unit conversion is applied.
                hexagonCorrections.scaleCenterMeridianPPM = tpsCorrection.ScaleFactorCentralMeridian;
                hexagonCorrections.scaleCenterMeridianPPMSpecified = true;
            }

            if (!double.IsNaN(tpsCorrection.AtmosphericPPM))
            {
                // The atmospheric ppm is copied unconverted.
                hexagonCorrections.atmosphericPPMSpecified = true;
                hexagonCorrections.atmosphericPPM = tpsCorrection.AtmosphericPPM;
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsCorrection.ReferenceHeight))
            {
                // Reference height and radius are both lengths and use LinearUnit.
                hexagonCorrections.referenceHeight = tpsCorrection.ReferenceHeight.ToDistanceInUnit(this.LinearUnit);
                hexagonCorrections.referenceHeightSpecified = true;
            }
#endif

            if (!double.IsNaN(tpsCorrection.ReferenceRadius))
            {
                hexagonCorrections.referenceRadius = tpsCorrection.ReferenceRadius.ToDistanceInUnit(this.LinearUnit);
                hexagonCorrections.referenceRadiusSpecified = true;
            }

            return hexagonCorrections;
        }
    }
}
