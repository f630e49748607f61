using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Dom;
	using Dom.Tps;
	using Dom.Tps.Applications;

	using HeXml.V15;

	using Math;
	using Math.Units;

	internal sealed partial class HeXml15FileImport : LandXml12FileImport
	{
		/// <summary>
		/// Copies one closed-traverse result onto the model. Only LengthOfError is always written.
		/// Each other error component is copied only when its Specified flag is set, so an absent
		/// component keeps the value the target already had.
		/// </summary>
		private void ProcessClosedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, TPSTraverseResult traverseResult)
		{
			if (TryParseDivision(hexagonTraverseResults.dividedBy, out var divider))
			{
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.Division
				traverseResult.Division = divider;
#endif
			}

			// Unlike the components below, this one is not guarded by a Specified flag, so a
			// missing element still writes the serializer's default value.
			traverseResult.LengthOfError = hexagonTraverseResults.TravClosedLengthError.ToDistance(this.LinearUnit);
			if (hexagonTraverseResults.TravClosedNorthErrorSpecified)
			{
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.ErrorOfNorthing
				traverseResult.ErrorOfNorthing = hexagonTraverseResults.TravClosedNorthError.ToDistance(this.LinearUnit);
#endif
			}

			if (hexagonTraverseResults.TravClosedEastErrorSpecified)
			{
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.ErrorOfEasting
				traverseResult.ErrorOfEasting = hexagonTraverseResults.TravClosedEastError.ToDistance(this.LinearUnit);
#endif
			}

			if (hexagonTraverseResults.TravClosedDircErrorSpecified)
			{
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.ErrorOfBearing
				traverseResult.ErrorOfBearing = hexagonTraverseResults.TravClosedDircError.ToRawAngle(this.AngularUnit);
#endif
			}

			if (hexagonTraverseResults.TravClosedElevErrorSpecified)
			{
				// Height error is converted with HeightUnit, not LinearUnit, so heights follow
				// their own unit setting.
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.ErrorOfHeight
				traverseResult.ErrorOfHeight = hexagonTraverseResults.TravClosedElevError.ToDistance(HeightUnit);
#endif
			}
		}

		/// <summary>
		/// Maps an optional correction block field by field. A null block leaves tpsCorrection
		/// untouched. Each field is assigned only when its Specified flag is set.
		/// </summary>
		private void ProcessTPSCorrection(ITPSCorrection tpsCorrection, HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
		{
			if (hexagonTpsCorrection == null)
			{
				return;
			}

			// The list is created only when at least one ppm term is present. The order is
			// projection, then height reduction, then global projection. With all three present
			// the result is [projectionPPM, heightReductionPPM, globalProjectionPPM]. With only
			// height reduction present it is a one-element array.
			List<Double> corrections = null;
			if (hexagonTpsCorrection.atmPressureSpecified)
			{
#if OTHER_DOMAIN_VERSION // CS1929
				tpsCorrection.Pressure = hexagonTpsCorrection.atmPressure.ToPressure(PressureUnit);
#endif
			}
			if (hexagonTpsCorrection.projectionPPMSpecified)
			{
				corrections = new List<Double>();
				corrections.Add(hexagonTpsCorrection.projectionPPM);
			}
			if (hexagonTpsCorrection.heightReductionPPMSpecified)
			{
				if (corrections is null)
				{
					corrections = new List<Double>();
				}
				corrections.Add(hexagonTpsCorrection.heightReductionPPM);
			}
			if (hexagonTpsCorrection.globalProjectionPPMSpecified)
			{
				if (corrections is null)
				{
					corrections = new List<Double>();
				}
				corrections.Add((Double)hexagonTpsCorrection.globalProjectionPPM);
			}
			// If no ppm term was specified, ScaleFactorCombination is left as it was rather than
			// set to an empty array.
			if (corrections != null && corrections.Count > 0)
			{
#if OTHER_DOMAIN_VERSION // ITPSCorrection.ScaleFactorCombination
				tpsCorrection.ScaleFactorCombination = corrections.ToArray();
#endif
			}
			if (hexagonTpsCorrection.correctionPerKiloMSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSCorrection.MeanRefractCoefficient
				tpsCorrection.MeanRefractCoefficient = hexagonTpsCorrection.correctionPerKiloM;
#endif
			}
			if (hexagonTpsCorrection.refractiveIndexSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSCorrection.RefractiveIndex
				tpsCorrection.RefractiveIndex = hexagonTpsCorrection.refractiveIndex;
#endif
			}

			if (hexagonTpsCorrection.atmTempSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSCorrection.Temperature
				tpsCorrection.Temperature = hexagonTpsCorrection.atmTemp.ToTemperature(this.TemperatureUnit);
#endif
			}

			if (hexagonTpsCorrection.wetTempSpecified)
			{
				tpsCorrection.WetTemperature = hexagonTpsCorrection.wetTemp.ToTemperature(this.TemperatureUnit);
			}
			if (hexagonTpsCorrection.offsetCentralMeridianSpecified)
			{
				tpsCorrection.OffsetCentralMeridian = hexagonTpsCorrection.offsetCentralMeridian.ToDistance(this.LinearUnit);
			}
			if (hexagonTpsCorrection.referenceRadiusSpecified)
			{
				tpsCorrection.ReferenceRadius = hexagonTpsCorrection.referenceRadius.ToDistance(this.LinearUnit);
			}
			if (hexagonTpsCorrection.scaleFactorCentralMeridianSpecified)
			{
				tpsCorrection.ScaleFactorCentralMeridian = hexagonTpsCorrection.scaleFactorCentralMeridian;
			}
		}

		/// <summary>
		/// Fills one measurement from a raw observation. The steps run in this order: stored
		/// correction values, angles, distances, then the observation's own values. Because of that
		/// order, the observation's own pressure overrides the pressure copied from the referenced
		/// correction.
		/// </summary>
		private void ProcessTPSInstrumentMeasurement(ITPSInstrumentMeasurement tpsInstrumentMeasurement, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
		{
			if (hexagonRawObservation == null)
			{
				return;
			}

			if (hexagonRawObservation.tpsCorrectionReference != null)
			{
				// An unknown reference is ignored without error. Temperature is not among the
				// copied fields.
				if (this.TPSCorrections.TryGetValue(hexagonRawObservation.tpsCorrectionReference, out TPSCorrection correction))
				{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.ScaleFactorCombination, TPSCorrection.ScaleFactorCombination
					tpsInstrumentMeasurement.ScaleFactorCombination = correction.ScaleFactorCombination;
#endif
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.MeanRefractCoefficient, TPSCorrection.MeanRefractCoefficient
					tpsInstrumentMeasurement.MeanRefractCoefficient = correction.MeanRefractCoefficient;
#endif
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.OffsetCentralMeridian
					tpsInstrumentMeasurement.OffsetCentralMeridian = correction.OffsetCentralMeridian;
#endif
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.RefractiveIndex, TPSCorrection.RefractiveIndex
					tpsInstrumentMeasurement.RefractiveIndex = correction.RefractiveIndex;
#endif
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.ReferenceRadius
					tpsInstrumentMeasurement.ReferenceRadius = correction.ReferenceRadius;
#endif
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.ScaleFactorCentralMeridian
					tpsInstrumentMeasurement.ScaleFactorCentralMeridian = correction.ScaleFactorCentralMeridian;
#endif
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.WetTemperature
					tpsInstrumentMeasurement.WetTemperature = correction.WetTemperature;
#endif
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.Pressure
					tpsInstrumentMeasurement.Pressure = correction.Pressure;
#endif
				}
			}

#if OTHER_DOMAIN_VERSION // AngleConstants (guarded above), GeometryMath (guarded above), HexagonLandXMLSurveyInstrumentSetupRawObservation.SelectedTargets, HexagonSurveyInstrume
			if (hexagonRawObservation.SelectedTargets != null)
			{
				// The reduced direction is used only when the combined angle and both face
				// readings are present. Otherwise only the combined angle is taken, as a
				// single-face reading.
				if (hexagonRawObservation.SelectedTargets.horizAngleSpecified &&
					hexagonRawObservation.SelectedTargets.horizAngleFace1Specified &&
					hexagonRawObservation.SelectedTargets.horizAngleFace2Specified)
				{
					var face1 = hexagonRawObservation.SelectedTargets.horizAngleFace1.ToRawAngle(this.AngularUnit);
					var face2 = hexagonRawObservation.SelectedTargets.horizAngleFace2.ToRawAngle(this.AngularUnit);
					GeometryMath.ReduceDoubleAngle(hexagonRawObservation.SelectedTargets.horizAngle.ToRawAngle(this.AngularUnit), AngleConstants.ZeroOverZero, 1.0, AngleConstants.FullCircleAngle, 2.0, out var angle1, out var angle2);
					// The reduction gives two candidates. The one close to the face-1 reading
					// becomes the stored direction, and angle2 is used in every other case.
					var hz = MathHelper.IsClose(angle1, face1) ? angle1 : angle2;
					tpsInstrumentMeasurement.Face1HorizontalDirection = face1;
					tpsInstrumentMeasurement.Face2HorizontalDirection = face2;
					tpsInstrumentMeasurement.HorizontalDirection = hz;
				}
				else if (hexagonRawObservation.SelectedTargets.horizAngleSpecified)
				{
					// Any face value other than face1 is stored as face 2.
					if (hexagonRawObservation.SelectedTargets.face == HexagonSurveyInstrumentFace.face1)
					{
						tpsInstrumentMeasurement.Face1HorizontalDirection = hexagonRawObservation.SelectedTargets.horizAngle.ToRawAngle(this.AngularUnit);
						tpsInstrumentMeasurement.HorizontalDirection = tpsInstrumentMeasurement.Face1HorizontalDirection;
					}
					else
					{
						tpsInstrumentMeasurement.Face2HorizontalDirection = hexagonRawObservation.SelectedTargets.horizAngle.ToRawAngle(this.AngularUnit);
						tpsInstrumentMeasurement.HorizontalDirection = tpsInstrumentMeasurement.Face2HorizontalDirection;

					}
				}

				if (hexagonRawObservation.SelectedTargets.zenAngleSpecified &&
					hexagonRawObservation.SelectedTargets.zenAngleFace1Specified &&
					hexagonRawObservation.SelectedTargets.zenAngleFace2Specified)
				{
					var face1 = hexagonRawObservation.SelectedTargets.zenAngleFace1.ToRawAngle(this.AngularUnit);
					var face2 = hexagonRawObservation.SelectedTargets.zenAngleFace2.ToRawAngle(this.AngularUnit);
					// Same reduction as for the horizontal angle, applied to the zenith angle.
					GeometryMath.ReduceDoubleAngle(hexagonRawObservation.SelectedTargets.zenAngle.ToRawAngle(this.AngularUnit), AngleConstants.ZeroOverZero, 1.0, AngleConstants.FullCircleAngle, 2.0, out var angle1, out var angle2);
					var za = MathHelper.IsClose(angle1, face1) ? angle1 : angle2;
					tpsInstrumentMeasurement.Face1VerticalDirection = face1;
					tpsInstrumentMeasurement.Face2VerticalDirection = face2;
					tpsInstrumentMeasurement.VerticalDirection = za;
				}
				else if (hexagonRawObservation.SelectedTargets.zenAngleSpecified)
				{
					if (hexagonRawObservation.SelectedTargets.face == HexagonSurveyInstrumentFace.face1)
					{
						tpsInstrumentMeasurement.Face1VerticalDirection = hexagonRawObservation.SelectedTargets.zenAngle.ToRawAngle(this.AngularUnit);
						tpsInstrumentMeasurement.VerticalDirection = tpsInstrumentMeasurement.Face1VerticalDirection;
					}
					else
					{
						tpsInstrumentMeasurement.Face2VerticalDirection = hexagonRawObservation.SelectedTargets.zenAngle.ToRawAngle(this.AngularUnit);
						tpsInstrumentMeasurement.VerticalDirection = tpsInstrumentMeasurement.Face2VerticalDirection;
					}
				}

				if (hexagonRawObservation.SelectedTargets.slopeDistSpecified)
				{
					tpsInstrumentMeasurement.SlopeDistance = hexagonRawObservation.SelectedTargets.slopeDist.ToDistance(this.LinearUnit);
					// Horizontal and vertical distance are derived from the slope distance and the
					// angles set above, so this step has to come after the angle handling. A
					// derived value replaces a distance only while that distance is still
					// approximate.
					if (tpsInstrumentMeasurement.CalculateHorizontalAndVerticalDistance(out var hd, out var vd))
					{
						if (tpsInstrumentMeasurement.HorizontalDistance.IsApproximate())
						{
							tpsInstrumentMeasurement.HorizontalDistance = hd;
						}

						if (tpsInstrumentMeasurement.VerticalDistance.IsApproximate())
						{
							tpsInstrumentMeasurement.VerticalDistance = vd;
						}
					}
				}

				// An explicit horizontal distance is used only if none was derived above. A
				// derived distance takes precedence over the value in the file.
				if (hexagonRawObservation.SelectedTargets.horizDistanceSpecified && tpsInstrumentMeasurement.HorizontalDistance.IsApproximate())
				{
					tpsInstrumentMeasurement.HorizontalDistance = hexagonRawObservation.SelectedTargets.horizDistance.ToDistance(this.LinearUnit);
				}

				if (hexagonRawObservation.SelectedTargets.vertDistanceSpecified && tpsInstrumentMeasurement.VerticalDistance.IsApproximate())
				{
					tpsInstrumentMeasurement.VerticalDistance = hexagonRawObservation.SelectedTargets.vertDistance.ToDistance(this.LinearUnit);
				}
			}
#endif

			// Both the length and the cross component are needed. If only one is present, no
			// Inclination is created.
			if (hexagonRawObservation.inclinationLengthSpecified &&
				hexagonRawObservation.crossSpecified)
			{
				var inc = new Inclination();

				inc.Length = hexagonRawObservation.inclinationLength.ToDistance(this.LinearUnit);
				inc.Cross = hexagonRawObservation.cross.ToDistance(this.LinearUnit);
				tpsInstrumentMeasurement.Inclination = inc;
			}

			if (hexagonRawObservation.targetHeightSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.TargetHeight
				tpsInstrumentMeasurement.TargetHeight = hexagonRawObservation.targetHeight.ToDistance(this.LinearUnit);
#endif
			}

			if (hexagonRawObservation.atmPressureSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.Pressure
				tpsInstrumentMeasurement.Pressure = hexagonRawObservation.atmPressure.ToPressure(this.PressureUnit);
#endif
			}

			if (hexagonRawObservation.atmTempSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.Temperature
				tpsInstrumentMeasurement.Temperature = hexagonRawObservation.atmTemp.ToTemperature(this.TemperatureUnit);
#endif
			}

			if (hexagonRawObservation.constantWeightingSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.TargetConstant
				tpsInstrumentMeasurement.TargetConstant = hexagonRawObservation.constantWeighting;
#endif
			}

			if (hexagonRawObservation.backsightOrientationDeltaToleranceSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.BacksightOrientationDeltaTolerance
				tpsInstrumentMeasurement.BacksightOrientationDeltaTolerance = hexagonRawObservation.backsightOrientationDeltaTolerance.ToRawAngle(this.AngularUnit);
#endif
			}

			if (hexagonRawObservation.DistRatioSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.DistRatio
				tpsInstrumentMeasurement.DistRatio = hexagonRawObservation.DistRatio;
#endif
			}

			if (hexagonRawObservation.IsBadHeightDiffSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.IsBadHeightDiff
				tpsInstrumentMeasurement.IsBadHeightDiff = hexagonRawObservation.IsBadHeightDiff;
#endif
			}

			if (hexagonRawObservation.weightingGroupSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.WeightingGroup
				tpsInstrumentMeasurement.WeightingGroup = hexagonRawObservation.weightingGroup;
#endif
			}

			if (hexagonRawObservation.HzETOleranceSpecified)
			{
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.HzETOlerance
				tpsInstrumentMeasurement.HzETOlerance = hexagonRawObservation.HzETOlerance.ToRawAngle(this.AngularUnit);
#endif
			}

			if (hexagonRawObservation.EDMTypeSpecified)
			{
#if OTHER_DOMAIN_VERSION // HeXml15FileImport.ToEDMType
				tpsInstrumentMeasurement.EDMMode = this.ToEDMType(hexagonRawObservation.EDMType);
#endif
			}

			// Without a target name, the target and point-role steps below are skipped. All values
			// above have already been applied by this point.
			if (string.IsNullOrWhiteSpace(hexagonRawObservation.targetName))
			{
				return;
			}

#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.SelectedTarget
			if (!(tpsInstrumentMeasurement.SelectedTarget is TPSTarget target))
			{
				return;
			}
#endif

#if OTHER_DOMAIN_VERSION // target (guarded above)
			this.ProcessTPSTarget(target, hexagonRawObservation);
#endif
			// The point-role check applies only when the selected target is also a TechnicalPoint.
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.SelectedTarget
			if (!(tpsInstrumentMeasurement.SelectedTarget is TechnicalPoint tpt))
			{
				return;
			}
#endif

			// A Remote role is stored as Remotest on the technical point.
#if OTHER_DOMAIN_VERSION // CS0176, TechnicalPoint.Role
			if (this.ToPointRole(hexagonRawObservation.pointRole) == PointRole.Remote)
			{
				tpt.Role = PointRole.Remotest;
			}
#endif
		}

		/// <summary>
		/// An explicit setup method wins. Otherwise the setup-result block is processed if present.
		/// Failing both, a new setup application is created with a method derived from Item, which
		/// replaces any existing one.
		/// </summary>
		private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
		{
			if (hexagonInstrumentSetup.tpsSetupMethodSpecified)
			{
				// When the existing setup application is not an ITPSSetupApplication, the
				// specified method is dropped.
				if (tpsInstrumentSetup.SetupApplication is ITPSSetupApplication tpsSetupApplication)
				{
					tpsSetupApplication.SetupMethod = ToTpsSetupMethod(hexagonInstrumentSetup.tpsSetupMethod);
				}
			}
			else
			{
				if (hexagonInstrumentSetup.TPSSetupResult != null)
				{
					this.ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup.TPSSetupResult);
				}
				else
				{
#if OTHER_DOMAIN_VERSION // HeXml15FileImport.GetSetupMethod
					tpsInstrumentSetup.SetupApplication = new TPSSetupApplication() { SetupMethod = this.GetSetupMethod(hexagonInstrumentSetup.Item) };
#endif
				}
			}
		}

		/// <summary>
		/// Routes the result block by its concrete type. Nothing is done when there is no setup
		/// application or it has no observations. Unmatched Item types are ignored.
		/// </summary>
		private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult hexagonSetupResult)
		{
			var setupApplication = tpsInstrumentSetup.SetupApplication;
			if (setupApplication?.SetupObservations == null)
			{
				return;
			}

			switch (hexagonSetupResult.Item)
			{
				case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults knownBacksightResults:
					this.ProcessTPSSetupApplication(knownBacksightResults, setupApplication);
					break;

				case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults heightTransferResults:
					this.ProcessTPSSetupApplication(heightTransferResults, setupApplication);
					break;

				case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResults:
					this.ProcessTPSSetupApplication(setupApplication, resectionResults);
					break;

				case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults backsightResults:
					this.ProcessTPSSetupApplication(backsightResults, setupApplication);
					break;
			}
		}
	}
}
