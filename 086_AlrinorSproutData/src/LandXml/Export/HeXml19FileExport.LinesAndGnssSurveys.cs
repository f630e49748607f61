namespace Alrinor.Sprout.Data.LandXml.Export
{
	using System.Collections.Generic;
	using System.Linq;

	using Alrinor.Sprout.Data.LandXml.HeXml.V19;
	using Alrinor.Sprout.Data.LandXml.V12;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Extended.Features;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Geometry.Shapes;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Model.Cache;

	using HexagonLandXMLSurvey = HeXml.V19.HexagonLandXMLSurvey;

	/// <summary>
	/// Represents a file export for the Hexagon LandXML V1.9 file format.
	/// </summary>
	internal sealed partial class HeXml19FileExport : LandXml12FileExport
	{
		private HexagonLandXMLPlanFeatureCoordGeomCurve CreateHexagonLandXMLPlanFeatureCurve(Arc arc)
		{
			// All three arc points are needed for a start-mid-end curve; a partial arc gives null.
#if OTHER_DOMAIN_VERSION // Arc.Middle
			if (arc.Start == null || arc.Middle == null || arc.End == null)
			{
				return null;
			}
#endif

			HexagonLandXMLPlanFeatureCoordGeomCurve curve = new HexagonLandXMLPlanFeatureCoordGeomCurve();
#if OTHER_DOMAIN_VERSION // Arc.Middle
			curve.CoordPair = new V12.PointType[]
			{
				CreatePointType((IPoint3)arc.Start),
				CreatePointType((IPoint3)arc.Middle),
				CreatePointType((IPoint3)arc.End),
			};
#endif
			// This array pairs by index with CoordPair, so both must keep the start, middle, end
			// order.
			curve.ItemsElementName = new Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType1[]
			{
				Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType1.Start,
				Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType1.Mid,
				Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType1.End,
			};

			return curve;
		}

		private HexagonLandXMLPlanFeatureCoordGeomSpline CreateHexagonLandXMLPlanFeatureSpline(Spline spline)
		{
			List<ITechnicalPoint> fitPoints = System.Linq.Enumerable.ToList(spline.FitPoints.OfType<ITechnicalPoint>());
			// Only fit points that are ITechnicalPoint count; a spline with none of them gives
			// null.
			if (fitPoints.Count == 0)
			{
				return null;
			}
		
			HexagonLandXMLPlanFeatureCoordGeomSpline splineElement = new HexagonLandXMLPlanFeatureCoordGeomSpline();
			splineElement.Chain = CreateChain(fitPoints);
			return splineElement;
		}

		private IEnumerable<PlanFeature> CreateLines()
		{
			List<PlanFeature> result = new List<PlanFeature>();
			foreach (Alrinor.Sprout.Dom.Features.Line line in this.DataContext.GetFiltered(QueryCache.LibraryLines))
			{
				ExtendedLine extendedLine = new ExtendedLine(line, this.DataContext.TransformationSetProvider);
				// Open lines are always written; closed lines only when closed geometry is
				// exported as areas.
#if OTHER_DOMAIN_VERSION // CS7036 There is no argument given that corresponds to the required parameter , LandXmlExportOptions.ClosedGeometryExportKind
				if (!extendedLine.IsClosed || Options.ClosedGeometryExportKind == ShapeKind.Area)
				{
					// Each written line goes both to the returned plan features and to
					// hexagonXmlPlanFeatures, so the two lists stay in step.
					result.Add(CreatePlanFeature(line, extendedLine.LocalGridShape.Value));
					hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(line, extendedLine.LocalGridShape.Value));
				}
#endif
			}

			// Areas are exported only in area mode; in any other mode they are left out.
#if OTHER_DOMAIN_VERSION // LandXmlExportOptions.ClosedGeometryExportKind
			if (Options.ClosedGeometryExportKind == ShapeKind.Area)
			{
				foreach (Alrinor.Sprout.Dom.Features.Area area in this.DataContext.GetFiltered(QueryCache.LibraryAreas))
				{
					ExtendedArea extendedArea = new ExtendedArea(area, this.DataContext.TransformationSetProvider);
					result.Add(CreatePlanFeature(area, extendedArea.LocalGridShape.Value, false, "Area"));
					hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(area, extendedArea.LocalGridShape.Value));
				}
			}
#endif
		
			return result;
		}

		/// <summary>
		/// Returns the corresponding Hexagon LandXML V1.9 format GNSS network correction kind.
		/// </summary>
		/// <param name="networkCorrectionKind">The GNSS network correction kind.</param>
		/// <returns>The GNSS network correction kind.</returns>
		private static GNSSNetworkType ToGNSSNetworkType(NetworkCorrectionKind networkCorrectionKind)
		{
			switch (networkCorrectionKind)
			{
				case NetworkCorrectionKind.Vrs:
					return GNSSNetworkType.VRS;
				case NetworkCorrectionKind.FKP:
					return GNSSNetworkType.FKP;
				case NetworkCorrectionKind.iMAX:
					return GNSSNetworkType.iMAX;
				case NetworkCorrectionKind.MAC:
					return GNSSNetworkType.MAC;
				case NetworkCorrectionKind.None:
				// Any value without its own case, including future enum members, maps to None.
				default:
					return GNSSNetworkType.None;
			}
		}

		/// <summary>
		/// Returns the corresponding Hexagon LandXML V1.9 format GNSS Real-Time Kinematics (RTK) format.
		/// </summary>
		/// <param name="correctionMessageFormat">The correction message format.</param>
		/// <returns>The GNSS RTK format.</returns>
		private static GNSSRTKFormat ToGNSSRTKFormat(CorrectionMessageFormat correctionMessageFormat)
		{
			switch (correctionMessageFormat)
			{
				case CorrectionMessageFormat.RTCM_V3:
					return GNSSRTKFormat.RTCMv3;
				case CorrectionMessageFormat.AlrinorFormat:
					return GNSSRTKFormat.Alrinor;
				case CorrectionMessageFormat.AlrinorFormat4G:
					return GNSSRTKFormat.Alrinor4G;
				case CorrectionMessageFormat.CmrPlus:
					return GNSSRTKFormat.CMRCMR;
				case CorrectionMessageFormat.RTCM_V2_1_2:
					return GNSSRTKFormat.RTCMv212;
				case CorrectionMessageFormat.RTCM_V2_9_2:
					return GNSSRTKFormat.RTCMv292;
				case CorrectionMessageFormat.RTCM_V2_18_19:
					return GNSSRTKFormat.RTCMv21819;
				case CorrectionMessageFormat.RTCM_V2_20_21:
					return GNSSRTKFormat.RTCMv22021;
				case CorrectionMessageFormat.SBAS:
					return GNSSRTKFormat.SBAS;
				case CorrectionMessageFormat.None:
				// Any format without its own case maps to None.
				default:
					return GNSSRTKFormat.None;
			}
		}

		private void CreateGNSSHexagonLandXMLSurveys()
		{
			// Setups are sorted by GPSTime first, so surveys are appended to hexagonXmlSurveys in
			// time order.
#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetupEntity.GPSTime
			List<GNSSInstrumentSetupEntity> gnssInstrumentSetups = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(this.DataContext.GetFiltered(QueryCache.GNSSInstrumentSetups), (GNSSInstrumentSetupEntity gis) => gis.GPSTime));
