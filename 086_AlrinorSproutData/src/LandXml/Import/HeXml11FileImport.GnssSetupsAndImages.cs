using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using HE = Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml11FileImport : LandXml12FileImport
	{
		// --- HEXAGON 1.1 helper -------------------------------------------------

		private static IGNSSNetworkConnection ToGNSSNetworkConnection(object hexagonRtkInfo)
		{
			if (hexagonRtkInfo == null)
			{
				return null;
			}

			// The value is created on the first write only; see the check before returning.
			var value = new Lazy<IGNSSNetworkConnection>(() => new GNSSNetworkConnection());

			if (!string.IsNullOrEmpty(((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).GPUID))
			{
				{
#if OTHER_DOMAIN_VERSION
					value.Value.GpUid = ((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).GPUID;
#endif
				}
			}

			if (!string.IsNullOrEmpty(((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).userID))
			{
#if OTHER_DOMAIN_VERSION
				value.Value.UserId = ((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).userID;
#endif
			}

			if (!string.IsNullOrEmpty(((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).mountpoint))
			{
				value.Value.MountPoint = ((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).mountpoint;
			}

			if (((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).chargeID != null)
			{
#if OTHER_DOMAIN_VERSION
				value.Value.ChargeId = (int)((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).chargeID;
#endif
			}
			// NotSet leaves NetworkKind untouched, while any unmapped type becomes Other.
			if (((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).networkType != HE.GNSSNetworkType.NotSet)
			{
#if OTHER_DOMAIN_VERSION
				value.Value.NetworkKind = ToGNSSNetworkCorrectionKind(((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).networkType);
#endif
			}

			// The Lazy is only materialised when some field is set, so an RTK block carrying no
			// GPUID, user, mount point, charge id or network type yields null rather than an empty
			// connection.
			if (!value.IsValueCreated)
			{
				return null;
			}

			return value.Value;
		}

		private static NetworkCorrectionKind ToGNSSNetworkCorrectionKind(HE.GNSSNetworkType networkType)
		{
			switch (networkType)
			{
				case HE.GNSSNetworkType.VRS:
					return NetworkCorrectionKind.Vrs;
				case HE.GNSSNetworkType.FKP:
					return NetworkCorrectionKind.FKP;
				case HE.GNSSNetworkType.iMAX:
					return NetworkCorrectionKind.iMAX;
				case HE.GNSSNetworkType.MAC:
					return NetworkCorrectionKind.MAC;
			}
			return NetworkCorrectionKind.Other;
		}

		private static IGNSSRtkRoverInfo ToGNSSRtkRoverInfo(object hexagonRtkInfo)
		{
			if (hexagonRtkInfo == null)
			{
				return null;
			}

			var targetRtkRoverInfo = new GNSSRtkRoverInfo
			{
				NetworkConnection = (IGNSSNetworkConnection)ToGNSSNetworkConnection(hexagonRtkInfo)
			};

			// Zero or negative counts and baseline lengths are treated as absent and left unset.
			if (((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).numRefStationUsed > 0)
			{
				targetRtkRoverInfo.ReferenceStationCount = ((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).numRefStationUsed;
			}

			if (((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).baseline > 0)
			{
#if OTHER_DOMAIN_VERSION
				targetRtkRoverInfo.ReferenceStationDistance = new Length(((HE.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).baseline);
#endif
			}
			return targetRtkRoverInfo;
		}

		private void ProcessGNSSSurvey()
		{
			var surveys = rawHexagonLandXml?.Survey;

			if (surveys == null)
			{
				return;
			}

			for (var i = 0; i < surveys.Length; i++)
			{
				var gpsSetups = surveys[i].GPSSetup;
				if (gpsSetups == null)
				{
					continue;
				}

				for (var j = 0; j < gpsSetups.Length; j++)
				{
					var gpsSetup = gpsSetups[j];
					ProcessHexagonGPSSetup(gpsSetup);
				}
			}
		}

		private void ProcessHexagonGPSSetup(HE.HexagonLandXMLSurveyGPSSetup hexagonGPSSetup)
		{
			// Find the GPS setup entity so it can be referenced later.

			var uniqueId = hexagonGPSSetup?.uniqueID;

			if (string.IsNullOrEmpty(uniqueId))
			{
				return;
			}

			// A setup without a reference station name has no source, so no baseline can be built
			// and the rover info is not updated either.
			var referenceRef = hexagonGPSSetup.GPSPosition?.RTKInfo?.referenceRef;

			if (string.IsNullOrEmpty(referenceRef))
			{
				return;
			}

			var landXmlGPSSetup = GetLandXmlGPSSetup(uniqueId);

			// Find or create the target setup the baseline leads to...

			var targetGNSSInstrumentSetup = GetOrCreateGNSSInstrumentSetup(landXmlGPSSetup) as GNSSInstrumentSetup;

			if (targetGNSSInstrumentSetup == null)
			{
				return;
			}

			var gpsPosition = hexagonGPSSetup.GPSPosition;
			var rtkInfo = gpsPosition.RTKInfo;
			var sourceLandXmlGPSSetupName = rtkInfo.referenceRef;

			// Find the referenced setups, the latest one is the source...

			var instruments =
				LandXmlGPSSetups.Values
				.Where(x => x.stationName == sourceLandXmlGPSSetupName)
				.OrderBy(x => x.antennaHeight)
				.Select(x => GetOrCreateGNSSInstrumentSetupEntity(x))
				.ToList();

			// The source name may refer to no known setup; nothing is changed in that case.
			if (!instruments.Any())
			{
				return;
			}

			// Several setups can share the reference station name; the one with the latest Time is
			// taken as the baseline source, so the earlier ordering by antenna height only decides
			// ties in Time.
#if OTHER_DOMAIN_VERSION
			var sourceGNSSInstrumentSetup = instruments.OrderBy(x => x.Time).LastOrDefault();
#endif

#if OTHER_DOMAIN_VERSION
			if (sourceGNSSInstrumentSetup == null)
			{
				return;
			}
#endif

			targetGNSSInstrumentSetup.RtkRoverInfo = ToGNSSRtkRoverInfo(rtkInfo);

			var isNewBaseline = false;
			// Baselines are matched by object identity of both ends, so re-importing the same
			// rover against the same source updates the existing baseline instead of adding a
			// duplicate.
#if OTHER_DOMAIN_VERSION
			IGNSSBaseline gpsBaseline = GNSSBaselines.FirstOrDefault(bl =>
				ReferenceEquals(bl.Source, sourceGNSSInstrumentSetup) &&
				ReferenceEquals(bl.Target, targetGNSSInstrumentSetup));
#endif

#if OTHER_DOMAIN_VERSION
			if (gpsBaseline == null)
			{
				gpsBaseline = new GNSSBaseline
				{
#if OTHER_DOMAIN_VERSION
					Source = sourceGNSSInstrumentSetup,
#endif
					Target = targetGNSSInstrumentSetup
				};
				isNewBaseline = true;
			}
#endif

#if OTHER_DOMAIN_VERSION
			gpsBaseline.DOP = gpsPosition.DOP != null ? ToGNSSDOP(gpsPosition.DOP) : null;
#endif
#if OTHER_DOMAIN_VERSION
			(gpsBaseline as IGNSSMeasurement).Quality = (targetGNSSInstrumentSetup as IGNSSSetup).Quality;
#endif
#if OTHER_DOMAIN_VERSION
			(gpsBaseline as IGNSSMeasurement).SingularityFlags |= GNSSBaselineFlags.SolutionTypeSpecified;
#endif
#if OTHER_DOMAIN_VERSION
			(gpsBaseline as IGNSSMeasurement).PositionKind = (targetGNSSInstrumentSetup as IGNSSSetup).SolutionType;
#endif

#if OTHER_DOMAIN_VERSION
			var targetPosition = (IPosition)targetGNSSInstrumentSetup.Position;
#endif
#if OTHER_DOMAIN_VERSION
			var sourcePosition = (IPosition)sourceGNSSInstrumentSetup.Position;
#endif

			// Without both positions the baseline keeps whatever deltas it already had, or none if
			// new.
#if OTHER_DOMAIN_VERSION
			if (targetPosition != null && sourcePosition != null)
			{
				// Copies are made so that applying the antenna height does not change the stored
				// setup positions; the deltas are then between antenna phase positions, e.g.
				// target Z 105.2 minus source Z 101.7 gives DZ 3.5.
				var targetAntennaPosition = new Position(targetPosition);
#if OTHER_DOMAIN_VERSION
				if (targetAntennaPosition.HasAntennaHeight())
				{
					targetAntennaPosition.ApplyAntennaHeight();
				}
#endif

				var sourceAntennaPosition = new Position(sourcePosition);
#if OTHER_DOMAIN_VERSION
				if (sourceAntennaPosition.HasAntennaHeight())
				{
					sourceAntennaPosition.ApplyAntennaHeight();
				}
#endif

#if OTHER_DOMAIN_VERSION
				gpsBaseline.DeltaX = targetAntennaPosition.GetX() - sourceAntennaPosition.GetX();
#endif
#if OTHER_DOMAIN_VERSION
				gpsBaseline.DeltaY = targetAntennaPosition.GetY() - sourceAntennaPosition.GetY();
#endif
				(gpsBaseline as IGNSSMeasurement).DZ = targetAntennaPosition.GetZ() - sourceAntennaPosition.GetZ();
			}
#endif

			// Satellite counts and the fixing system are derived from the satellite info, so they
			// are refreshed only after it is set.
			if (gpsPosition.SatelliteInfo != null)
			{
#if OTHER_DOMAIN_VERSION
				gpsBaseline.SetSatelliteInfo(gpsPosition.SatelliteInfo);
#endif
#if OTHER_DOMAIN_VERSION
				gpsBaseline.UpdateSatelliteCounts();
#endif
#if OTHER_DOMAIN_VERSION
				gpsBaseline.DetermineSystemUsedToFix();
#endif
			}

			// Only a baseline created in this call is added to the collection; an existing one was
			// already added and has been updated in place.
			if (isNewBaseline)
			{
#if OTHER_DOMAIN_VERSION
				LandXmlFileExtensions.AddChecked(
				GNSSBaselines,
				DataSource,
				(GNSSBaseline)gpsBaseline);
#endif
			}
		}

		private Image CreateImage(V12.DocFileRef hexagonImageReference)
		{
			var image = new Image();

			// Used as the format when the reference gives none; it also reaches the generated file
			// name.
			string createdFormat = "NotDefined", location;

			if (hexagonImageReference != null)
			{
				if (!string.IsNullOrEmpty(hexagonImageReference.fileFormat))
					createdFormat = hexagonImageReference.fileFormat;

				if (!string.IsNullOrEmpty(hexagonImageReference.name))
					image.Name = hexagonImageReference.name;

				location = hexagonImageReference.location;

				// Without a name, a file name is built from the current time to the millisecond,
				// so two unnamed images in the same millisecond can clash.
#if OTHER_DOMAIN_VERSION
				var imageFileName = ToValidPath(
					FilePath,
					location,
					!string.IsNullOrEmpty(image.GetName())
						? image.GetName()
						: ToImageFileName(DateTime.Now, "yyyyMMddHHmmssfff", image.Name, createdFormat));
#endif

				// TryAdd keeps the first path registered for a name.
#if OTHER_DOMAIN_VERSION
				ImageFileNames.TryAdd(image.Name, imageFileName);
#endif
			}

			return image;
		}

		private Image GetOrCreateImage(V12.DocFileRef hexagonImageReference)
		{
			var image = default(Image);

			if (hexagonImageReference == null)
			{
				return image;
			}
			// Images are keyed by name, so an unnamed reference cannot be looked up or stored and
			// gives null.
			if (string.IsNullOrEmpty(hexagonImageReference.name))
			{
				return image;
			}

			image = GetImage(hexagonImageReference.name);

			if (image == null)
			{
				image = CreateImage(hexagonImageReference);

				Images.AddChecked(hexagonImageReference.name, image);
			}

			return image;
		}
	}
}
