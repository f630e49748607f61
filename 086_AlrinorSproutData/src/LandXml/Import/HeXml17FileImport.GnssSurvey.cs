using Alrinor.Sprout.Dom;
using System;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	/// <summary>
	/// Hexagon LandXML version 1.7
	/// note: this class is used to import files saved from Alrinor or Hexagon Geosystems, in addition to standard LandXML version 1.7 file
	/// </summary>
	internal sealed partial class HeXml17FileImport : LandXml12FileImport
	{

		#region static methods

		/// <summary>
		/// Converts a V1.7 hexagon GNSS network connection object to the LandXML DOM object instance
		/// </summary>
		/// <param name="hexagonRtkInfo">Hexagon RTK network type</param>
		/// <returns>LandXML GNSS network connection, or null when the RTK info holds no connection values</returns>
		private static IGNSSNetworkConnection ToGNSSNetworkConnection(object hexagonRtkInfo)
		{
			var rtkInfo = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo;

			// Lazy defers creating the connection until the first field is set, so IsValueCreated
			// later tells whether any connection value was present.
			var networkConnection = new Lazy<IGNSSNetworkConnection>(() => new GNSSNetworkConnection() as IGNSSNetworkConnection);

			if (!string.IsNullOrEmpty(rtkInfo.userName))
			{
#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.UserName stands in no part
				networkConnection.Value.UserName = rtkInfo.userName;
#endif
			}

			if (!string.IsNullOrEmpty(rtkInfo.ipAddress))
			{
				networkConnection.Value.IPAddress = rtkInfo.ipAddress;
			}

			if (!string.IsNullOrEmpty(rtkInfo.mountpoint))
			{
				networkConnection.Value.MountPoint = rtkInfo.mountpoint;
			}

			// Only fields flagged as specified are copied, so values absent from the file keep the
			// defaults of the DOM object.
			if (rtkInfo.portSpecified)
			{
				networkConnection.Value.Port = (int)rtkInfo.port;
			}

			if (rtkInfo.networkTypeSpecified)
			{
#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.NetworkCorrectionKind stands in no part
				networkConnection.Value.NetworkCorrectionKind = ToGNSSNetworkCorrectionKind(rtkInfo.networkType);
#endif
			}

			// When the RTK info has no user name, address, mount point, port or network type, null
			// is returned rather than an empty connection.
			return networkConnection.IsValueCreated ? networkConnection.Value : null;
		}

		/// <summary>
		/// Converts a hexagon GNSS network type to the LandXML DOM object kind
		/// </summary>
		/// <param name="networkType">Hexagon RTK network type</param>
		/// <returns>Network correction connection kind</returns>
		private static NetworkCorrectionKind ToGNSSNetworkCorrectionKind(GNSSNetworkType networkType)
		{
			switch (networkType)
			{
				case GNSSNetworkType.VRS:
				{
					return NetworkCorrectionKind.RtkVirtualReferenceStation;
				}
				case GNSSNetworkType.FKP:
				{
					return NetworkCorrectionKind.RtkFlootedKinematicPeakFilter;
				}
				case GNSSNetworkType.iMAX:
				{
					return NetworkCorrectionKind.IMaxNetworkRtk;
				}
				case GNSSNetworkType.MAC:
				{
					return NetworkCorrectionKind.MasterAuxilaryConcept;
				}
				// Any network type without a mapping above, including ones added to the
				// enumeration later, becomes Unknown rather than failing.
				default: return NetworkCorrectionKind.Unknown;
			}
		}

		/// <summary>
		/// Converts Alrinor's RTK info to the LandXML DOM rover info
		/// </summary>
		/// <param name="hexagonRtkInfo">Hexagon RTK network connection</param>
		/// <returns>LandXML Rover Info object</returns>
		private static IGNSSRtkRoverInfo ToGNSSRtkRoverInfo(object hexagonRtkInfo)
		{
			var gnssRtkRoverInfo = new GNSSRtkRoverInfo();

			var rtkInfo = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo;

			if (rtkInfo.maxAttemptsForFixSpecified)
			{
#if OTHER_DOMAIN_VERSION // GNSSRtkRoverInfo.MaxAttemptsForFix stands in no part
				gnssRtkRoverInfo.MaxAttemptsForFix = rtkInfo.maxAttemptsForFix;
#endif
			}

			if (rtkInfo.sendUserIDSpecified)
			{
#if OTHER_DOMAIN_VERSION // GNSSRtkRoverInfo.SendUserId stands in no part
				gnssRtkRoverInfo.SendUserId = rtkInfo.sendUserID;
#endif
			}

			if (rtkInfo.dataFormatSpecified)
			{
				gnssRtkRoverInfo.MessageFormat = ToMessageFormat(rtkInfo.dataFormat);
			}

			// The device is copied unconditionally, so a missing device in the file overwrites any
			// default with whatever the RTK info holds.
#if OTHER_DOMAIN_VERSION // GNSSRtkRoverInfo.Device stands in no part
			gnssRtkRoverInfo.Device = rtkInfo.rtkDevice;
#endif

			return gnssRtkRoverInfo;
		}

		#endregion //static methods


		#region non-public methods
		/// <summary>
		/// Reads in the Hexagon GNSS survey files and converts to the DOM
		/// </summary>
		private void ProcessGNSSSurvey()
		{
			var hexSurveys = rawHexagonLandXml?.Survey;

			// search for the surveys with the HexagonLandXMLSurveyGPSSetup
			// and process each of their setups
			if (hexSurveys == null)
			{
				return;
			}

			foreach (var hexGPSSetup in
					 from survey in hexSurveys
					 let hexGPSSetups = survey.GPSSetup
					 where hexGPSSetups != null
					 from hexGPSSetup in hexGPSSetups
					 select hexGPSSetup)
			{

				ProcessHexagonGPSSetup(hexGPSSetup);
			}

		}

		/// <summary>
		/// Converts a Hexagon GPS setup to the DOM, either as a PPP measurement of its target point or as a GNSS baseline
		/// </summary>
		/// <param name="hexagonGPSSetup">Hexagon GPS Setup element</param>
		private void ProcessHexagonGPSSetup(HexagonLandXMLSurveyGPSSetup hexagonGPSSetup)
		{
			// Setups without an id or a target point reference cannot be linked to a point or to a
			// LandXML setup, so they are skipped.
			if (string.IsNullOrEmpty(hexagonGPSSetup?.uniqueID)
				|| string.IsNullOrEmpty(hexagonGPSSetup.GPSPosition?.targetPntRef))
			{
				return;
			}

			var gpsPosition = hexagonGPSSetup.GPSPosition;
			TechnicalPoint techPoint = GetTechnicalPoint(gpsPosition.targetPntRef);
			if (techPoint == null)
			{
				return;
			}

			// retrieve landxml gpssetup
			GPSSetup sourceGPSSetup = GetLandXmlGPSSetup(hexagonGPSSetup.uniqueID);

			// A point that qualifies for a PPP measurement is handled entirely here and never
			// becomes a baseline.
#if OTHER_DOMAIN_VERSION // needs CanCreateGNSSPppMeasurementInfo (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
			if (CanCreateGNSSPppMeasurementInfo(techPoint))
			{
				var gnssPppMeasurementInfo = CreateGNSSPppMeasurementInfo(sourceGPSSetup);
				if (gnssPppMeasurementInfo == null)
				{
					return;
				}

#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS7036)
				gnssPppMeasurementInfo.DOP = (gpsPosition.GPSQuality == null) ? null : ToGNSSDOP(gpsPosition.GPSQuality);
#endif
				if (gpsPosition.SatelliteInfo != null)
				{
					ProcessGNSSSatelliteInfo(gnssPppMeasurementInfo, gpsPosition.SatelliteInfo);
					// Satellite counts and the tracking summary are derived from the satellite
					// info, so they are refreshed only after it has been processed.
#if OTHER_DOMAIN_VERSION // IGNSSPppMeasurementInfo.UpdateSatelliteCounts stands in no part
					gnssPppMeasurementInfo.UpdateSatelliteCounts();
#endif
#if OTHER_DOMAIN_VERSION // IGNSSPppMeasurementInfo.UpdateTrackingSummary stands in no part
					gnssPppMeasurementInfo.UpdateTrackingSummary();
#endif
				}

				// With no time from the setup, the point time stamp is used and the second part of
				// the GPS time is left as NaN.
#if OTHER_DOMAIN_VERSION // IGNSSPppMeasurementInfo.Time, TechnicalPoint.TimeStamp stand in no part
				if (gnssPppMeasurementInfo.Time == null)
				{
					gnssPppMeasurementInfo.Time = GPSTime.FromDateTime(techPoint.TimeStamp, double.NaN);
				}
#endif

				techPoint.GNSSPppMeasurementInfo = gnssPppMeasurementInfo;
				return;
			}
#endif

			// The direct cast throws if the position item is of another type; a null item falls
			// through to the reference check below.
			var rtkInfo = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)gpsPosition.Item;
			if (string.IsNullOrEmpty(rtkInfo?.referenceRef))
			{
				return;
			}

			var gnssInstrumentSetup = GetOrCreateGNSSInstrumentSetup(sourceGPSSetup) as GNSSInstrumentSetup;
			if (gnssInstrumentSetup == null)
			{
				return;
			}

			// the LandXML GPSSetup objects matching the reference setup of the Hexagon GPSSetup
			var sourceLandXmlGPSSetupName = GetLandXmlGPSSetupName(rtkInfo);
			// Setups are ordered by time stamp here, but the choice below reorders by LastModified
			// and takes the last one.
#if OTHER_DOMAIN_VERSION // GPSSetup.timeStamp stands in no part
			var matchingLandXmlGPSSetups = (from setup in LandXmlGPSSetups.Values
											where setup.stationName == sourceLandXmlGPSSetupName
											orderby setup.timeStamp
											select GetOrCreateGNSSInstrumentSetupEntity(setup)).ToList();
#endif

#if OTHER_DOMAIN_VERSION // needs matchingLandXmlGPSSetups (guarded above)
			if (!matchingLandXmlGPSSetups.Any())
			{
				return;
			}
#endif

			// The most recently modified matching reference setup becomes the base of the
			// baseline.
#if OTHER_DOMAIN_VERSION // XmlLinkedNode.LastModified stands in no part
			ISetup closestGPSSetup = matchingLandXmlGPSSetups.OrderBy(s => s.LastModified).LastOrDefault();
#endif
#if OTHER_DOMAIN_VERSION // needs closestGPSSetup (guarded above)
			if (closestGPSSetup == null)
			{
				return;
			}
#endif

#if OTHER_DOMAIN_VERSION // needs closestGPSSetup (guarded above)
			var gnssBaseline = GetOrCreateGNSSBaseline(closestGPSSetup, gnssInstrumentSetup);
#endif
#if OTHER_DOMAIN_VERSION // needs gnssBaseline (guarded above)
			gnssBaseline.DOP = (gpsPosition.GPSQuality == null) ? null : ToGNSSDOP(gpsPosition.GPSQuality);
#endif
#if OTHER_DOMAIN_VERSION // IGNSSBaseline.AntennaHeight stands in no part
			gnssBaseline.AntennaHeight = gnssInstrumentSetup.AntennaHeight;
#endif
			// Every baseline imported here is marked as fixed in addition to the flags derived
			// from the RTK info.
#if OTHER_DOMAIN_VERSION // IGNSSBaseline.Flags stands in no part
			gnssBaseline.Flags = ToBaseLineFlags(rtkInfo) | GNSSBaselineFlags.Fixed;
#endif
#if OTHER_DOMAIN_VERSION // GNSSInstrumentSetup.PositionKind stands in no part
			((IGNSSMeasurement)gnssBaseline).PositionKind = gnssInstrumentSetup.PositionKind;
#endif

			// The vector components keep their prior values when the baseline vector cannot be
			// calculated.
#if OTHER_DOMAIN_VERSION // needs gnssBaseline (guarded above)
			if (TryCalculateGNSSBaselineVector(gnssBaseline, out var dx, out var dy, out var dz))
			{
				gnssBaseline.DX = dx;
				((IGNSSMeasurement)gnssBaseline).DY = dy;
				gnssBaseline.DZ = dz;
			}
#endif

			if (gpsPosition.SatelliteInfo != null)
			{
#if OTHER_DOMAIN_VERSION // needs gnssBaseline (guarded above)
				ProcessGNSSSatelliteInfo((object)gnssBaseline, (object)gpsPosition.SatelliteInfo);
#endif
#if OTHER_DOMAIN_VERSION // IGNSSBaseline.UpdateSatelliteCounts stands in no part
				gnssBaseline.UpdateSatelliteCounts();
#endif
#if OTHER_DOMAIN_VERSION // IGNSSBaseline.UpdateTrackingSummary stands in no part
				gnssBaseline.UpdateTrackingSummary();
#endif
			}

			// Rover settings are taken from the same RTK info and replace any rover info already
			// on the instrument setup.
			gnssInstrumentSetup.RtkRoverInfo = ToGNSSRtkRoverInfo(rtkInfo);
		}
		#endregion //non-public methods


		#region base class overrides

		/// <summary>
		/// Collects the non-empty layer names of all alignments; an absent alignment list gives an
		/// empty set.
		/// </summary>
		protected override StringIdSet GetCenterlineDefinition()
		{
			var definition = new StringIdSet();

			// Hexagon Exported centerline definition are stored in alignments
			var hexagonAlignments = rawHexagonLandXml?.Alignments;
			if (hexagonAlignments == null)
			{
				return definition;
			}

			foreach (var alignmentLayer in from hexagonAlignment in hexagonAlignments where hexagonAlignment.RRStringLineLayers != null from hexagonAlignmentLayer in hexagonAlignment.RRStringLineLayers where !string.IsNullOrEmpty(hexagonAlignmentLayer.name) select hexagonAlignmentLayer)
			{
				definition.Add(alignmentLayer.name);
			}

			return definition;
		}

		#endregion  //base class overrides
	}
}