#endif
			IMultiLookupCacheRule<ISetup, GNSSBaseline> setupToGnssBaseline = this.DataContext.QueryCache.SetupToGNSSBaseline;
			
#if OTHER_DOMAIN_VERSION // gnssInstrumentSetups guarded above, surveyName assigned in a guarded statement
			foreach (GNSSInstrumentSetupEntity gnssInstrumentSetup in gnssInstrumentSetups)
			{
				// A setup with no baselines gives no survey at all.
				if (!setupToGnssBaseline.TryGetValue(gnssInstrumentSetup, out var gnssBaselines))
				{
					continue;
				}

				// Exact type comparison keeps only plain GNSSBaseline instances, so subclasses of
				// GNSSBaseline are left out of the GPS positions.
				List<GNSSBaseline> gpsPositions = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(gnssBaselines, (GNSSBaseline gb) => gb.GetType() == typeof(GNSSBaseline)));
				if (gpsPositions.Count == 0)
				{
					continue;
				}

				string surveyName;
				// A setup whose survey id has no entry in GnssSurveyNames is skipped, even when it
				// has baselines.
#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetupEntity.GetSurveyId
				if (!GnssSurveyNames.TryGetValue(gnssInstrumentSetup.GetSurveyId(), out surveyName))
				{
					continue;
				}
#endif

				List<HexagonLandXMLSurveyGPSSetup> hexagonXmlSurveyGpsSetups = new List<HexagonLandXMLSurveyGPSSetup>();
				// Positions within one survey are written in GPSTime order.
#if OTHER_DOMAIN_VERSION // GNSSBaseline.GPSTime, GNSSBaseline.Setup, IGNSSInstrumentSetup.DSV, ITechnicalPoint.Name
				foreach (GNSSBaseline gpsPosition in System.Linq.Enumerable.OrderBy(gpsPositions, (GNSSBaseline gps) => gps.GPSTime))
				{
					IGNSSInstrumentSetup setup = (IGNSSInstrumentSetup)gpsPosition.Setup;
					if (setup == null)
					{
						continue;
					}

					string setupID;
					// The lookup key is DSV when it holds a string, otherwise the technical point
					// name; positions with no entry in GnssSetupIds are dropped.
					if (!GnssSetupIds.TryGetValue(setup.DSV as string ?? setup.TechnicalPoint.Name, out setupID))
					{
						continue;
					}

					hexagonXmlSurveyGpsSetups.Add(new HexagonLandXMLSurveyGPSSetup
					{
						setupID              = setupID,
						GPSPosition          = CreateHexagonLandXMLSurveyGPSSetupGPSPosition(gpsPosition),
					});
				}
