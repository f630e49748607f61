#nullable enable
#pragma warning disable CA1416
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Shapes;
using System;
using System.Collections.Generic;
using System.Linq;
using GPSSetup = Alrinor.Sprout.Data.LandXml.V12.GPSSetup;

namespace Alrinor.Sprout.Data.LandXml.Import;

internal sealed partial class HeXml12FileImport : LandXml12FileImport
{
    private void ProcessGNSSSurvey()
    {
        HexagonLandXMLSurvey[]? surveys = rawHexagonLandXml?.Survey;

        if (surveys is null)
            return;

        foreach (HexagonLandXMLSurvey survey in surveys)
        {
            HexagonLandXMLSurveyGPSSetup[]? gpsSetups = survey.GPSSetup;

            if (gpsSetups is null)
                continue;

            foreach (HexagonLandXMLSurveyGPSSetup hexagonGPSSetup in gpsSetups)
                ProcessHexagonGPSSetup(hexagonGPSSetup);
        }
    }

    private void ProcessHexagonGPSSetup(HexagonLandXMLSurveyGPSSetup? hexagonGPSSetup)
    {
        if (hexagonGPSSetup is null)
            return;

        string? uniqueId = hexagonGPSSetup.uniqueID;

        if (string.IsNullOrEmpty(uniqueId))
            return;

        HexagonLandXMLSurveyGPSSetupGPSPosition? hexagonGPSPosition = hexagonGPSSetup.GPSPosition;
        string? currentStationRef = hexagonGPSPosition?.RTKInfo?.referenceRef;

        // A setup without a reference station name is not an RTK rover and gets no baseline.
        if (string.IsNullOrEmpty(currentStationRef))
            return;

        GPSSetup landXmlGPSSetup = GetLandXmlGPSSetup(uniqueId);
        object? currentGNSSInstrumentSetup = GetOrCreateGNSSInstrumentSetup(landXmlGPSSetup);

        // Only GNSS instrument setups can carry rover info and a baseline; any other result ends
        // processing for this setup.
        if (currentGNSSInstrumentSetup is not GNSSInstrumentSetup targetGNSSInstrumentSetup)
            return;

        // Both are known to be non-null here because the reference name read through them was
        // checked above.
        HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo hexagonRTKInfo = hexagonGPSPosition!.RTKInfo!;
        string sourceLandXmlGPSSetupName = hexagonRTKInfo.referenceRef;

        // Reference names are matched case-insensitively against setup names.
        var sameSource = (GPSSetup gpsSetup) => string.Compare(sourceLandXmlGPSSetupName, gpsSetup.name, StringComparison.OrdinalIgnoreCase) == 0;
        IEnumerable<GPSSetup> gpsSetupsFiltered = LandXmlGPSSetups.Values.Where(sameSource);

        // An empty list means the reference station setup is not in this file, so no baseline can
        // be linked.
        List<ISetup> sourceGNSSInstrumentSetups = gpsSetupsFiltered.OrderBy(gpsSetup => gpsSetup.startTime).Select(GetOrCreateGNSSInstrumentSetupEntity).ToList();

        if (!sourceGNSSInstrumentSetups.Any())
            return;

        // Several setups can share the reference name; the one with the latest epoch is used as
        // the baseline source, so repeated imports of a reference station resolve to its newest
        // occurrence.
#if OTHER_DOMAIN_VERSION
        ISetup? sourceGNSSInstrumentSetupEntity = sourceGNSSInstrumentSetups.OrderBy(locationGnssFix => locationGnssFix.SetupHeader.Epoch).LastOrDefault();
#endif

#if OTHER_DOMAIN_VERSION
        if (sourceGNSSInstrumentSetupEntity is null)
            return;
#endif

        targetGNSSInstrumentSetup.RtkRoverInfo = ToGNSSRtkRoverInfo(hexagonRTKInfo);

        GNSSBaseline? newGNSSBaseline = null;
        // An existing baseline between the same source entity and target setup is reused and its
        // values overwritten, so processing a setup twice does not create a duplicate baseline.
#if OTHER_DOMAIN_VERSION
        IGNSSBaseline? currentGNSSBaseLine = GNSSBaselines.FirstOrDefault(st => st.Source != null && ReferenceEquals(sourceGNSSInstrumentSetupEntity, st.Source.Entity) && ReferenceEquals(targetGNSSInstrumentSetup, st.Target));
#endif

#if OTHER_DOMAIN_VERSION
        if (currentGNSSBaseLine is null)
        {
            var locationGNSSBaseLine = new GNSSBaseline();

#if OTHER_DOMAIN_VERSION
            locationGNSSBaseLine.SetupEntity(sourceGNSSInstrumentSetupEntity);
#endif
            locationGNSSBaseLine.Target = targetGNSSInstrumentSetup;
            currentGNSSBaseLine = locationGNSSBaseLine;
            newGNSSBaseline = locationGNSSBaseLine;
        }
#endif

        // Missing quality data clears any DOP left on a reused baseline rather than keeping old
        // values.
#if OTHER_DOMAIN_VERSION
        currentGNSSBaseLine.DOP = hexagonGPSPosition.GPSQuality is not null ? ToGNSSDOP(hexagonGPSPosition.GPSQuality) : null;
#endif
#if OTHER_DOMAIN_VERSION
        currentGNSSBaseLine.Epoch = targetGNSSInstrumentSetup.Epoch;
#endif
        // FixedPToA is always added on top of the flags read from the RTK info.
#if OTHER_DOMAIN_VERSION
        currentGNSSBaseLine.Flags = ToGNSSBaselineFlags(hexagonRTKInfo) | GNSSBaselineFlags.FixedPToA;
#endif
#if OTHER_DOMAIN_VERSION
        currentGNSSBaseLine.PointId = targetGNSSInstrumentSetup.PointId;
#endif

#if OTHER_DOMAIN_VERSION
        IPosition? targetPosition = targetGNSSInstrumentSetup.Position;
#endif
#if OTHER_DOMAIN_VERSION
        IPosition? sourcePosition = sourceGNSSInstrumentSetupEntity.Position;
#endif

        // If either end has no position, the deltas keep whatever they held, which for a new
        // baseline is their default.
#if OTHER_DOMAIN_VERSION
        if (targetPosition is not null && sourcePosition is not null)
        {
            // Both ends are copied and converted to Cartesian before subtracting, because
            // differencing geodetic latitude and longitude would not give a baseline vector. The
            // deltas point from reference to rover: a rover X of 1000.5 and a reference X of
            // 1000.0 give DeltaX 0.5.
            var targetCartesian = new Position(targetPosition);

#if OTHER_DOMAIN_VERSION
            if (targetCartesian.IsGeodetic)
                targetCartesian.ConvertToCartesian();
#endif

            var sourceCartesian = new Position(sourcePosition);

#if OTHER_DOMAIN_VERSION
            if (sourceCartesian.IsGeodetic)
                sourceCartesian.ConvertToCartesian();
#endif

#if OTHER_DOMAIN_VERSION
            currentGNSSBaseLine.DeltaX = targetCartesian.GetX() - sourceCartesian.GetX();
#endif
#if OTHER_DOMAIN_VERSION
            currentGNSSBaseLine.DeltaY = targetCartesian.GetY() - sourceCartesian.GetY();
#endif
#if OTHER_DOMAIN_VERSION
            currentGNSSBaseLine.DeltaZ = targetCartesian.GetZ() - sourceCartesian.GetZ();
#endif
        }
#endif

        // Satellite count and the system used to fix are derived from the satellite list, so they
        // are refreshed only when a list was supplied.
#if OTHER_DOMAIN_VERSION
        if (hexagonGPSPosition.Satellites is not null)
        {
#if OTHER_DOMAIN_VERSION
            currentGNSSBaseLine.Satellites = hexagonGPSPosition.Satellites;
#endif
#if OTHER_DOMAIN_VERSION
            currentGNSSBaseLine.UpdateSatelliteCount();
#endif
#if OTHER_DOMAIN_VERSION
            currentGNSSBaseLine.DetermineSystemUsedToFix();
#endif
        }
#endif

        // Only a baseline created in this call is registered; a reused one is already in the
        // collection and is updated in place.
        if (newGNSSBaseline is not null)
            GNSSBaselines.AddChecked(DataSource, newGNSSBaseline);
    }

