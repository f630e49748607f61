using System;
using System.Collections.Generic;
using System.Globalization;
using JetBrains.Annotations;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using Feature = Alrinor.Sprout.Dom.Features.Feature;
using StakeOutRoadParameter = Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	[UsedImplicitly]
	internal sealed partial class HeXml18FileExport : LandXml12FileExport
	{
		private readonly IdentitySet<IAlignment> processedHexagonAlignments;
		private readonly List<HexagonLandXMLPoint> hexagonXmlPoints;
		private readonly List<HexagonLandXMLSurvey> hexagonXmlSurveys;
		private readonly HexagonLandXML rawHexagonLandXml;
		private readonly List<HexagonLandXMLParcel> hexagonXmlParcels;
		private readonly List<HexagonLandXMLPlanFeature> hexagonXmlPlanFeatures;
		private readonly Dictionary<ICameraCalibration, HexagonLandXMLSurveyTPSCalibrationCameraInfo> cameraCalibrations;
		private readonly Dictionary<IChipWindow, HexagonLandXMLSurveyTPSCalibrationChipWindow> chipWindows;
		private readonly Dictionary<IImage, HexagonLandXMLSurveyInstrumentSetupTPSImage> images;
		private readonly Dictionary<IInteriorOrientation, HexagonLandXMLSurveyTPSCalibrationInteriorOrientation> interiorOrientations;
		private readonly Dictionary<IPanorama, HexagonLandXMLSurveyInstrumentSetupPanoramaImage> panoramas;
		private Dictionary<IMetadataProvider, IList<Image>> assignedImages;
		private readonly Dictionary<string, IScan> scans;

		private HexagonLandXMLApplicationResultsApplicationReflineMeasure CreateHexagonApplicationRefLineMeasure(IReferenceLinmiviLorResult referenceLinmiviLorResult, IStakeoutApplication stakeoutApplication)
		{
			// A missing result, technical point or application yields null instead of throwing, so
			// the caller can skip this entry and keep exporting the rest.
			if (referenceLinmiviLorResult?.TechnicalPoint == null || stakeoutApplication == null)
			{
				return null;
			}

			ITechnicalPoint technicalPoint = referenceLinmiviLorResult.TechnicalPoint;
			// Every exported measure needs a unique point id. When none can be obtained, a warning
			// is logged and the entry is left out, so the file never holds an element with a
			// duplicate or empty id.
			if (!TryGetUniqueId(technicalPoint, out string id))
			{
				LandXmlFileExport.Logger.Warn(Messages.HeXml18FileExport_CreateHexagonApplicationRefLineMeasure_Cannot_export_ApplicationMeasure, referenceLinmiviLorResult.TechnicalPoint);
				return null;
			}

			var result = new HexagonLandXMLApplicationResultsApplicationReflineMeasure
			{
				id = id,
				ApplicationName = "REFLINE",
				Version = "1",
				ApplicationNumber = GetApplicationNumber(stakeoutApplication)
			};

			// DateTime.MinValue stands for an unset time. In that case the Specified flag stays
			// false and no start time is written.
			if (stakeoutApplication.DateTime != DateTime.MinValue)
			{
				result.ApplicationStartDateTime = stakeoutApplication.DateTime;
				result.ApplicationStartDateTimeSpecified = true;
			}

			// NaN marks a value that was not measured. Each optional field is written only when
			// its value is a number, and its Specified flag is set to match, so unmeasured values
			// are left out of the file instead of being written as NaN.
			if (!double.IsNaN(referenceLinmiviLorResult.SlopeDistanceHinge))
			{
				result.RefLineMeasSdHingeSpecified = true;
				result.RefLineMeasSdHinge = referenceLinmiviLorResult.SlopeDistanceHinge.ToDistanceInUnit(LinearUnit);
			}

			if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceHinge))
			{
				result.RefLineMeasHdHingeSpecified = true;
				result.RefLineMeasHdHinge = referenceLinmiviLorResult.HorizontalDistanceHinge.ToDistanceInUnit(LinearUnit);
			}

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(referenceLinmiviLorResult.VerticalDistanceHinge))
			{
				result.RefLineMeasVdHingeSpecified = true;
				result.RefLineMeasVdHinge = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(referenceLinmiviLorResult.VerticalDistanceHinge, LinearUnit);
			}
