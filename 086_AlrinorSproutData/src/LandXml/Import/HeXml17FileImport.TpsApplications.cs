using System;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml17FileImport
		: LandXml12FileImport
	{
		/// <summary>
		/// Mode values without a match, including new ones, map to Unknown instead of failing.
		/// </summary>
		private static Alrinor.Sprout.Dom.Tps.EDMMode ToEdmMode(HeXml.V17.EDMMode hexagonEdmMode)
		{
			switch (hexagonEdmMode)
			{
				case HeXml.V17.EDMMode.standard:
					return Alrinor.Sprout.Dom.Tps.EDMMode.Standard;

				case HeXml.V17.EDMMode.fast:
					return Alrinor.Sprout.Dom.Tps.EDMMode.Fast;

				case HeXml.V17.EDMMode.tracking:
					return Alrinor.Sprout.Dom.Tps.EDMMode.Tracking;

				case HeXml.V17.EDMMode.rapidtracking:
					return Alrinor.Sprout.Dom.Tps.EDMMode.RapidTracking;

				case HeXml.V17.EDMMode.averaging:
					return Alrinor.Sprout.Dom.Tps.EDMMode.Averaging;

				case HeXml.V17.EDMMode.syncrotrack:
					return Alrinor.Sprout.Dom.Tps.EDMMode.SynchroTrack;

				case HeXml.V17.EDMMode.precise:
					return Alrinor.Sprout.Dom.Tps.EDMMode.Precise;

				default:
					return Alrinor.Sprout.Dom.Tps.EDMMode.Unknown;
			}
		}

		/// <summary>
		/// Any method other than the two distance items falls back to Wd.
		/// </summary>
		private static FreeStationHeightWeightingKind ToFreeStationHeightWeightingKind(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
		{
			if (hexagonHelmertHgtMethod == HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance)
			{
				return FreeStationHeightWeightingKind.Wd;
			}
			if (hexagonHelmertHgtMethod == HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2)
			{
				return FreeStationHeightWeightingKind.Wh;
			}
			return FreeStationHeightWeightingKind.Wd;
		}

		/// <summary>
		/// Any type other than Robust is solved as least squares.
		/// </summary>
		private static FreeStationSolutionKind ToFreeStationSolutionKind(ResectionType resectionType)
		{
			if (resectionType == ResectionType.Robust)
			{
				return FreeStationSolutionKind.Robust;
			}
			if (resectionType == ResectionType.Normal)
			{
				return FreeStationSolutionKind.LeastSquare;
			}
			return FreeStationSolutionKind.LeastSquare;
		}

		/// <summary>
		/// Values without a match are treated as unused.
		/// </summary>
		private static FreeStationTargetUsage ToFreeStationTargetUsage(UseKind useKind)
		{
			switch (useKind)
			{
				case UseKind.Item1d:
					return FreeStationTargetUsage.Distance;

				case UseKind.Item2d:
					return FreeStationTargetUsage.Direction;

				case UseKind.Item3d:
					return FreeStationTargetUsage.XYZ;

				case UseKind.none:
					return FreeStationTargetUsage.Unused;

			}
			return FreeStationTargetUsage.Unused;
		}
		private static TPSSetupMethod ToTpsSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
		{
			switch (hexagonTpsSetupMethod)
			{
				case TPSSetupMethodType.setOrientation:
					return TPSSetupMethod.SetOrientation;

				case TPSSetupMethodType.knownBacksight:
					return TPSSetupMethod.KnownBacksight;

				case TPSSetupMethodType.resection:
					return TPSSetupMethod.Resection;

				case TPSSetupMethodType.heightTransfer:
					return TPSSetupMethod.HeightTransfer;

				case TPSSetupMethodType.multipleBacksights:
					return TPSSetupMethod.MultipleBacksights;

				case TPSSetupMethodType.orientateLine:
					return TPSSetupMethod.OrientateLine;

				case TPSSetupMethodType.unknown:
					return TPSSetupMethod.Unknown;
			}
			return TPSSetupMethod.Unknown;
		}

		/// <summary>
		/// Returns null when no traverse results are given.
		/// </summary>
		private TPSTraverseApplication CreateTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
		{
			TPSTraverseApplication tpsTraverseApplication = null;

			if (hexagonTraverseResults != null)
			{
				tpsTraverseApplication = new TPSTraverseApplication()
				{
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0272)
					Id = CreateObjectIDFromAttributes(hexagonTraverseResults),
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.Name stands in no part
					Name = hexagonTraverseResults.Name,
#endif
					Description = hexagonTraverseResults.Desc
				};

				if (hexagonTraverseResults.ApplicationStartDateTimeSpecified)
				{
					// The start time is marked local time; the value itself is not shifted.
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.ApplicationStartDateTime stands in no part
					tpsTraverseApplication.ApplicationStartDateTime = DateTime.SpecifyKind(hexagonTraverseResults.ApplicationStartDateTime, DateTimeKind.Local);
#endif
				}

				if (hexagonTraverseResults.InstrumentHeightSpecified)
				{
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.InstrumentHeight stands in no part
					tpsTraverseApplication.InstrumentHeight = Length.ParsedFrom(hexagonTraverseResults.InstrumentHeight, LinearUnit);
#endif
				}

#if OTHER_DOMAIN_VERSION // needs CreateTPSTraverseParameter (guarded above)
				tpsTraverseApplication.TraverseParameter = CreateTPSTraverseParameter(hexagonTraverseResults);
#endif
				tpsTraverseApplication.TraverseResult = CreateTPSTraverseResult(hexagonTraverseResults);
			}

			return tpsTraverseApplication;
		}

#if OTHER_DOMAIN_VERSION // whole CreateTPSTraverseParameter(HexagonLandXMLApplicationResultsApplicationTraverse): its result needs statements guarded for missing domain members
		private ITPSTraverseParameter CreateTPSTraverseParameter(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
		{
			// Starts from the current TPS settings and overrides only the angle adjustment,
			// balance and EDM mode read from the file.
#if OTHER_DOMAIN_VERSION // TPSSettings.Export stands in no part
			var tpsTraverseParameter = (TPSTraverseParameter)tpsSettings.Export();
#endif

#if OTHER_DOMAIN_VERSION // TPSTraverseParameter.AngleAdjustmentMethod stands in no part
			tpsTraverseParameter.AngleAdjustmentMethod = ToTraverseHorizontalAngleAdjustMethod(hexagonTraverseResults.TravHzAdjustMethod);
#endif
#if OTHER_DOMAIN_VERSION // needs tpsTraverseParameter (guarded above)
			tpsTraverseParameter.AngleBalanceMethod = ToTraverseAngleBalanceMethod(hexagonTraverseResults.StationForBalancingRotation);
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseParameter.EDMMode stands in no part
			tpsTraverseParameter.EDMMode = ToEdmMode(hexagonTraverseResults.StationForChangingEDMMode);
#endif

#if OTHER_DOMAIN_VERSION // needs tpsTraverseParameter (guarded above)
			return tpsTraverseParameter;
#endif
		}
#endif

		private ITPSTraverseResult CreateTPSTraverseResult(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
		{
			TPSTraverseResult tpsTraverseResult = new TPSTraverseResult();
			Helmert2D helmert2DRotation;

			// Closed loops are processed only once adjusted; a closed but unadjusted loop yields a
			// result with no processed values.
			if (hexagonTraverseResults.ClosedLoop)
			{
				if (hexagonTraverseResults.Adjusted)
				{
					ProcessClosedTraverse(hexagonTraverseResults, tpsTraverseResult);
				}
			}
			else
			{
				ProcessUnadjustedTraverse(hexagonTraverseResults, tpsTraverseResult);
			}

			// Both parts must be present; LengthOfError * sin(DirectionOfError) gives the easting
			// share and * cos the northing share, so the direction is taken clockwise from north
			// in radians. Example: length 0.05 at direction 0 gives easting 0 and northing 0.05.
			if (!double.IsNaN(tpsTraverseResult.LengthOfError) && !double.IsNaN(tpsTraverseResult.DirectionOfError))
			{
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.MisclosureEasting stands in no part
				tpsTraverseResult.MisclosureEasting = tpsTraverseResult.LengthOfError * System.Math.Sin(tpsTraverseResult.DirectionOfError);
#endif
#if OTHER_DOMAIN_VERSION // TPSTraverseResult.MisclosureNorthing stands in no part
				tpsTraverseResult.MisclosureNorthing = tpsTraverseResult.LengthOfError * System.Math.Cos(tpsTraverseResult.DirectionOfError);
#endif
			}

			// Helmert parameters are read only when a 2D method is named; an empty or missing
			// method value leaves Unadjusted2DHelmertRotation unset.
			if (!string.IsNullOrEmpty(hexagonTraverseResults.Trav2DMethod))
			{
				helmert2DRotation = new Helmert2D();

				if (hexagonTraverseResults.Trav2DHlmrtRotationSpecified)
				{
					helmert2DRotation.Rotation = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(hexagonTraverseResults.Trav2DHlmrtRotation, AngularUnit);
				}

				// Translation needs both offsets; with only one of them the default translation of
				// a new Helmert2D is kept.
				if (hexagonTraverseResults.Trav2DHlmrtOffsetXSpecified && hexagonTraverseResults.Trav2DHlmrtOffsetYSpecified)
				{
#if OTHER_DOMAIN_VERSION // Helmert2D.Translation stands in no part
					helmert2DRotation.Translation = new Math.Vector2D(Length.ParsedFrom(hexagonTraverseResults.Trav2DHlmrtOffsetX, LinearUnit),
					                Length.ParsedFrom(hexagonTraverseResults.Trav2DHlmrtOffsetY, LinearUnit));
#endif
				}

				if (hexagonTraverseResults.Trav2DHlmrtScaleFactSpecified)
				{
					helmert2DRotation.Scale = hexagonTraverseResults.Trav2DHlmrtScaleFact;
					tpsTraverseResult.ScaleFactor = hexagonTraverseResults.ScaleFactor;
				}

#if OTHER_DOMAIN_VERSION // TPSTraverseResult.Unadjusted2DHelmertRotation stands in no part
				tpsTraverseResult.Unadjusted2DHelmertRotation = helmert2DRotation;
#endif
			}

			return tpsTraverseResult;
		}
		private TPSCorrection GetAndProcessTPSCorrection(HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
		{
			TPSCorrection tpsCorrection;

			// A known ID reprocesses the existing correction; a generated ID returns null and
			// registers nothing; any other new ID is registered before it is processed, so later
			// lookups find it.
			if (this.TPSCorrections.TryGetValue(hexagonTpsCorrection.ID, out tpsCorrection))
			{
				this.ProcessTPSCorrection(tpsCorrection, hexagonTpsCorrection);
			}
			else if (IsGeneratedObjectID(hexagonTpsCorrection.ID))
			{
				; // Generated objects are not available!
			}
			else
			{
				tpsCorrection = new TPSCorrection();
				this.TPSCorrections.AddChecked(hexagonTpsCorrection.ID, tpsCorrection);
				this.ProcessTPSCorrection(tpsCorrection, hexagonTpsCorrection);
			}

			return (tpsCorrection);
		}

		private void GetAndProcessTPSInstrumentMeasurement(HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
		{
			ITPSInstrumentMeasurement tpsInstrumentMeasurement;

			// Observations to generated points are skipped, and so are observations whose target
			// point is missing; only measurements already registered are updated.
			if (IsGeneratedObjectID(hexagonRawObservation.targetPntRef))
			{
				return;
			}
			else if (GetTechnicalPoint(hexagonRawObservation.targetPntRef) == null)
			{
				LandXmlFileImport.Logger.Info("Point Reference: {0} not does not exist!", hexagonRawObservation.targetPntRef);
				return;
			}
			if (this.ReferencedMeasurements.TryGetValue(hexagonRawObservation.targetPntRef, out tpsInstrumentMeasurement))
			{
				this.ProcessTPSInstrumentMeasurement(tpsInstrumentMeasurement, hexagonRawObservation);
				// The processed measurement replaces the technical point under the same reference,
				// so that entry must be a TechnicalPoint or the cast throws.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0030)
				this.TechnicalPoints[hexagonRawObservation.targetPntRef] = (TechnicalPoint)tpsInstrumentMeasurement;
#endif
			}
			else
			{
				LandXmlFileImport.Logger.Info(
					"Point Measurement for PointGuid: '{0}' raw observation '{1}' does not exist! Todo! so creating new measurement and assuming it is needed.",
					hexagonRawObservation,
					hexagonRawObservation.targetPntRef);
			}
		}

		private TPSInstrumentSetup GetAndProcessTPSInstrumentSetup(HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
		{
			TPSInstrumentSetup tpsInstrumentSetup;

			// Generated setups return null without lookup; unknown setups are logged and also come
			// back null, so callers must handle null.
			if (IsGeneratedObjectID(hexagonInstrumentSetup.uniqueID))
			{
				return null;
			}

			if (TPSInstrumentSetups.TryGetValue(hexagonInstrumentSetup.uniqueID, out tpsInstrumentSetup))
			{
				this.ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup);
			}
			else
			{
				Logger.Info("ID: '{0}' instrument setup '{1}' does not exist.", hexagonInstrumentSetup, hexagonInstrumentSetup.uniqueID);
			}

			return (tpsInstrumentSetup);
		}

		private void GetAndProcessTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
		{
			TPSTraverseApplication tpsTraverseApplication = null;
			// A null traverse passes a null ID on to IsGeneratedObjectID; it is not filtered here.
			var tpsTraverseId = hexagonTraverseResults?.TravID;

			if (IsGeneratedObjectID(tpsTraverseId))
			{
				return;
			}
			else
			{
				// An existing application with the same ID is reused, so stations from repeated
				// traverse entries collect on one application.
				tpsTraverseApplication = this.TPSTraverseApplications.FirstOrDefault(sa => (sa.Id.Equals(tpsTraverseId)));

				if (tpsTraverseApplication == null)
				{
					tpsTraverseApplication = CreateTPSTraverseApplication(hexagonTraverseResults);
					this.TPSTraverseApplications.AddChecked(tpsTraverseApplication);
				}

				ProcessTPSTraverseStations(tpsTraverseApplication, hexagonTraverseResults);
			}
		}
	}
}
