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
        List<ISetup> sourceGNSSInstrumentSetups = gpsSetupsFiltered.OrderBy(gpsSetup => gpsSetup.time).Select(GetOrCreateGNSSInstrumentSetupEntity).ToList();

        if (!sourceGNSSInstrumentSetups.Any())
            return;

        // Several setups can share the reference name; the one with the latest epoch is used as
        // the baseline source, so repeated imports of a reference station resolve to its newest
        // occurrence.
        ISetup? sourceGNSSInstrumentSetupEntity = sourceGNSSInstrumentSetups.OrderBy(locationGnssFix => locationGnssFix.SetupHeader.Epoch).LastOrDefault();

        if (sourceGNSSInstrumentSetupEntity is null)
            return;

        targetGNSSInstrumentSetup.RtkRoverInfo = ToGNSSRtkRoverInfo(hexagonRTKInfo);

        GNSSBaseline? newGNSSBaseline = null;
        // An existing baseline between the same source entity and target setup is reused and its
        // values overwritten, so processing a setup twice does not create a duplicate baseline.
        IGNSSBaseline? currentGNSSBaseLine = GNSSBaselines.FirstOrDefault(st => st.Source != null && ReferenceEquals(sourceGNSSInstrumentSetupEntity, st.Source.Entity) && ReferenceEquals(targetGNSSInstrumentSetup, st.Target));

        if (currentGNSSBaseLine is null)
        {
            var locationGNSSBaseLine = new GNSSBaseline();

            locationGNSSBaseLine.SetupEntity(sourceGNSSInstrumentSetupEntity);
            locationGNSSBaseLine.Target = targetGNSSInstrumentSetup;
            currentGNSSBaseLine = locationGNSSBaseLine;
            newGNSSBaseline = locationGNSSBaseLine;
        }

        // Missing quality data clears any DOP left on a reused baseline rather than keeping old
        // values.
        currentGNSSBaseLine.DOP = hexagonGPSPosition.GPSQuality is not null ? ToGNSSDOP(hexagonGPSPosition.GPSQuality) : null;
        currentGNSSBaseLine.Epoch = targetGNSSInstrumentSetup.Epoch;
        // FixedPToA is always added on top of the flags read from the RTK info.
        currentGNSSBaseLine.Flags = ToGNSSBaselineFlags(hexagonRTKInfo) | GNSSBaselineFlags.FixedPToA;
        currentGNSSBaseLine.PointId = targetGNSSInstrumentSetup.PointId;

        IPosition? targetPosition = targetGNSSInstrumentSetup.Position;
        IPosition? sourcePosition = sourceGNSSInstrumentSetupEntity.Position;

        // If either end has no position, the deltas keep whatever they held, which for a new
        // baseline is their default.
        if (targetPosition is not null && sourcePosition is not null)
        {
            // Both ends are copied and converted to Cartesian before subtracting, because
            // differencing geodetic latitude and longitude would not give a baseline vector. The
            // deltas point from reference to rover: a rover X of 1000.5 and a reference X of
            // 1000.0 give DeltaX 0.5.
            var targetCartesian = new Position(targetPosition);

            if (targetCartesian.IsGeodetic)
                targetCartesian.ConvertToCartesian();

            var sourceCartesian = new Position(sourcePosition);

            if (sourceCartesian.IsGeodetic)
                sourceCartesian.ConvertToCartesian();

            currentGNSSBaseLine.DeltaX = targetCartesian.GetX() - sourceCartesian.GetX();
            currentGNSSBaseLine.DeltaY = targetCartesian.GetY() - sourceCartesian.GetY();
            currentGNSSBaseLine.DeltaZ = targetCartesian.GetZ() - sourceCartesian.GetZ();
        }

        // Satellite count and the system used to fix are derived from the satellite list, so they
        // are refreshed only when a list was supplied.
        if (hexagonGPSPosition.Satellites is not null)
        {
            currentGNSSBaseLine.Satellites = hexagonGPSPosition.Satellites;
            currentGNSSBaseLine.UpdateSatelliteCount();
            currentGNSSBaseLine.DetermineSystemUsedToFix();
        }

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
            gnssNetworkServer.Value.Mountpoint = hexagonRtkInfoDataSiteIdRef.NTRIPMountPoint;

        if (!string.IsNullOrEmpty(hexagonRtkInfoDataSiteIdRef.VirtualBaseStationIPAddress))
            gnssNetworkServer.Value.IPAddress = hexagonRtkInfoDataSiteIdRef.VirtualBaseStationIPAddress;

        if (!string.IsNullOrEmpty(hexagonRtkInfoDataSiteIdRef.VirtualBaseStationPort))
            gnssNetworkServer.Value.Port = hexagonRtkInfoDataSiteIdRef.VirtualBaseStationPort;

        // Fields flagged as not specified are skipped so defaults are not mistaken for read
        // values.
        if (hexagonRtkInfoDataSiteIdRef.receiverTypeSpecified)
            gnssNetworkServer.Value.ReceiverType = (int)hexagonRtkInfoDataSiteIdRef.receiverType;

        if (hexagonRtkInfoDataSiteIdRef.networkTypeSpecified)
            gnssNetworkServer.Value.NetworkType = ToGNSSNetworkCorrectionKind(hexagonRtkInfoDataSiteIdRef.networkType);

        return gnssNetworkServer.IsValueCreated ? gnssNetworkServer.Value : null;
    }

    private static NetworkCorrectionKind ToGNSSNetworkCorrectionKind(GNSSNetworkType networkType) =>
        networkType switch
        {
            GNSSNetworkType.VRS => NetworkCorrectionKind.VRS,
            GNSSNetworkType.FKP => NetworkCorrectionKind.FKP,
            GNSSNetworkType.iMAX => NetworkCorrectionKind.iMax,
            GNSSNetworkType.MAC => NetworkCorrectionKind.MAC,
            _ => NetworkCorrectionKind.Unspecified,
        };

    private static IGNSSRtkRoverInfo ToGNSSRtkRoverInfo(object hexagonRtkInfo)
    {
        var gnssRtkRoverInfo = new GNSSRtkRoverInfo();
        var hexagonRtkInfoTyped = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo;

        if (hexagonRtkInfoTyped.numRTKPositionUsedSpecified)
            gnssRtkRoverInfo.RtkPositionCount = hexagonRtkInfoTyped.numRTKPositionUsed;

        if (hexagonRtkInfoTyped.numReferenceStationsSpecified)
            gnssRtkRoverInfo.ReferenceStationCount = hexagonRtkInfoTyped.numReferenceStations;

        if (hexagonRtkInfoTyped.dataFormatSpecified)
            gnssRtkRoverInfo.RoverDataFormat = ToGNSSRtkDataFormat(hexagonRtkInfoTyped.dataFormat);

        // The data link is copied as is, even when empty.
        gnssRtkRoverInfo.DataLink = hexagonRtkInfoTyped.dataLink;

        return gnssRtkRoverInfo;
    }
}