#endif

			// The survey result is applied first and the stakeout parameter second, both onto the
			// same element. Any field that both of them set ends up holding the parameter's value.
			ProcessRefLineCommon(referenceLinmiviLorResult, result);
			// This cast throws InvalidCastException if the application's Parameter does not
			// implement IStakeoutParameter. A null Parameter casts to null without throwing.
			ProcessRefLineCommon((IStakeoutParameter)stakeoutApplication.Parameter, result);

			return result;
		}

		/// <summary>
		/// Builds the road stakeout element and fills only the fields that hold valid measurements.
		/// It returns null under the same conditions as the reference-line export.
		/// </summary>
		private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateCommonHexagonApplicationRoadRunnerRoad(IRoadSurveyResult roadSurveyResult,
																													   IStakeoutApplication stakeoutApplication)
		{
			if (roadSurveyResult?.TechnicalPoint == null || stakeoutApplication == null)
			{
				return null;
			}

			ITechnicalPoint technicalPoint = roadSurveyResult.TechnicalPoint;
			if (!TryGetUniqueId(technicalPoint, out string id))
			{
				LandXmlFileExport.Logger.Warn(Messages.HeXml18FileExport_CreateHexagonApplicationRefLineMeasure_Cannot_export_ApplicationMeasure,
											  roadSurveyResult.TechnicalPoint);
				return null;
			}
			var result = new HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad
			{
				id = id,
				ApplicationName = "ROADRUNNER",
				Version = "1",
				ApplicationNumber = GetApplicationNumber(stakeoutApplication)
			};

			if (stakeoutApplication.DateTime != DateTime.MinValue)
			{
				result.ApplicationStartDateTimeSpecified = true;
				result.ApplicationStartDateTime = stakeoutApplication.DateTime;
			}

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadSurveyResult.SlopeHinge))
			{
				result.RRCentreLineGradeSpecified = true;
				// SlopeHinge is inverted before conversion, so a zero slope gives an infinite
				// grade rather than a failure, because floating-point division by zero does not
				// throw in C#.
				result.RRCentreLineGrade = (1.0 / roadSurveyResult.SlopeHinge).ToAngleInUnit(SlopeUnit.InclinedRatio1Per100).ToAngleInUnit(AngularUnit);
			}
#endif

			if (!double.IsNaN(roadSurveyResult.CenterlineHeight))
			{
				result.RRCentreLineHeightSpecified = true;
				result.RRCentreLineHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.CenterlineHeight, LinearUnit);
			}

			if (!double.IsNaN(roadSurveyResult.CenterlineOffset))
			{
				// The offset field is a string and has no Specified flag, so the scaled value is
				// formatted with the invariant culture. This keeps a period as the decimal mark
				// whatever the user's locale, for example "1.25" and never "1,25".
				result.RRCentreLineOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.CenterlineOffset, LinearUnit).ToString(CultureInfo.InvariantCulture);
			}

			if (!double.IsNaN(roadSurveyResult.CenterlineRadius))
			{
				result.RRCentreLineRadiusSpecified = true;
				result.RRCentreLineRadius = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.CenterlineRadius, LinearUnit);
			}

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadSurveyResult.CenterlineAzimuth))
			{
				result.RRCentreLineAzimuthSpecified = true;
				result.RRCentreLineAzimuth = roadSurveyResult.CenterlineAzimuth.ToAngleInUnit(AngularUnit);
			}
#endif

			// The element type and the offset direction are always assigned, since they are
			// enumerations with no NaN check.
#if OTHER_DOMAIN_VERSION
			result.RRCentreLineElementType = ToRoadRunnerElementKind(roadSurveyResult.CenterlineElementType);
#endif

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadSurveyResult.HorizontalTangentPointChainageIncrement))
			{
				result.RRChainageIncrementSpecified = true;
				result.RRChainageIncrement = roadSurveyResult.HorizontalTangentPointChainageIncrement.ToDistanceInUnit(LinearUnit);
			}
#endif

			if (!double.IsNaN(roadSurveyResult.CurrentChainage))
			{
				result.RRCurrentChainageSpecified = true;
				result.RRCurrentChainage = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.CurrentChainage, LinearUnit);
			}

			// Design coordinates are written only for a local grid or for engineering coordinates.
			// Each group of Specified flags follows HasPosition and HasHeight, so a position
			// without a height still exports its easting and northing.