    private static IGNSSDOP ToGNSSDOP(object hexagonGpsQuality)
    {
        Alrinor.Sprout.Dom.Gnss.GNSSDOP ret = new Alrinor.Sprout.Dom.Gnss.GNSSDOP();
        var hexagonGpsQualityEx = (HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality;

        if (hexagonGpsQualityEx.PDOPSpecified)
            ret.PDOP = hexagonGpsQualityEx.PDOP;

        if (hexagonGpsQualityEx.HDOPSpecified)
            ret.HDOP = hexagonGpsQualityEx.HDOP;

        if (hexagonGpsQualityEx.GDOPSpecified)
            ret.GDOP = hexagonGpsQualityEx.GDOP;

        if (hexagonGpsQualityEx.TDOPSpecified)
            ret.TDOP = hexagonGpsQualityEx.TDOP;

        if (hexagonGpsQualityEx.VDOPSpecified)
            ret.VDOP = hexagonGpsQualityEx.VDOP;

        return ret;
    }

    private static IGNSSNetworkConnection? ToGNSSNetworkConnection(object hexagonRtkInfo)
    {
        // Lazy creation lets the method return null when no field was present, instead of an empty
        // connection object.
        var gnssNetworkServer = new Lazy<IGNSSNetworkConnection>(() => new Sprout.Dom.Gnss.GNSSNetworkConnection());
        var hexagonRtkInfoDataSiteIdRef = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfoDataSiteIDRef)hexagonRtkInfo;

        if (!string.IsNullOrEmpty(hexagonRtkInfoDataSiteIdRef.NTRIPMountPoint))
            gnssNetworkServer.Value.MountPoint = hexagonRtkInfoDataSiteIdRef.NTRIPMountPoint;

        if (!string.IsNullOrEmpty(hexagonRtkInfoDataSiteIdRef.VirtualBaseStationIPAddress))
            gnssNetworkServer.Value.IPAddress = hexagonRtkInfoDataSiteIdRef.VirtualBaseStationIPAddress;

#if OTHER_DOMAIN_VERSION
        if (!string.IsNullOrEmpty(hexagonRtkInfoDataSiteIdRef.VirtualBaseStationPort))
            gnssNetworkServer.Value.Port = hexagonRtkInfoDataSiteIdRef.VirtualBaseStationPort;
#endif

        // Fields flagged as not specified are skipped so defaults are not mistaken for read
        // values.
#if OTHER_DOMAIN_VERSION
        if (hexagonRtkInfoDataSiteIdRef.receiverTypeSpecified)
            gnssNetworkServer.Value.ReceiverType = (int)hexagonRtkInfoDataSiteIdRef.receiverType;
#endif

#if OTHER_DOMAIN_VERSION
        if (hexagonRtkInfoDataSiteIdRef.networkTypeSpecified)
            gnssNetworkServer.Value.NetworkType = ToGNSSNetworkCorrectionKind(hexagonRtkInfoDataSiteIdRef.networkType);
#endif

        return gnssNetworkServer.IsValueCreated ? gnssNetworkServer.Value : null;
    }

