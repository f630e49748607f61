using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml19FileImport : LandXml12FileImport
	{
		/// <summary>
		/// Applies one setup result to the setup record. Result kinds are tried in a fixed order,
		/// and only the first match among known backsight, multiple backsight and height transfer
		/// is applied. Nothing happens when the setup has no application or the application has no
		/// observation list.
		/// </summary>
		private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult hexagonSetupResult)
		{
			// The result Item holds one of several result types. Each "as" cast yields null unless
			// Item is that exact type, so at most one branch below normally matches.
			HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults hexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;
			HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
			HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;
			HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;
			HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults hexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults;
			ITPSSetupApplication tpsSetupApplication = tpsInstrumentSetup.SetupApplication;
			List<ITPSSetupObservation> list = (tpsSetupApplication != null) ? tpsSetupApplication.SetupObservations : null;
			if (list != null)
			{
				if (hexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults != null)
				{
					this.ProcessTPSSetupApplication(hexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults, tpsSetupApplication);
					// The early returns mean that a known backsight, multiple backsight or height
					// transfer result stops the method before the resection or orientate object
					// steps.
					return;
				}
				if (hexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults != null)
				{
					this.ProcessTPSSetupApplication(hexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults, tpsSetupApplication);
					return;
				}
				if (hexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults != null)
				{
					this.ProcessTPSSetupApplication(hexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults, tpsSetupApplication);
					return;
				}
				// Resection and orientate object do not return, so both run if both casts succeed.
				if (hexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults != null)
				{
					this.ProcessTPSSetupApplication(tpsSetupApplication, hexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults);
				}
				if (hexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults != null)
				{
					this.ProcessTPSSetupApplication(tpsSetupApplication, hexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults);
					// The transform is rebuilt only when the application's parameters are a
					// Helmert3D. The orientate object step always stores one, so a later change to
					// TransformationParam must keep this cast valid.
					IHelmert3D helmert = tpsSetupApplication.TransformationParam as IHelmert3D;
					if (helmert != null)
					{
						tpsInstrumentSetup.Transform = helmert.CreateTransform();
					}
				}
			}
		}

		/// <summary>
		/// Fills the calculation options, the similarity transform, the station and orientation
		/// standard deviations and the backsight links from an orientate object result.
		/// </summary>
		private void ProcessTPSSetupApplication(ITPSSetupApplication tpsSetupApplication, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults hexagonOrientateObjectResults)
		{
			SetupCalculationOptions setupCalculationOptions = tpsSetupApplication.SetupCalculationOptions;
			// ComputeScale is only ever added here, never cleared, so any options already on the
			// application are kept.
			if (hexagonOrientateObjectResults.scaleComputed)
			{
				setupCalculationOptions |= SetupCalculationOptions.ComputeScale;
			}
			tpsSetupApplication.SetupCalculationOptions = setupCalculationOptions;
			// Shifts, rotation centre and their deviations are converted from the file's linear
			// unit. Rotations use ToRawAngle, while rotation deviations use ToAngle. The scale and
			// its deviation are unitless and are copied as they are.
			Helmert3D transform = new Helmert3D
			{
#if OTHER_DOMAIN_VERSION // Helmert3D.HeightSystem
				HeightSystem = HeightKind.Orthometric,
#endif
#if OTHER_DOMAIN_VERSION // Helmert3D.Kind
				Kind = TransformationModelKind.Similarity,
#endif
				Shift = new Vector3D(hexagonOrientateObjectResults.shiftdX.ToDistance(base.LinearUnit), hexagonOrientateObjectResults.shiftdY.ToDistance(base.LinearUnit), hexagonOrientateObjectResults.shiftdZ.ToDistance(base.LinearUnit)),
#if OTHER_DOMAIN_VERSION // Helmert3D.StandardDeviation
				StandardDeviation = new Vector3D(hexagonOrientateObjectResults.stdDevShiftdX.ToDistance(base.LinearUnit), hexagonOrientateObjectResults.stdDevShiftdY.ToDistance(base.LinearUnit), hexagonOrientateObjectResults.stdDevShiftdZ.ToDistance(base.LinearUnit)),
#endif
#if OTHER_DOMAIN_VERSION // Helmert3D.RotationCenter
				RotationCenter = new Vector3D(hexagonOrientateObjectResults.rotationOriginalX.ToDistance(base.LinearUnit), hexagonOrientateObjectResults.rotationOriginalY.ToDistance(base.LinearUnit), hexagonOrientateObjectResults.rotationOriginalZ.ToDistance(base.LinearUnit)),
#endif
#if OTHER_DOMAIN_VERSION // Helmert3D.RotationCenterStandardDeviation
				RotationCenterStandardDeviation = new Vector3D(hexagonOrientateObjectResults.stdDevRotationOriginalX.ToDistance(base.LinearUnit), hexagonOrientateObjectResults.stdDevRotationOriginalY.ToDistance(base.LinearUnit), hexagonOrientateObjectResults.stdDevRotationOriginalZ.ToDistance(base.LinearUnit)),
#endif
				Rotation = new Vector3D(hexagonOrientateObjectResults.rotationX.ToRawAngle(base.AngularUnit), hexagonOrientateObjectResults.rotationY.ToRawAngle(base.AngularUnit), hexagonOrientateObjectResults.rotationZ.ToRawAngle(base.AngularUnit)),
#if OTHER_DOMAIN_VERSION // Helmert3D.RotationStandardDeviation
				RotationStandardDeviation = new Vector3D(hexagonOrientateObjectResults.stdDevRotationX.ToAngle(base.AngularUnit), hexagonOrientateObjectResults.stdDevRotationY.ToAngle(base.AngularUnit), hexagonOrientateObjectResults.stdDevRotationZ.ToAngle(base.AngularUnit)),
#endif
				Scale = hexagonOrientateObjectResults.scale,
#if OTHER_DOMAIN_VERSION // Helmert3D.ScaleStandardDeviation
				ScaleStandardDeviation = hexagonOrientateObjectResults.stdDevScale
#endif
			};
			tpsSetupApplication.TransformationParam = transform;
			// Each station deviation is optional. A missing value leaves the existing property
			// unchanged instead of writing zero.
			if (hexagonOrientateObjectResults.StationResults != null)
			{
				if (hexagonOrientateObjectResults.StationResults.stdDevNorth != null)
				{
					// The invariant culture makes a decimal point parse the same on every locale.
					// For example, "0.0012" gives 0.0012 in the file unit, even where the comma is
					// the decimal mark. Text that is not a number throws a FormatException.
					tpsSetupApplication.SdNorthing = double.Parse(hexagonOrientateObjectResults.StationResults.stdDevNorth, CultureInfo.InvariantCulture).ToDistance(base.LinearUnit);
				}
				if (hexagonOrientateObjectResults.StationResults.stdDevEast != null)
				{
					tpsSetupApplication.SdEasting = double.Parse(hexagonOrientateObjectResults.StationResults.stdDevEast, CultureInfo.InvariantCulture).ToDistance(base.LinearUnit);
				}
				if (hexagonOrientateObjectResults.StationResults.stdDevHgt != null)
				{
					tpsSetupApplication.SdHeight = double.Parse(hexagonOrientateObjectResults.StationResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(base.LinearUnit);
				}
			}
			if (hexagonOrientateObjectResults.OrientationResults != null)
			{
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SdOrientation
				tpsSetupApplication.SdOrientation = hexagonOrientateObjectResults.OrientationResults.stdDevOrientation.ToAngle(base.AngularUnit);
#endif
			}
			if (hexagonOrientateObjectResults.BacksightResults == null)
			{
				return;
			}
			// The schema types BacksightResults as an object, so it must be cast to an array. Any
			// other runtime type throws an InvalidCastException.
			BacksightResultsType[] array = (BacksightResultsType[])hexagonOrientateObjectResults.BacksightResults;
			for (int i = 0; i < array.Length; i++)
			{
				BacksightResultsType backsightResultsType = array[i];
				// Each result is linked through its technical point. A result whose id does not
				// resolve, or whose point's ExternalId matches no setup observation Id, is skipped
				// silently.
				ITechnicalPoint sourceTechnicalPoint = base.GetTechnicalPoint(backsightResultsType.id);
				if (sourceTechnicalPoint != null)
				{
					// With duplicate observation Ids, only the first matching observation receives
					// the result.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Id, ITechnicalPoint.ExternalId
					ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault((ITPSSetupObservation observation) => observation.Id == sourceTechnicalPoint.ExternalId);
#endif
#if OTHER_DOMAIN_VERSION // tpsSetupObservation guarded above
					if (tpsSetupObservation != null)
					{
						this.ProcessTPSSetupObservation(tpsSetupObservation, backsightResultsType);
					}
#endif
				}
			}
		}

		/// <summary>
		/// Fills the resection kind, setup method, height weighting, scale, station and orientation
		/// deviations and backsight links from a resection result.
		/// </summary>
		private void ProcessTPSSetupApplication(ITPSSetupApplication tpsSetupApplication, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonResectionResults)
		{
			// Every resection type is mapped through AutoMapper, so each ResectionType value needs
			// a map to ResectionKind.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.ResectionKind
			tpsSetupApplication.ResectionKind = base.FileImport.mapper.Map<ResectionKind>(hexagonResectionResults.resectionType);
#endif
			// Only the Helmert type changes the setup method. Other types leave TPSSetupMethod as
			// it was.
			if (hexagonResectionResults.resectionType == ResectionType.Helmert)
			{
				tpsSetupApplication.SetupMethod = TPSSetupMethod.Resection3DHelmert;
			}
			// The Specified flags are set by XML deserialisation. Without them, a value type left
			// at its default could not be told apart from an absent attribute.
			if (hexagonResectionResults.helmertHgtMethodSpecified)
			{
#if OTHER_DOMAIN_VERSION // LandXml12FileImport.FileImport, TPSSetupHeightWeightingKind missing
				tpsSetupApplication.FreeStationHeightWeightingKind = base.FileImport.mapper.Map<TPSSetupHeightWeightingKind>(hexagonResectionResults.helmertHgtMethod);
#endif
			}
			if (hexagonResectionResults.scaleSpecified)
			{
				tpsSetupApplication.Scale = hexagonResectionResults.scale;
				// scaleComputed is only checked when a scale is present, so a computed flag
				// without a scale is ignored.
				if (hexagonResectionResults.scaleComputed)
				{
					tpsSetupApplication.SetupCalculationOptions = tpsSetupApplication.SetupCalculationOptions | SetupCalculationOptions.ComputeScale;
				}
			}
			if (hexagonResectionResults.StationResults != null)
			{
				if (hexagonResectionResults.StationResults.stdDevNorth != null)
				{
					tpsSetupApplication.SdNorthing = double.Parse(hexagonResectionResults.StationResults.stdDevNorth, CultureInfo.InvariantCulture).ToDistance(base.LinearUnit);
				}
				if (hexagonResectionResults.StationResults.stdDevEast != null)
				{
					tpsSetupApplication.SdEasting = double.Parse(hexagonResectionResults.StationResults.stdDevEast, CultureInfo.InvariantCulture).ToDistance(base.LinearUnit);
				}
				if (hexagonResectionResults.StationResults.stdDevHgt != null)
				{
					tpsSetupApplication.SdHeight = double.Parse(hexagonResectionResults.StationResults.stdDevHgt, CultureInfo.InvariantCulture).ToDistance(base.LinearUnit);
				}
			}
			if (hexagonResectionResults.OrientationResults != null)
			{
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.SdOrientation
				tpsSetupApplication.SdOrientation = hexagonResectionResults.OrientationResults.stdDevOrientation.ToAngle(base.AngularUnit);
#endif
			}
			if (hexagonResectionResults.BacksightResults == null)
			{
				return;
			}
			BacksightResultsType[] array = (BacksightResultsType[])hexagonResectionResults.BacksightResults;
			for (int i = 0; i < array.Length; i++)
			{
				BacksightResultsType backsightResultsType = array[i];
				ITechnicalPoint sourceTechnicalPoint = base.GetTechnicalPoint(backsightResultsType.id);
				if (sourceTechnicalPoint != null)
				{
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Id, ITechnicalPoint.ExternalId
					ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault((ITPSSetupObservation observation) => observation.Id == sourceTechnicalPoint.ExternalId);
#endif
#if OTHER_DOMAIN_VERSION // tpsSetupObservation guarded above
					if (tpsSetupObservation != null)
					{
						this.ProcessTPSSetupObservation(tpsSetupObservation, backsightResultsType);
					}
#endif
				}
			}
		}

		/// <summary>
		/// A height transfer result only carries a height deviation and backsight links.
		/// </summary>
		private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonHeightTransferResults, ITPSSetupApplication tpsSetupApplication)
		{
			// Item is assumed to be a HeightResultsType. A null Item gives a null deviation and is
			// skipped, but an Item of any other type throws an InvalidCastException.
			string item = ((HeightResultsType)hexagonHeightTransferResults.Item)?.stdDevHgt;
			if (item != null)
			{
				tpsSetupApplication.SdHeight = double.Parse(((HeightResultsType)hexagonHeightTransferResults.Item).stdDevHgt, CultureInfo.InvariantCulture).ToDistance(base.LinearUnit);
			}
			if (hexagonHeightTransferResults.BacksightResults == null)
			{
				return;
			}
			BacksightResultsType[] array = (BacksightResultsType[])hexagonHeightTransferResults.BacksightResults;
			for (int i = 0; i < array.Length; i++)
			{
				BacksightResultsType backsightResultsType = array[i];
				ITechnicalPoint sourceTechnicalPoint = base.GetTechnicalPoint(backsightResultsType.id);
				if (sourceTechnicalPoint != null)
				{
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Id, ITechnicalPoint.ExternalId
					ITPSSetupObservation tpsSetupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault((ITPSSetupObservation observation) => observation.Id == sourceTechnicalPoint.ExternalId);
#endif
#if OTHER_DOMAIN_VERSION // tpsSetupObservation guarded above
					if (tpsSetupObservation != null)
					{
						this.ProcessTPSSetupObservation(tpsSetupObservation, backsightResultsType);
					}
#endif
				}
			}
		}
	}
}
