using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>HeXml17FileExport</summary>
	sealed partial class HeXml17FileExport : LandXml12FileExport
	{
		/// <summary>
		/// Builds one survey per setup that has non-null baselines and a survey name. The survey
		/// may still hold no GPS setups if no baseline target resolves to a named device.
		/// </summary>
		private void CreateGNSSHexagonLandXMLSurveys()
		{
			// Surveys are emitted in setup start-time order.
#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetupEntity.TimePeriod stands in no part
			var gnssInstrumentSetupStore = DataContext.GetFiltered<GNSSInstrumentSetupEntity>(QueryCache.GNSSInstrumentSetups).OrderBy(setup => setup.TimePeriod.Start).ToList();
#endif
#if OTHER_DOMAIN_VERSION // DataContext.Get stands in no part
			var gnssBaselinePerSetup     = DataContext.Get<IQueryCache>().SetupToGNSSBaseline;
#endif

#if OTHER_DOMAIN_VERSION // needs gnssInstrumentSetupStore, gnssBaselinePerSetup (guarded above)
			foreach (var gnssInstrumentSetup in gnssInstrumentSetupStore)
			{
				if (!gnssBaselinePerSetup.TryGetValue(gnssInstrumentSetup, out var gnssBaselineGroup))
					continue;

				var validGnssBaselines = gnssBaselineGroup.Where(baseline => baseline != null).ToList();

				if (validGnssBaselines.Count == 0)
					continue;

				// Setups without an assigned survey name are skipped, so only named setups produce
				// a survey.
#if OTHER_DOMAIN_VERSION // XmlLinkedNode.Id stands in no part
				if (!GnssSurveyNames.TryGetValue(gnssInstrumentSetup.Id, out var surveyName))
					continue;
#endif

				var hexagonLandXMLSurveyGpsSetups = new List<HexagonLandXMLSurveyGPSSetup>();

				// Positions are listed in baseline start-time order, matching the chronological
				// order of setups above.
#if OTHER_DOMAIN_VERSION // XmlLinkedNode.TimePeriod, IGNSSInstrumentSetup.GetMetadata stand in no part
				foreach (var validGnssBaseline in validGnssBaselines.OrderBy(baseline => baseline.TimePeriod.Start))
				{
					IGNSSInstrumentSetup targetInstrument = validGnssBaseline.TargetGNSSInstrumentSetup();
					if (targetInstrument == null)
						continue;

					// The device name is looked up by the HeXml setup id tag if present, else by
					// the technical point id; setups without a registered name are left out.
					if (!GnssSetupIds.TryGetValue((string) targetInstrument.GetMetadata<HeXmlSetupIdTag>() ?? targetInstrument.TechnicalPoint.Id(), out var gnssDeviceName))
						continue;

					var hexagonLandXMLSurveyGpsSetup = new HexagonLandXMLSurveyGPSSetup();
					hexagonLandXMLSurveyGpsSetup.Name        = gnssDeviceName;
					hexagonLandXMLSurveyGpsSetup.GPSPosition = CreateHexagonLandXMLSurveyGPSSetupGPSPosition(validGnssBaseline);

					hexagonLandXMLSurveyGpsSetups.Add(hexagonLandXMLSurveyGpsSetup);
				}
#endif

				var hexagonLandXMLSurvey = new HexagonLandXMLSurvey
				{
					Name        = surveyName,
					GPSSetup    = hexagonLandXMLSurveyGpsSetups.ToArray(),
				};

				// Header fields are set only when all three parts can be read from the data
				// source; otherwise they stay unset.
#if OTHER_DOMAIN_VERSION // XmlLinkedNode.DataSource stands in no part
				if (LandXmlFileExport.TryGetSurveyHeaderComponents(gnssInstrumentSetup.DataSource, out var contractorName, out var projectName, out var instrumentName))
				{
					hexagonLandXMLSurvey.Contractor = contractorName;
					hexagonLandXMLSurvey.Project    = projectName;
					hexagonLandXMLSurvey.Instrument = instrumentName;
				}
#endif
				
				hexagonXmlSurveys.Add(hexagonLandXMLSurvey);
			}
#endif
		}

		private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality CreateHexagonLandXMLGPSQuality(GNSSBaseline gnssBaseline)
		{
			// A null baseline or a baseline with no DOP metadata yields null, so the position gets
			// no quality element.
#if OTHER_DOMAIN_VERSION // GNSSBaseline.GetMetadataValue stands in no part
			IGNSSDOP gnssDOP = gnssBaseline?.GetMetadataValue<IGNSSDOP>();
#endif
#if OTHER_DOMAIN_VERSION // needs gnssDOP (guarded above)
			if (gnssDOP == null)
				return null;
#endif

			var gpsQualityInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality();
			
			// NaN marks a missing DOP value. Each Specified flag stays false so the serializer
			// omits that attribute instead of writing NaN.
#if OTHER_DOMAIN_VERSION // needs gnssDOP (guarded above)
			if (!double.IsNaN(gnssDOP.GDOP))
			{
				gpsQualityInfo.GDOP                   = gnssDOP.GDOP;
				gpsQualityInfo.GDOPSpecified          = true;
			}
#endif
#if OTHER_DOMAIN_VERSION // needs gnssDOP (guarded above)
			if (!double.IsNaN(gnssDOP.HDOP))
			{
				gpsQualityInfo.HDOP          = gnssDOP.HDOP;
				gpsQualityInfo.HDOPSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION // needs gnssDOP (guarded above)
			if (!double.IsNaN(gnssDOP.PDOP))
			{
				gpsQualityInfo.PDOP          = gnssDOP.PDOP;
				gpsQualityInfo.PDOPSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION // needs gnssDOP (guarded above)
			if (!double.IsNaN(gnssDOP.TDOP))
			{
				gpsQualityInfo.TDOP          = gnssDOP.TDOP;
				gpsQualityInfo.TDOPSpecified = true;
			}
#endif
#if OTHER_DOMAIN_VERSION // needs gnssDOP (guarded above)
			if (!double.IsNaN(gnssDOP.VDOP))
			{
				gpsQualityInfo.VDOP          = gnssDOP.VDOP;
				gpsQualityInfo.VDOPSpecified = true;
			}
#endif

			return gpsQualityInfo;
		}

		private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo CreateHexagonLandXMLRTKInfo(GNSSBaseline gnssBaseline)
		{
			IGNSSInstrumentSetup roverInstrument     = gnssBaseline.SourceGNSSInstrumentSetup();
			IGNSSInstrumentSetup referenceInstrument = gnssBaseline.TargetGNSSInstrumentSetup();

			if (roverInstrument?.TechnicalPoint == null || referenceInstrument == null)
				return null;

			ITechnicalPoint roverPoint = roverInstrument.TechnicalPoint;
			// Without a point reference the whole RTK block is dropped, because a block without
			// pntRef cannot be tied to a point.
			if (!TryGetCgPointReference(ref roverPoint, out var pointReference))
				return null;

			HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo();
			rtkInfo.pntRef = pointReference;

			// Rover details are read from the target (reference) setup's metadata. When they are
			// absent, the result still carries the point reference.
#if OTHER_DOMAIN_VERSION // IGNSSInstrumentSetup.GetMetadataValue stands in no part
			IGNSSRtkRoverInfo gnssRtkRoverInfo = referenceInstrument.GetMetadataValue<IGNSSRtkRoverInfo>();
#endif
#if OTHER_DOMAIN_VERSION // needs gnssRtkRoverInfo (guarded above)
			if (gnssRtkRoverInfo == null)
				return rtkInfo;
#endif

#if OTHER_DOMAIN_VERSION // IGNSSRtkRoverInfo.SatelliteCount stands in no part
			if (gnssRtkRoverInfo.SatelliteCount > 0)
			{
				rtkInfo.satellitesSpecified = true;
				rtkInfo.satellites          = gnssRtkRoverInfo.SatelliteCount;
			}
#endif

#if OTHER_DOMAIN_VERSION // needs gnssRtkRoverInfo (guarded above)
			if (gnssRtkRoverInfo.ReferenceStationCount > 0)
			{
				rtkInfo.referenceSpecified = true;
				// The count only gates the field; the value written is the reference serial
				// number, not the station count.
#if OTHER_DOMAIN_VERSION // IGNSSRtkRoverInfo.RefSerialNumber stands in no part
				rtkInfo.reference          = gnssRtkRoverInfo.RefSerialNumber;
#endif
			}
#endif

#if OTHER_DOMAIN_VERSION // needs gnssRtkRoverInfo (guarded above)
			if (gnssRtkRoverInfo.MessageFormat != CorrectionMessageFormat.Unknown)
			{
				rtkInfo.dataFormatSpecified = true;
				rtkInfo.dataFormat          = Convert(gnssRtkRoverInfo.MessageFormat);
			}
#endif

#if OTHER_DOMAIN_VERSION // IGNSSRtkRoverInfo.GetMetadataValue stands in no part
			IGNSSNetworkConnection gnssNetworkConnection = gnssRtkRoverInfo.GetMetadataValue<IGNSSNetworkConnection>();
#endif

#if OTHER_DOMAIN_VERSION // needs gnssNetworkConnection (guarded above)
			if (gnssNetworkConnection != null)
			{
				if (!string.IsNullOrEmpty(gnssNetworkConnection.MountPoint))
					rtkInfo.mountpoint = gnssNetworkConnection.MountPoint;

#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.User stands in no part
				if (!string.IsNullOrEmpty(gnssNetworkConnection.User))
					rtkInfo.user = gnssNetworkConnection.User;
#endif

#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.Server stands in no part
				if (!string.IsNullOrEmpty(gnssNetworkConnection.Server))
					rtkInfo.server = gnssNetworkConnection.Server;
#endif

				// Port is written whenever a connection exists, even if it is zero, unlike the
				// string fields, which are skipped when null or empty.
				rtkInfo.portSpecified = true;
				rtkInfo.port          = gnssNetworkConnection.Port;

				if (gnssNetworkConnection.NetworkCorrection != NetworkCorrectionKind.Unknown)
				{
					rtkInfo.networkTypeSpecified = true;
#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.Service stands in no part
					rtkInfo.networkType          = Convert(gnssNetworkConnection.Service());
#endif
				}
			}
#endif

			// Static and InsideNetwork are tested as independent bits, so a baseline can set both
			// staticOff and insideNetwork.
#if OTHER_DOMAIN_VERSION // ProcessingFlags (no part)
			if ((gnssBaseline.BaselineFlags & ProcessingFlags.Static) > 0)
			{
				rtkInfo.staticOff          = true;
				rtkInfo.staticOffSpecified = true;
			}
#endif

#if OTHER_DOMAIN_VERSION // ProcessingFlags (no part)
			if ((gnssBaseline.BaselineFlags & ProcessingFlags.InsideNetwork) > 0)
			{
				rtkInfo.insideNetworkSpecified = true;
				rtkInfo.insideNetwork          = GNSSInsideNetwork.Inside;
			}
#endif

			return rtkInfo;
		}
	}
}