    private static NetworkCorrectionKind ToGNSSNetworkCorrectionKind(GNSSNetworkType networkType) =>
        networkType switch
        {
            GNSSNetworkType.VRS => NetworkCorrectionKind.Vrs,
            GNSSNetworkType.FKP => NetworkCorrectionKind.FKP,
            GNSSNetworkType.iMAX => NetworkCorrectionKind.iMAX,
            GNSSNetworkType.MAC => NetworkCorrectionKind.MAC,
            _ => NetworkCorrectionKind.Unspecified,
        };

    private static IGNSSRtkRoverInfo ToGNSSRtkRoverInfo(object hexagonRtkInfo)
    {
        var gnssRtkRoverInfo = new GNSSRtkRoverInfo();
        var hexagonRtkInfoTyped = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo;

#if OTHER_DOMAIN_VERSION
        if (hexagonRtkInfoTyped.numRTKPositionUsedSpecified)
            gnssRtkRoverInfo.RtkPositionCount = hexagonRtkInfoTyped.numRTKPositionUsed;
#endif

        if (hexagonRtkInfoTyped.numReferenceStationsSpecified)
            gnssRtkRoverInfo.ReferenceStationCount = hexagonRtkInfoTyped.numReferenceStations;

#if OTHER_DOMAIN_VERSION
        if (hexagonRtkInfoTyped.dataFormatSpecified)
            gnssRtkRoverInfo.RoverDataFormat = ToGNSSRtkDataFormat(hexagonRtkInfoTyped.dataFormat);
#endif

        // The data link is copied as is, even when empty.
#if OTHER_DOMAIN_VERSION
        gnssRtkRoverInfo.DataLink = hexagonRtkInfoTyped.dataLink;
#endif

        return gnssRtkRoverInfo;
    }
}
