using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Export;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using ItemsChoiceType = Alrinor.Sprout.Data.LandXml.HeXml.V18.ItemsChoiceType;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml18FileImport : LandXml12FileImport
	{
		#region Import LandXmlType methods

		#region SurveyNetworkType

		private static void ProcessLevelMeasurements(ICollection<ILevelMeasurement> levelMeasurements, object technicalPoint)
		{
			// A point that already has a measured level wins outright. It is shared by all
			// measurements and its position is never overwritten by an average.
			if (technicalPoint != null && ((ITechnicalPoint)technicalPoint).IsLevelMeasured())
			{
				UpdateTechnicalPoint(levelMeasurements, technicalPoint);
				return;
			}			
			if (levelMeasurements.Count <= 1)
			{
				// no averaging needed, the lonely level measurement either has its own technical point or it will keep its null value
				return;
			}

			// Measurements whose target has no technical point are dropped here. If all of them
			// are null, the measurements keep their null points and nothing is averaged.
			var allMeasuredTechnicalPoints = levelMeasurements.Select(lm => lm.Target.TechnicalPoint).Where(tp => tp != null).ToList();
			technicalPoint = allMeasuredTechnicalPoints.FirstOrDefault();
			if (technicalPoint == null)
				return;

			// Positions are averaged only when more than one measurement targets a technical point
			// and none of those points has a measured level. The result is written into the first
			// point found, and every measurement is then pointed at it.
#if OTHER_DOMAIN_VERSION
			using (var averaging = new PointAveraging(100d, 0.1, true))
			{
				if (averaging.CalculateAveragePosition(
					allMeasuredTechnicalPoints.Select(mtp => (TechnicalPoint)mtp),
					out var averagedPosition,
					out var _))
				{
					// just update the position
					var position = ((ITechnicalPoint)technicalPoint).Position;
					// The coordinates, CRS and quality are copied field by field into the existing
					// position object. Anything already holding that point sees the averaged
					// values.
					position.X = averagedPosition.X;
					position.Y = averagedPosition.Y;
					position.Z = averagedPosition.Z;
					position.CRS = averagedPosition.CRS;
					position.Quality = averagedPosition.Quality;
				}
			}
#endif
			UpdateTechnicalPoint(levelMeasurements, technicalPoint);
		}

		private static LevelMeasurementKind ToLevelMeasurementKind(purposeType purpose)
		{
			switch (purpose)
			{
				case purposeType.normal:
					return LevelMeasurementKind.Point;
				case purposeType.check:
				// Check and traverse purposes carry no measurement kind of their own and map to
				// None, like unknown values.
				case purposeType.traverse:
					return LevelMeasurementKind.None;
				case purposeType.backsight:
					return LevelMeasurementKind.Backsight;
				case purposeType.foresight:
					return LevelMeasurementKind.Foresight;
				case purposeType.sideshot:
					return LevelMeasurementKind.SideShot;
				default:
					return LevelMeasurementKind.None;
			}
		}

		private static LevelMeasureMode ToLevelMeasureMode(LevelMeasModeType measuredMode)
		{
			switch (measuredMode)
			{
				case LevelMeasModeType.Single:
					return LevelMeasureMode.Single;
				case LevelMeasModeType.Mean:
					// Mean maps to Double, and Mean_S maps to double with sprint level.
					return LevelMeasureMode.Double;
				case LevelMeasModeType.Mean_S:
					return LevelMeasureMode.DoubleWithSprintLevel;
				case LevelMeasModeType.Median:
					return LevelMeasureMode.Median;
				case LevelMeasModeType.RepSingle:
					return LevelMeasureMode.RepeatedSingle;
				default:
					return LevelMeasureMode.None;
			}
		}

		private static LevelMethod ToLevelMethod(LevelMethodType levelMethod)
		{
			switch (levelMethod)
			{
				case LevelMethodType.BF:
					return LevelMethod.BF;
				case LevelMethodType.BFFB:
					return LevelMethod.BFFB;
				case LevelMethodType.BBFF:
					return LevelMethod.BBFF;
				case LevelMethodType.BFBF:
					return LevelMethod.BFBF;
				case LevelMethodType.ABF:
					return LevelMethod.ABF;
				case LevelMethodType.ABFFB:
					return LevelMethod.ABFFB;
				case LevelMethodType.AFBBF:
					return LevelMethod.AFBBF;
				case LevelMethodType.SimBF:
					return LevelMethod.SimBF;
				case LevelMethodType.SimBFFB:
					return LevelMethod.SimBFFB;
				case LevelMethodType.UserDefined:
					return LevelMethod.UserDefined;
				default:
					return LevelMethod.None;
			}
		}

		private static void UpdateTechnicalPoint(ICollection<ILevelMeasurement> levelMeasurements, object technicalPoint)
		{
			if (technicalPoint == null)
			{
				return;
			}

			//reference on position which is known
			var setup = new LevelTarget { TechnicalPoint = (ITechnicalPoint)technicalPoint };
			// Every measurement gets the same LevelTarget instance, so all of them share one
			// target and one technical point afterwards.
			foreach (var levelMeasurement in levelMeasurements)
				levelMeasurement.Target = setup;
		}
		#endregion

		private LandXmlFileImport.LevelInstrumentDetail CreateLevelInstrumentDetail(HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection)
		{
			var levelInstrumentDetail = new LandXmlFileImport.LevelInstrumentDetail();

			// A correction without an Id gives back an empty detail, with no earth curvature,
			// staff correction or instrument info.
			if (string.IsNullOrEmpty(hexagonLevelCorrection.uniqueID))
			{
				return levelInstrumentDetail;
			}

			var collimationError = double.NaN;
			if (hexagonLevelCorrection.collimationErrorSpecified)
			{
				collimationError = hexagonLevelCorrection.collimationError.ToAngle(AngularUnit);
			}

			var levelInstrumentInfo = GetOrCreateLevelInstrumentInfo(hexagonLevelCorrection.uniqueID);

			if (LandXmlFileExtensions.HasEarthCurvatureSpecified(hexagonLevelCorrection))
			{
				levelInstrumentDetail.ApplyEarthCurvature = hexagonLevelCorrection.earthCurvature;
			}
			
			if (LandXmlFileExtensions.HasLevelStaffCorrection(hexagonLevelCorrection))
			{
				levelInstrumentDetail.LevelStaffCorrection = CreateLevelStaffCorrection(hexagonLevelCorrection);
			}

			// Earth curvature and staff correction are kept even when no instrument info exists
			// for the Id.
			if (levelInstrumentInfo == null)
			{
				return levelInstrumentDetail;
			}

			// The first correction seen for an Id fills in a NaN collimation error and stores it.
			// Because NaN is written back when the file gives no error, a later correction can
			// still fill it in.
			if (double.IsNaN(levelInstrumentInfo.CollimationError))
			{
				levelInstrumentInfo.CollimationError = collimationError;
				LevelInstrumentInfos.AddOrUpdate(hexagonLevelCorrection.uniqueID, levelInstrumentInfo);
			}

			// check if this levelInstrumentInfo is different from a preexisting one of the same ID => correction
			if (!levelInstrumentInfo.CollimationError.AlmostEqual(collimationError))
			{
				var newLevelInstrumentInfo = new LevelInstrumentInfo((LevelInstrumentInfo)levelInstrumentInfo);
				newLevelInstrumentInfo.CollimationError = collimationError;
				levelInstrumentInfo = newLevelInstrumentInfo;
			}

			levelInstrumentDetail.LevelInstrumentInfo = levelInstrumentInfo;

			return levelInstrumentDetail;
		}
	
		private void CreateLevelLineApplication(HexagonLandXMLSurveyLevelSetups hexagonLevelSetups)
		{
			var levelLineApplication = new LevelLineApplication
			{
#if OTHER_DOMAIN_VERSION
				PointIdPattern = GetPointIdPattern(hexagonLevelSetups.name),
				BalanceMethod = ToLevelMethod(hexagonLevelSetups.levelMethod),
#endif
				StaffOneId = hexagonLevelSetups.staff1,
				StartPoint = GetTechnicalPoint(GetLevelMeasurementStartPointName(hexagonLevelSetups)),
#if OTHER_DOMAIN_VERSION
				Parameter = levelSettings.DefaultLevelLineParameter.Clone(),
#endif
				Result = new LevelLineResult { UsedBalanceMethod = LevelLineBalanceMethod.AsMeasured },

			};
			// The staff calibration is taken over into the line parameters only when the file
			// holds exactly one instrument detail. With several, it is unclear which one applies.
			if (LevelInstrumentDetails.Count == 1)
			{
				var levelInstrumentDetail = LevelInstrumentDetails.FirstOrDefault();
				var levelStaffCorrection = levelInstrumentDetail.Value.LevelStaffCorrection;
				if (levelStaffCorrection != null)
				{
					//Levelling Application Parameter Kalibrierfehler
#if OTHER_DOMAIN_VERSION
					levelLineApplication.Parameter.LevelStaffCalibrationStaffOne = levelStaffCorrection;
#endif
				}
			}

			levelLineApplication.DateTime = hexagonLevelSetups.serverStartTime.ToFormat(EtalonConstants.LandXmlDateTimeFormat, DateTimeKind.Local);

			var altitudeDiff = hexagonLevelSetups.dHeightTotalSpecified ? hexagonLevelSetups.dHeightTotal.ToDistance(HeightUnit) : (double?)null;
			if (altitudeDiff != null)
			{
#if OTHER_DOMAIN_VERSION
				levelLineApplication.Result.DHeightBalance = altitudeDiff;
#endif
			}

			var length = hexagonLevelSetups.distanceBalanceSpecified ? hexagonLevelSetups.distanceBalance.ToDistance(LinearUnit) : (double?)null;


			// When both are given, the total distance overrides the balance distance.
			if (hexagonLevelSetups.distanceTotalSpecified)
			{
				length = hexagonLevelSetups.distanceTotal.ToDistance(LinearUnit);
			}

			if (length != null)
			{
				levelLineApplication.Result.DistanceBalance = length ?? double.NaN;
			}

			if (hexagonLevelSetups.Items != null)
			{
				var startLevelMeasurement = LandXmlFileExtensions.ChoiceElement(hexagonLevelSetups.Items, hexagonLevelSetups.ItemsElementName, ItemsChoiceType.Start) as PointType;
				var endLevelMeasurement = LandXmlFileExtensions.ChoiceElement(hexagonLevelSetups.Items, hexagonLevelSetups.ItemsElementName, ItemsChoiceType.End) as PointType;

				string startId = startLevelMeasurement == null ? null : startLevelMeasurement.pntRef;
				// An explicit Start point reference overrides the start point resolved from the
				// setups name. An empty or missing reference keeps the earlier value.
				if (!string.IsNullOrEmpty(startId))
				{
					levelLineApplication.StartPoint = GetTechnicalPoint(startId);
				}

				var endId = endLevelMeasurement == null ? null : endLevelMeasurement.pntRef;
				if (!string.IsNullOrEmpty(endId))
				{
					levelLineApplication.EndPoint = GetTechnicalPoint(endId);
				}

				foreach (var obj in hexagonLevelSetups.Items.OfType<HexagonLandXMLSurveyLevelSetupsLevelSetup>().ToList())
				{
					ILevelSetup setup = CreateLevelSetup(obj, levelLineApplication);
					// Setups that could not be built are skipped, so the line can end up with
					// fewer setups than the file lists.
					if (setup == null)
						continue;

					levelLineApplication.LevelSetups.Add(setup);
				}
			}

			// The result is recomputed only after all setups are added. Before storing, it is then
			// keyed by the setups name, so a later line with the same name replaces this one.
#if OTHER_DOMAIN_VERSION
			levelLineApplication.UpdateLevelLineResult();
#endif
			LevelLineApplications.AddOrUpdate(hexagonLevelSetups.name, levelLineApplication);
		}
		#endregion
	}
}
