using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using PVI = Alrinor.Sprout.Data.LandXml.V10.PVI;
using XmlElement = System.Xml.XmlElement;
using XmlLinkedNode = System.Xml.XmlLinkedNode;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Provides file import capabilities for LandXml v1.0 files.
    /// </summary>
    internal sealed partial class LandXml10FileImport : LandXmlFileImport
    {
        private GPSSetup GetLandXmlGPSSetup(string id)
        {
            return landXmlGPSSetups.TryGetValue(id, out var gpsSetup) ? gpsSetup : null;
        }

        /// <summary>
        /// Rover setups are cached in GNSSInstrumentSetups by setup name, so every vector that
        /// names the same rover setup reuses one ISetup instance.
        /// </summary>
        private ISetup GetOrCreateGNSSInstrumentSetup(GPSSetup landXmlGPSSetup)
        {
            if (landXmlGPSSetup == null)
            {
                return null;
            }

            if (GetGNSSInstrumentSetup(landXmlGPSSetup.name) is { } gnssInstrumentSetup)
            {
                return gnssInstrumentSetup;
            }

            gnssInstrumentSetup = CreateGNSSInstrumentSetup(landXmlGPSSetup);
            if (gnssInstrumentSetup != null)
            {
                // TryAdd keeps any entry already stored under this name. A null result is not
                // cached, so creation is tried again on the next lookup.
                GNSSInstrumentSetups.TryAdd(landXmlGPSSetup.name, gnssInstrumentSetup);
            }

            return gnssInstrumentSetup;
        }

        /// <summary>
        /// Monitor setups go to a separate cache from rover setups. If one LandXml setup is used as
        /// both monitor and rover, it produces two distinct objects.
        /// </summary>
        private ISetup GetOrCreateGNSSInstrumentSetupEntity(GPSSetup landXmlGPSSetup)
        {
            if (landXmlGPSSetup == null)
            {
                return null;
            }

            if (GetGNSSInstrumentSetupEntity(landXmlGPSSetup.name) is { } gnssInstrumentSetupEntity)
            {
                return gnssInstrumentSetupEntity;
            }

            gnssInstrumentSetupEntity = CreateGNSSInstrumentSetupEntity(landXmlGPSSetup);
            if (gnssInstrumentSetupEntity != null)
            {
                GNSSInstrumentSetupEntities.TryAdd(landXmlGPSSetup.name, gnssInstrumentSetupEntity);
            }

            return gnssInstrumentSetupEntity;
        }

        /// <summary>
        /// A point referenced by pntRef is reused. Otherwise the point is taken or created from the
        /// embedded PointType.
        /// </summary>
        private ITechnicalPoint GetOrCreateTechnicalPoint(GPSPosition gpsPosition)
        {
            TechnicalPoint result = null;

            if (!string.IsNullOrEmpty(gpsPosition.pntRef))
            {
                result = GetTechnicalPoint(gpsPosition.pntRef);
            }

            if (result == null)
            {
#if OTHER_DOMAIN_VERSION
                result = GetOrCreateTechnicalPoint(gpsPosition.PointType);
#endif
            }

            // A point without a position is returned as is, so the quality and coordinates below
            // are ignored.
            IPosition position = result.Position;
            if (position == null)
            {
                return result;
            }

            if (gpsPosition.GPSQCInfoLevel2 != null)
            {
                position.Quality = CreateQuality(gpsPosition.GPSQCInfoLevel2);
            }

            // Latitude and longitude are used only when the point has no XY yet, so grid
            // coordinates that are already set win over the GNSS ones.
            if (!position.HasXY())
            {
#if OTHER_DOMAIN_VERSION
                position.Latitude = gpsPosition.Latitude.ToLatitude(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                position.Longitude = gpsPosition.Longitude.ToLongitude(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                position.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Geographic);
#endif
            }

            // An existing height is never overwritten. In that case the CRS HeightKind is also
            // left unchanged.
            if (position.HasZ())
            {
                return result;
            }

#if OTHER_DOMAIN_VERSION
            position.Height = gpsPosition.Height.ToValue(HeightUnit);
#endif
            // If latitude and longitude were assigned above, the geographic CRS is already set and
            // is only given a normal height kind here.
            if (position.CRS == null)
            {
                position.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84);
            }

            position.CRS.HeightKind = HeightKind.Normal;

            return result;
        }

        private void ProcessGPSQualityInfo(IGNSSMeasurement gnssBaseLine, GPSSetup landXmlGPSSetup)
        {
            // Only the first GPSPosition of the setup is read; any later ones are ignored.
            var gpsPosition = landXmlGPSSetup
                .Items
                .OfType<GPSPosition>()
                .FirstOrDefault();

            // A position whose Items is null is treated as having no quality information, so
            // neither level is applied.
            if (gpsPosition?.Items == null)
            {
                return;
            }

            ProcessGPSQualityInfoLevel1(gnssBaseLine, gpsPosition.GPSQCInfoLevel1);
            ProcessGPSQualityInfoLevel2(gnssBaseLine, gpsPosition.GPSQCInfoLevel2);
        }

        private void ProcessGPSQualityInfoLevel2(IGNSSMeasurement gnssBaseLine, GPSQCInfoLevel2 gpsqcInfoLevel2)
        {
            if (gnssBaseLine == null || gpsqcInfoLevel2 == null)
            {
                return;
            }

            // SolutionType is always replaced. Frequency band and position kind change only when
            // the XML flags them as specified, so unflagged values keep their defaults.
#if OTHER_DOMAIN_VERSION
            gnssBaseLine.SolutionType = CreateQuality(gpsqcInfoLevel2);
#endif
            if (gpsqcInfoLevel2.GPSSolnFreqSpecified)
            {
#if OTHER_DOMAIN_VERSION
                gnssBaseLine.FrequencyBand = ToGNSSBaselineFrequencyBand(gpsqcInfoLevel2.GPSSolnFreq);
#endif
            }
            if (gpsqcInfoLevel2.GPSSolnTypeSpecified)
            {
                gnssBaseLine.PositionKind = ToPositionKind(gpsqcInfoLevel2.GPSSolnType);
            }
        }

        /// <summary>
        /// Vectors whose monitor or rover setup reference cannot be resolved are logged and
        /// dropped. Nothing is added for them.
        /// </summary>
        private void ProcessGPSVector(GPSVector landXmlGPSVector)
        {
            const string LogMessageStart = nameof(ProcessGPSVector) + " [currently not imported]: ";
            const string SetupNotFoundMessage = LogMessageStart + "the GPS setup {0} of {1} could not be found";

            if (landXmlGPSVector == null)
            {
                return;
            }

            GPSSetup landXmlGPSSetupMonitor = GetLandXmlGPSSetup(landXmlGPSVector.instrSetupMonitorRef);
            if (landXmlGPSSetupMonitor == null)
            {
                Logger.Info(CultureInfo.InvariantCulture, SetupNotFoundMessage, landXmlGPSVector.instrSetupMonitorRef, landXmlGPSVector);
                return;
            }

            GPSSetup landXmlGPSSetupRover = GetLandXmlGPSSetup(landXmlGPSVector.instrSetupRoverRef);
            if (landXmlGPSSetupRover == null)
            {
                Logger.Info(CultureInfo.InvariantCulture, SetupNotFoundMessage, landXmlGPSVector.instrSetupRoverRef, landXmlGPSVector);
                return;
            }

            // The monitor side becomes the reference setup, taken from the entity cache. The rover
            // side comes from the instrument setup cache.
            ISetup referenceSetup = GetOrCreateGNSSInstrumentSetupEntity(landXmlGPSSetupMonitor);
            ISetup instrumentSetup = GetOrCreateGNSSInstrumentSetup(landXmlGPSSetupRover);
            if (referenceSetup == null || instrumentSetup == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            TechnicalPoint technicalPoint = GetOrCreateTechnicalPoint(landXmlGPSVector.PointType);
#endif
#if OTHER_DOMAIN_VERSION
            if (technicalPoint != null)
            {
                // The rover setup's point is replaced only when a point is created. When none is
                // created, any point already on the setup stays.
                instrumentSetup.TechnicalPoint = technicalPoint;
                instrumentSetup.TechnicalPoint.PointRole = PointRole.GNSSRover;
            }
#endif

            var gnssBaseLine = new GNSSBaseline
            {
#if OTHER_DOMAIN_VERSION
                Height = landXmlGPSVector.x.ToValue(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                North = landXmlGPSVector.y.ToValue(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                East = landXmlGPSVector.z.ToValue(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                ReferenceSetup = referenceSetup,
#endif
#if OTHER_DOMAIN_VERSION
                RoverSetup = instrumentSetup,
#endif
#if OTHER_DOMAIN_VERSION
                StationName = landXmlGPSSetupRover.stationName,
#endif
            };
            // ObservationTime needs both times. With a start time but no end time, it is left
            // unset.
            if (landXmlGPSVector.startTimeSpecified)
            {
                gnssBaseLine.DateTime = landXmlGPSVector.startTime;

                if (landXmlGPSVector.endTimeSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    gnssBaseLine.ObservationTime = landXmlGPSVector.endTime - landXmlGPSVector.startTime;
#endif
                }
            }
            else
            {
                // Without a start time the baseline takes its time from the rover setup and gets
                // no observation duration.
                gnssBaseLine.DateTime = instrumentSetup.DateTime;
            }

            // DateTime.MinValue marks "no time known". In that case no GPS time is derived.
            if (gnssBaseLine.DateTime != DateTime.MinValue)
            {
#if OTHER_DOMAIN_VERSION
                gnssBaseLine.GpsTime = ToGpsTime(gnssBaseLine.DateTime, double.NaN);
#endif
            }

#if OTHER_DOMAIN_VERSION
            ProcessGPSSetup(gnssBaseLine, landXmlGPSSetupRover);
#endif

            // Quality on the vector takes precedence. The rover setup's position quality is used
            // only when the vector carries neither level.
            if (landXmlGPSVector.GPSQCInfoLevel1 != null || landXmlGPSVector.GPSQCInfoLevel2 != null)
            {
                ProcessGPSQualityInfoLevel1(gnssBaseLine, landXmlGPSVector.GPSQCInfoLevel1);
                ProcessGPSQualityInfoLevel2(gnssBaseLine, landXmlGPSVector.GPSQCInfoLevel2);
            }
            else
            {
                ProcessGPSQualityInfo(gnssBaseLine, landXmlGPSSetupRover);
            }

            GNSSBaselines.AddChecked(DataSource, gnssBaseLine);
        }

        private void PutGNSSSurvey(ICatalogOperationUnit unit)
        {
            PutGNSSBaselines(unit);
        }

        /// <summary>
        /// Station and elevation stay NaN whenever false is returned, including for item types
        /// other than the four listed.
        /// </summary>
        protected override bool TryParsePointOfVerticalIntersection(object profAlignItem, out double station, out double elevation)
        {
            station = double.NaN;
            elevation = double.NaN;

            if (profAlignItem == null)
            {
                return false;
            }

            if (profAlignItem is PVI pvi)
            {
#if OTHER_DOMAIN_VERSION
                return TryParsePointOfVerticalIntersectionValue(pvi.Value, out station, out elevation);
#endif
            }

            if (profAlignItem is CircCurve circCurve)
            {
#if OTHER_DOMAIN_VERSION
                return TryParsePointOfVerticalIntersectionValue(circCurve.Value, out station, out elevation);
#endif
            }

            if (profAlignItem is UnsymParaCurve unsymParaCurve)
            {
#if OTHER_DOMAIN_VERSION
                return TryParsePointOfVerticalIntersectionValue(unsymParaCurve.Value, out station, out elevation);
#endif
            }

            if (profAlignItem is ParaCurve paraCurve)
            {
#if OTHER_DOMAIN_VERSION
                return TryParsePointOfVerticalIntersectionValue(paraCurve.Value, out station, out elevation);
#endif
            }

            return false;
        }

        private static StringIdSet GetCenterlineDefinition(IReadOnlyCollection<XmlElement> rrStringlineLayersItems)
        {
            var result = new StringIdSet();

            if (rrStringlineLayersItems != null)
            {
                // Elements without attributes are skipped. The layers of all remaining elements
                // are merged into one set.
                foreach (XmlElement stringlineLayersItem in rrStringlineLayersItems.Where(item => item.HasAttributes))
                {
                    var centerlineDefinition = GetCenterlineDefinition(GetStringLineLayers(stringlineLayersItem));
                    if (centerlineDefinition != null)
                    {
                        result.AddRange(centerlineDefinition);
                    }
                }
            }

            return result;
        }

        private static Dictionary<string, List<string>> GetStringLineLayers(object feature)
        {
#if OTHER_DOMAIN_VERSION
            var stringLineNodes = ((System.Xml.XmlNode)feature)
                .ChildNodes
                .OfType<XmlLinkedNode>()
                .Where(item => item is { NodeType: System.Xml.XmlNodeType.Element, LocalName: TransportationAlignmentNodeText.StringLine_Layer })
                .ToList();
#endif

            var result = new Dictionary<string, List<string>>();
#if OTHER_DOMAIN_VERSION
            foreach (var stringLine in stringLineNodes)
            {
                // Layer names are grouped by surface type, and duplicate names are kept. Both
                // attributes must be present, because a missing one makes the indexer return null
                // and .Value throw.
#if OTHER_DOMAIN_VERSION
                result
                    .GetOrAdd(stringLine.Attributes[TransportationAlignmentNodeText.SurfType].Value, _ => new List<string>())
                    .Add(stringLine.Attributes[TransportationAlignmentNodeText.LayerName].Value);
#endif
            }
#endif

            return result;
        }

        /// <summary>
        /// Any state value not listed maps to Unknown instead of failing.
        /// </summary>
        private static AlignmentState ToAlignmentState(stateType stateType)
        {
            switch (stateType)
            {
                case stateType.abandoned:
                    return AlignmentState.Abandoned;
                case stateType.destroyed:
                    return AlignmentState.Destroyed;
                case stateType.existing:
                    return AlignmentState.Existing;
                case stateType.proposed:
                    return AlignmentState.Proposed;
                default:
                    return AlignmentState.Unknown;
            }
        }
    }
}