#endif

				// A survey is still written when every position was skipped, with an empty
				// GPSSetup array.
				HexagonLandXMLSurvey hexagonXmlSurvey = new HexagonLandXMLSurvey();
				hexagonXmlSurvey.name         = surveyName;
				hexagonXmlSurvey.GPSSetup            = hexagonXmlSurveyGpsSetups.ToArray();

				string operatorName;
				string field;
				string description;
				// Operator and descriptions are set only when the source header can be split;
				// otherwise they stay unset.
#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetupEntity.Source
				if (TryGetSurveyHeaderComponents(gnssInstrumentSetup.Source, out operatorName, out field, out description))
				{
					hexagonXmlSurvey.Operator = operatorName;
					hexagonXmlSurvey.Description1 = field;
					hexagonXmlSurvey.Description2 = description;
				}
#endif

				hexagonXmlSurveys.Add(hexagonXmlSurvey);
			}
#endif
		}

		private HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity CreateHexagonLandXMLAngularVelocity(double angularVelocityNorthing, double angularVelocityEasting, double angularVelocityUp, IQuality quality)
		{
			HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity hexagonXmlAngularVelocity = new HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity();
			// Components are rates per second in AngularUnit, for example one value per second in
			// that unit.
			hexagonXmlAngularVelocity.angularVelocityUnit = AngularVelocityType.angularUnitPerSecond;
			// NaN marks a missing component; the Specified flag stays false, so XmlSerializer
			// omits that attribute.
			if (!double.IsNaN(angularVelocityNorthing))
			{
				hexagonXmlAngularVelocity.velocityX = angularVelocityNorthing.ToRawAngleInUnit(AngularUnit);
				hexagonXmlAngularVelocity.velocityXSpecified = true;
			}

			if (!double.IsNaN(angularVelocityEasting))
			{
				hexagonXmlAngularVelocity.velocityY = angularVelocityEasting.ToRawAngleInUnit(AngularUnit);
				hexagonXmlAngularVelocity.velocityYSpecified = true;
			}

			if (!double.IsNaN(angularVelocityUp))
			{
				hexagonXmlAngularVelocity.velocityZ = angularVelocityUp.ToRawAngleInUnit(AngularUnit);
				hexagonXmlAngularVelocity.velocityZSpecified = true;
			}
			
			if (quality != null)
			{
				QualityType velocityQuality = new QualityType();
				// Quality values are converted to the same angular unit as the velocity
				// components.
				ProcessQuality(velocityQuality, quality, value => value.ToRawAngleInUnit(AngularUnit));
				hexagonXmlAngularVelocity.VelocityQuality = velocityQuality;
			}

			return hexagonXmlAngularVelocity;
		}

		private HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity CreateHexagonLandXMLGPSPositionVelocity(GNSSBaseline gnssBaseline)
		{
			// A null baseline or a baseline without velocity gives no velocity element.
#if OTHER_DOMAIN_VERSION // GNSSBaseline.GNSSVelocity
			IGNSSVelocity gnssVelocity = (gnssBaseline == null) ? null : gnssBaseline.GNSSVelocity;
#endif
#if OTHER_DOMAIN_VERSION // gnssVelocity guarded above
			if (gnssVelocity == null)
			{
				return null;
			}
#endif

			HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity hexagonXmlVelocity = new HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity();
			// Velocities are written in LinearUnit per second, using the same NaN and Specified
			// rule as the angular velocity.
			hexagonXmlVelocity.linearVelocityUnit = LinearVelocityType.linearUnitPerSecond;
#if OTHER_DOMAIN_VERSION // gnssVelocity guarded above
			if (!double.IsNaN(gnssVelocity.VelocityNorthing))
			{
				hexagonXmlVelocity.velocityX = gnssVelocity.VelocityNorthing.ToDistanceInUnit(LinearUnit);
				hexagonXmlVelocity.velocityXSpecified = true;
			}
#endif

#if OTHER_DOMAIN_VERSION // gnssVelocity guarded above
			if (!double.IsNaN(gnssVelocity.VelocityEasting))
			{
				hexagonXmlVelocity.velocityY = gnssVelocity.VelocityEasting.ToDistanceInUnit(LinearUnit);
				hexagonXmlVelocity.velocityYSpecified = true;
			}
#endif

#if OTHER_DOMAIN_VERSION // gnssVelocity guarded above
			if (!double.IsNaN(gnssVelocity.VelocityUp))
			{
				hexagonXmlVelocity.velocityZ = gnssVelocity.VelocityUp.ToDistanceInUnit(LinearUnit);
				hexagonXmlVelocity.velocityZSpecified = true;
			}
#endif
			
#if OTHER_DOMAIN_VERSION // gnssVelocity guarded above
			if (gnssVelocity.Quality != null)
			{
				hexagonXmlVelocity.VelocityQuality = new QualityType();
				ProcessQuality(hexagonXmlVelocity.VelocityQuality, gnssBaseline.Quality, value => value.ToDistanceInUnit(LinearUnit));
			}
#endif

			return hexagonXmlVelocity;
		}
	}
}
