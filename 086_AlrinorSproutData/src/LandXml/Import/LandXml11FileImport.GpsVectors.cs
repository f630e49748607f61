using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    ///     Processor for LandXML 1.1
    /// </summary>
    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        #region Protected Methods

        /// <summary>
        /// Every supported vertical element type carries its station and elevation as text, so all
        /// four share one text parser. On null or any other type the outputs stay NaN and false is
        /// returned.
        /// </summary>
        protected override bool TryParsePointOfVerticalIntersection(
            object profAlignItem, out double station, out double elevation)
        {
            station = elevation = double.NaN;
            if (profAlignItem == null)
            {
                return false;
            }
            if (profAlignItem is PVI pvi)
            {
#if OTHER_DOMAIN_VERSION
                return TryParsePointOfVerticalIntersectionValue(pvi.Text, out station, out elevation);
#endif
            }
            if (profAlignItem is ParaCurve paraCurve)
            {
#if OTHER_DOMAIN_VERSION
                return TryParsePointOfVerticalIntersectionValue(paraCurve.Text, out station, out elevation);
#endif
            }
            if (profAlignItem is UnsymParaCurve unsymParaCurve)
            {
#if OTHER_DOMAIN_VERSION
                return TryParsePointOfVerticalIntersectionValue(unsymParaCurve.Text, out station, out elevation);
#endif
            }
            if (profAlignItem is CircCurve circCurve)
            {
#if OTHER_DOMAIN_VERSION
                return TryParsePointOfVerticalIntersectionValue(circCurve.Text, out station, out elevation);
#endif
            }
            return false;
        }

        #endregion Protected Methods

        #region Private Methods 

        private void ProcessGPSQualityInfo(IGNSSBaseline gnssBaseLine, GPSSetup landXmlGPSSetup)
        {
            var gpsPositionObject = landXmlGPSSetup.Items.OfType<GPSPosition>().FirstOrDefault();
            if (gpsPositionObject == null)
            {
                return;
            }
            // A GPSPosition without Items is treated as carrying no quality data at all, so
            // neither level is applied.
            if (gpsPositionObject.Items == null)
            {
                return;
            }
#if OTHER_DOMAIN_VERSION
            gnssBaseLine.ApplyGPSQCInfoLevel1(gpsPositionObject.GPSQCInfoLevel1);
#endif
            ProcessGPSQualityInfoLevel2(gnssBaseLine, gpsPositionObject.GPSQCInfoLevel2);
        }

        private void ProcessGPSQualityInfoLevel2(
            IGNSSBaseline gnssBaseLine, GPSQCInfoLevel2 gpsqcInfoLevel2)
        {
            if (gnssBaseLine == null)
            {
                return;
            }
            if (gpsqcInfoLevel2 == null)
            {
                return;
            }
            // Quality is always replaced here. Frequency band and precision are only overwritten
            // when the file marks them as specified, so earlier values otherwise survive.
            gnssBaseLine.Quality = CreateQuality(gpsqcInfoLevel2);
            if (gpsqcInfoLevel2.GPSSolnFreqSpecified)
            {
#if OTHER_DOMAIN_VERSION
                gnssBaseLine.FrequencyBand = GetGNSSFrequencyBand(gpsqcInfoLevel2.GPSSolnFreq);
#endif
            }
            if (gpsqcInfoLevel2.PDOPSpecified)
            {
#if OTHER_DOMAIN_VERSION
                gnssBaseLine.Precision = GetPrecision(gpsqcInfoLevel2.PDOP);
#endif
            }
        }

        /// <summary>
        ///     Processes a GPSVector
        /// </summary>
        /// <param name="landXmlGPSVector"></param>
        private void ProcessGPSVector(GPSVector landXmlGPSVector)
        {
            if (landXmlGPSVector == null)
            {
                return;
            }
            // Source and target must both resolve to a GPSSetup; otherwise the vector is logged
            // and dropped, and no baseline or setup is created.
#if OTHER_DOMAIN_VERSION
            var sourcePosition = GetLandXmlGPSSetup(landXmlGPSVector.Source);
#endif
#if OTHER_DOMAIN_VERSION
            if (sourcePosition == null)
            {
#if OTHER_DOMAIN_VERSION
                Logger.Info(
                    CultureInfo.InvariantCulture, "LandXml gpsVector lacks setup {0}.", landXmlGPSVector.Source, landXmlGPSVector);
#endif
                return;
            }
#endif
#if OTHER_DOMAIN_VERSION
            var targetPosition = GetLandXmlGPSSetup(landXmlGPSVector.Target);
#endif
#if OTHER_DOMAIN_VERSION
            if (targetPosition == null)
            {
#if OTHER_DOMAIN_VERSION
                Logger.Info(
                    CultureInfo.InvariantCulture, "LandXml gpsVector lacks setup {0}.", landXmlGPSVector.Target, landXmlGPSVector);
#endif
                return;
            }
#endif
            // The source and target setups live in separate caches keyed by pntRef. The same
            // pntRef can therefore yield one entity used as a "from" end and a distinct setup used
            // as a "to" end.
#if OTHER_DOMAIN_VERSION
            var gnssInstrumentSetupEntity = GetOrCreateGNSSInstrumentSetupEntity(sourcePosition);
#endif
#if OTHER_DOMAIN_VERSION
            var gnssInstrumentSetup = GetOrCreateGNSSInstrumentSetup(targetPosition);
#endif
#if OTHER_DOMAIN_VERSION
            if (gnssInstrumentSetupEntity == null)
            {
                return;
            }
#endif
#if OTHER_DOMAIN_VERSION
            if (gnssInstrumentSetup == null)
            {
                return;
            }
#endif
            // The target point is looked up by name first, so a point already imported keeps its
            // identity. Only when that fails is one built from the GPSPosition.
#if OTHER_DOMAIN_VERSION
            var technicalPoint = GetTechnicalPoint(landXmlGPSVector.TargetPoint.name) ??
                                 GetOrCreateTechnicalPoint(landXmlGPSVector.TargetPoint);
#endif
#if OTHER_DOMAIN_VERSION
            if (technicalPoint != null)
            {
#if OTHER_DOMAIN_VERSION
                gnssInstrumentSetup.TechnicalPoint = technicalPoint;
#endif
                // Any point reached as a vector target is marked Surveyed, even if it was created
                // earlier with another role.
#if OTHER_DOMAIN_VERSION
                gnssInstrumentSetup.TechnicalPoint.PointRole = PointRole.Surveyed;
#endif
            }
#endif
            var gnssBaseline = new GNSSBaseline
            {
#if OTHER_DOMAIN_VERSION
                dX = landXmlGPSVector.dX.ToDistance(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                dY = landXmlGPSVector.dY.ToDistance(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                dZ = landXmlGPSVector.dZ.ToDistance(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                InstrumentSetupFrom = gnssInstrumentSetupEntity,
#endif
#if OTHER_DOMAIN_VERSION
                InstrumentSetupTo = gnssInstrumentSetup,
#endif
#if OTHER_DOMAIN_VERSION
                DOP = targetPosition.ToDOP()
#endif
            };
            // An explicit start time wins over the target setup's time. Occupation time is only
            // computed when both start and end are given, so an end time without a start is
            // ignored.
            if (landXmlGPSVector.startTimeSpecified)
            {
                gnssBaseline.DateTime = landXmlGPSVector.startTime;
                if (landXmlGPSVector.endTimeSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    gnssBaseline.OccupationTime = landXmlGPSVector.endTime
                        .SecondsSince(landXmlGPSVector.startTime);
#endif
                }
            }
            else
            {
#if OTHER_DOMAIN_VERSION
                gnssBaseline.DateTime = gnssInstrumentSetup.DateTime;
#endif
            }
            // DateTime.MinValue means no time was known from either source, so survey duration is
            // left untouched. Otherwise it takes the occupation time, or NaN when that is unknown.
            if (gnssBaseline.DateTime != DateTime.MinValue)
            {
#if OTHER_DOMAIN_VERSION
                gnssBaseline.SurveyDuration = gnssBaseline.OccupationTime ?? double.NaN;
#endif
            }

            // This runs after the DOP and time fields are set, so anything the setup supplies is
            // applied on top of them.
#if OTHER_DOMAIN_VERSION
            gnssBaseline.ApplyGPSSetup(targetPosition);
#endif

            // Quality info on the vector itself takes precedence. The setup's GPSPosition quality
            // is only used when the vector carries neither level, and the two sources are never
            // merged.
            if (landXmlGPSVector.GPSQCInfoLevel1 != null || landXmlGPSVector.GPSQCInfoLevel2 != null)
            {
#if OTHER_DOMAIN_VERSION
                gnssBaseline.ApplyGPSQCInfoLevel1(landXmlGPSVector.GPSQCInfoLevel1);
#endif
                ProcessGPSQualityInfoLevel2(gnssBaseline, landXmlGPSVector.GPSQCInfoLevel2);
            }
            else
            {
#if OTHER_DOMAIN_VERSION
                ProcessGPSQualityInfo(gnssBaseline, targetPosition);
#endif
            }

            // AddChecked's result is discarded; the baseline's own success is not signalled to the
            // caller.
#if OTHER_DOMAIN_VERSION
            _ = GNSSBaselines.AddChecked(DataSource, gnssBaseline);
#endif
        }
        private ISetup GetOrCreateGNSSInstrumentSetup(GPSSetup landXmlGPSSetup)
        {
            if (landXmlGPSSetup == null)
            {
                return null;
            }

            // check if we know this landXSetup already = pnrRef
            var instrumentSetup = GetGNSSInstrumentSetup(landXmlGPSSetup.pntRef);
            if (instrumentSetup != null)
            {
                return instrumentSetup;
            }
            // create new instrumentSetup
            instrumentSetup = CreateGNSSInstrumentSetup(landXmlGPSSetup);
            if (instrumentSetup != null)
            {
                // TryAdd keeps the first setup registered for a pntRef. A later duplicate in the
                // file does not replace it.
                _ = GNSSInstrumentSetups.TryAdd(landXmlGPSSetup.pntRef, instrumentSetup);
            }
            return instrumentSetup;
        }
        private ISetup GetOrCreateGNSSInstrumentSetupEntity(GPSSetup landXmlGPSSetup)
        {
            if (landXmlGPSSetup == null)
            {
                return null;
            }

            // check if we know this landXSetup already = pnrRef
            var instrumentSetup = GetGNSSInstrumentSetupEntity(landXmlGPSSetup.pntRef);
            if (instrumentSetup != null)
            {
                return instrumentSetup;
            }
            // create new instrumentSetup
            instrumentSetup = CreateGNSSInstrumentSetupEntity(landXmlGPSSetup);
            if (instrumentSetup != null)
            {
                _ = GNSSInstrumentSetupEntities.TryAdd(landXmlGPSSetup.pntRef, instrumentSetup);
            }
            return instrumentSetup;
        }

        private ITechnicalPoint GetOrCreateTechnicalPoint(GPSPosition gpsPosition)
        {
            TechnicalPoint technicalPoint = null;

            if (!string.IsNullOrEmpty(gpsPosition.pntRef))
            {
                technicalPoint = GetTechnicalPoint(gpsPosition.pntRef);
            }

            if (technicalPoint == null)
            {
#if OTHER_DOMAIN_VERSION
                technicalPoint = GetOrCreateTechnicalPoint(gpsPosition.TargetPoint);
#endif
            }

            // The cast assumes technicalPoint is non-null after both lookups. Horizontal and
            // vertical values are only filled where the position lacks them, so coordinates
            // already present are never overwritten.
#if OTHER_DOMAIN_VERSION
            var position = (IPosition)technicalPoint.WGSPosition;
#endif
#if OTHER_DOMAIN_VERSION
            if (position == null)
            {
                return technicalPoint;
            }
#endif

            if (gpsPosition.GPSQCInfoLevel2 != null)
            {
#if OTHER_DOMAIN_VERSION
                position.Quality = CreateQuality(gpsPosition.GPSQCInfoLevel2);
#endif
            }

#if OTHER_DOMAIN_VERSION
            if (!position.IsHorizontalDefined)
            {
                // X is filled from latitude and Y from longitude.
                position.X = gpsPosition.wgsLatitude.ToAngle(LatLongAngularUnit);
                position.Y = gpsPosition.wgsLongitude.ToAngle(LatLongAngularUnit);
                // Setting horizontal values always assigns a fresh CRS, which replaces any CRS
                // already on the position.
                position.CRS = new CoordinateReferenceSystem(CRS);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (position.IsVerticalDefined)
            {
                return technicalPoint;
            }
#endif

#if OTHER_DOMAIN_VERSION
            position.Z = gpsPosition.wgsHeight.ToDistance(HeightUnit);
#endif
            // A CRS is needed to hold the height kind. It is only created here when the horizontal
            // step did not already provide one.
#if OTHER_DOMAIN_VERSION
            if (position.CRS == null)
            {
                position.CRS = new CoordinateReferenceSystem(CRS);
            }
#endif
            // WGS heights from GPSPosition are ellipsoidal, so the height kind is forced even on a
            // CRS that already existed.
#if OTHER_DOMAIN_VERSION
            position.CRS.HeightKind = HeightKind.Ellipsoidal;
#endif

            return technicalPoint;
        }

        private void PutGNSSSurvey(ICatalogOperationUnit unit)
        {
            PutGNSSBaselines(unit);
        }

        /// <summary>
        ///     Convert LandXml 1.1 state enums into Sprout domain model state enums
        /// </summary>
        /// <param name="stateType">
        ///     LandXml 1.1 state enum
        /// </param>
        /// <returns>
        ///     Sprout domain model State enum
        /// </returns>
        private static AlignmentState ToAlignmentState(stateType stateType)
        {
            // Any state without a mapping, including values added to the schema later, becomes
            // Unknown rather than failing.
            switch (stateType)
            {
                case stateType.abandoned:
                {
                    return AlignmentState.Removed;
                }
                case stateType.destroyed:
                {
                    return AlignmentState.Destroyed;
                }

                case stateType.existing:
                {
                    return AlignmentState.Definitive;
                }

                case stateType.proposed:
                {
                    return AlignmentState.Designed;
                }
            }

            return AlignmentState.Unknown;
        }

        private static StringIdSet GetCenterlineDefinition(List<Feature> rrStringlineLayersItems)
        {
            var centerlineDefinition = new StringIdSet();
            if (rrStringlineLayersItems != null)
            {
                // Only features whose class is exactly "RailCenter" (case-sensitive) contribute.
                // Results from several such features accumulate into one set.
                foreach (var rrssLayers in rrStringlineLayersItems.Where(rrssLayers => rrssLayers.@class == "RailCenter"))
                {
                    var slGuids = GetCenterlineDefinition(GetStringLineLayers(rrssLayers));
                    if (slGuids != null)
                    {
                        centerlineDefinition.AddRange(slGuids);
                    }
                }
            }
            return centerlineDefinition;
        }
        private static Dictionary<string, List<string>> GetStringLineLayers(object feature)
        {
            if (feature == null)
            {
                return null;
            }
            // probability of having multiple same labels
            var stringLines = new Dictionary<string, List<string>>();
            foreach (var property in ((Feature)feature).Property)
            {
                stringLines.GetOrAdd(property.label, x => new List<string>()).Add(property.value);
            }
            return stringLines;
        }
        #endregion Private Methods
    }
}