#if OTHER_DOMAIN_VERSION
			if (roadSurveyResult.CurrentDesignPosition != null &&
				(roadSurveyResult.CurrentDesignPosition.IsLocalGrid() || roadSurveyResult.CurrentDesignPosition.HasEngineeringCoordinates))
			{
				result.RRCurrentDesignEastingSpecified = roadSurveyResult.CurrentDesignPosition.HasPosition;
				result.RRCurrentDesignEasting = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.CurrentDesignPosition.Easting, LinearUnit);
				result.RRCurrentDesignNorthSpecified = roadSurveyResult.CurrentDesignPosition.HasPosition;
				result.RRCurrentDesignNorth = roadSurveyResult.CurrentDesignPosition.Northing.ToDistanceInUnit(LinearUnit);
				result.RRCurrentDesignHeightSpecified = roadSurveyResult.CurrentDesignPosition.HasHeight;
				result.RRCurrentDesignHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.CurrentDesignPosition.Height, LinearUnit);
			}
#endif

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadSurveyResult.DefinedStationChainage))
			{
				result.RRStakeDefinedChainageSpecified = true;
				result.RRStakeDefinedChainage = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.DefinedStationChainage, LinearUnit);
			}
#endif

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadSurveyResult.LengthOnHorizontalAlignment))
			{
				result.RoadLengthHorizontalSpecified = true;
				result.RoadLengthHorizontal = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.LengthOnHorizontalAlignment, LinearUnit);
			}
#endif

			if (!double.IsNaN(roadSurveyResult.LengthOnVerticalAlignment))
			{
				result.RoadLengthVerticalAlignmentSpecified = true;
				result.RoadLengthVerticalAlignment = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.LengthOnVerticalAlignment, LinearUnit);
			}

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadSurveyResult.SlopeDistanceHinge))
			{
				result.RRSquareSlopeDistSpecified = true;
				result.RRSquareSlopeDist = roadSurveyResult.SlopeDistanceHinge.ToDistanceInUnit(LinearUnit);
			}
#endif

			if (!double.IsNaN(roadSurveyResult.HeightDifference))
			{
				result.RRHeightDiffCentreLineSpecified = true;
				result.RRHeightDiffCentreLine = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.HeightDifference, LinearUnit);
			}

			if (!double.IsNaN(roadSurveyResult.DeltaChainageToHorizontalTangentPoint))
			{
				result.RRNearestTangentPointSpecified = true;
				result.RRNearestTangentPoint = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.DeltaChainageToHorizontalTangentPoint, LinearUnit);
			}

			if (!double.IsNaN(roadSurveyResult.DeltaChainageToVerticalTangentPoint))
			{
				result.RRNearestVerticalTangentPointSpecified = true;
				result.RRNearestVerticalTangentPoint = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.DeltaChainageToVerticalTangentPoint, LinearUnit);
			}

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadSurveyResult.SlopeDistanceReferenceFeature))
			{
				result.RoadSquareSlopeDistSpecified = true;
				result.RoadSquareSlopeDist = roadSurveyResult.SlopeDistanceReferenceFeature.ToDistanceInUnit(LinearUnit);
			}
#endif

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadSurveyResult.OffsetToAlignment))
			{
				result.RRStakeCheckOffsetSpecified = true;
				result.RRStakeCheckOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.OffsetToAlignment, LinearUnit);
			}
#endif

			if (!double.IsNaN(roadSurveyResult.VerticalOffsetReferenceFeature))
			{
				result.RRStakeCheckHeightDiffSpecified = true;
				result.RRStakeCheckHeightDiff = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(roadSurveyResult.VerticalOffsetReferenceFeature, LinearUnit);
			}

			if (!double.IsNaN(roadSurveyResult.ActualOffsetAngletoAlignment))
			{
				result.RRStakeCheckOffsetAngleSpecified = true;
				result.RRStakeCheckOffsetAngle = roadSurveyResult.ActualOffsetAngletoAlignment.ToAngleInUnit(AngularUnit);
			}

#if OTHER_DOMAIN_VERSION
			if (!double.IsNaN(roadSurveyResult.BearingToAlignment))
			{
				result.RRStakeCheckBearingSpecified = true;
				result.RRStakeCheckBearing = roadSurveyResult.BearingToAlignment.ToAngleInUnit(AngularUnit);
			}
#endif

#if OTHER_DOMAIN_VERSION
			result.RRStakeCheckOffsetDirection = ToRoadRunnerOffSetDirectionKind(roadSurveyResult.OffsetToAlignmentDirection);
#endif

			// Layer and road element names are copied only when the parameter is a road parameter.
			// For any other parameter type they stay unset.
			if (stakeoutApplication.Parameter is IStakeoutRoadParameter parameter)
			{
#if OTHER_DOMAIN_VERSION
				result.RoadLayerName = parameter.LayerName;
#endif
				result.RoadElementName = parameter.RoadElementName;
			}

			return result;
		}
	}
}
