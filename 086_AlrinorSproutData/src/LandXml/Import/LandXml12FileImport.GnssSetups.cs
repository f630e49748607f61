using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Provides file import services for Landxml responsible for processing LandXml 1.2.
    /// </summary>
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Gets the setup in landxml object model based on the gps setup object.
        /// </summary>
        /// <param name="landXmlGPSSetup">LandXml GPS Setup</param>
        /// <returns>GNSS Setup</returns>
        protected ISetup GetOrCreateGNSSInstrumentSetup(V12.GPSSetup landXmlGPSSetup)
        {
            if (landXmlGPSSetup == null)
            {
                return null;
            }

            // Setups are cached by their LandXML id, so baselines that share a setup reuse one
            // instance rather than creating duplicates.
            var instrumentSetup = GetGNSSInstrumentSetup(landXmlGPSSetup.id);

            if (instrumentSetup != null)
            {
                return instrumentSetup;
            }

            instrumentSetup = CreateGNSSInstrumentSetup(landXmlGPSSetup);

            // A setup without a GPSPosition yields null and is not cached, so each later lookup of
            // that id tries to create it again.
            if (instrumentSetup != null)
            {
                GNSSInstrumentSetups.TryAdd(landXmlGPSSetup.id, instrumentSetup);
            }

            return instrumentSetup;
        }

        /// <summary>
        /// Gets the GNSS Instrument setup entity.
        /// </summary>
        /// <param name="landXmlGPSSetup">LandXml GPS Setup</param>
        /// <returns>GNSS Instrument Setup entity</returns>
        protected ISetup GetOrCreateGNSSInstrumentSetupEntity(V12.GPSSetup landXmlGPSSetup)
        {
            if (landXmlGPSSetup == null)
            {
                return null;
            }

            // Entities use a cache separate from the plain setups, keyed by the same LandXML id.
            var gnssInstrumentSetupEntity = GetGNSSInstrumentSetupEntity(landXmlGPSSetup.id);

            if (gnssInstrumentSetupEntity != null)
            {
                return gnssInstrumentSetupEntity;
            }

            var addGNSSSetupEntity = CreateGNSSInstrumentSetupEntity(landXmlGPSSetup);

            if (addGNSSSetupEntity != null)
            {
                GNSSInstrumentSetupEntities.TryAdd(landXmlGPSSetup.id, addGNSSSetupEntity);
            }

            return addGNSSSetupEntity;
        }

        /// <summary>
        /// Puts the GNSS Baselines.
        /// </summary>
        protected void PutGNSSSurvey(ICatalogOperationUnit unit)
        {
            PutGNSSBaselines(unit);
        }

        /// <summary>
        /// Creates the GNSS Dilution of precision from landxml object
        /// </summary>
        /// <param name="landXmlGPSSetup">GPS Setup</param>
        /// <returns>GNSS DOP</returns>
        private static IGNSSDOP CreateGNSSDOP(object landXmlGPSSetup)
        {
            // Only the first GPSPosition of the setup is read; further positions are ignored. The
            // cast assumes the caller passes a V12.GPSSetup.
            var gpsPosition = ((V12.GPSSetup)landXmlGPSSetup).Items.OfType<V12.GPSPosition>().FirstOrDefault();

            // A setup without a position, or a position without child items, yields no DOP instead
            // of an empty one.
            if (gpsPosition?.Items == null)
            {
                return null;
            }

            // Only the first Feature of the position is converted, so DOP values in any later
            // Feature are not read.
            return Alrinor.Sprout.Data.LandXml.Conversion.CreateGNSSDOP(gpsPosition.Items.OfType<V12.Feature>().FirstOrDefault().ToDictionary());
        }

        /// <summary>
        /// Processes the GNSS Satellite info
        /// </summary>
        /// <param name="gnssBaseLine">GNSS Baseline</param>
        /// <param name="landXmlGPSSetup">GPS Setup</param>
        private static void ProcessGNSSSatelliteInfo(object gnssBaseLine, object landXmlGPSSetup)
        {
            if (gnssBaseLine == null || landXmlGPSSetup == null)
            {
                return;
            }

            // Satellite details come from the first GPSPosition and its first Feature, the same
            // source CreateGNSSDOP reads from.
            var gpsPosition = ((V12.GPSSetup)landXmlGPSSetup).Items.OfType<V12.GPSPosition>().FirstOrDefault();

            if (gpsPosition?.Items == null)
            {
                return;
            }

            Alrinor.Sprout.Data.LandXml.Conversion.ProcessGNSSSatelliteInfo((IGNSSBaseline)gnssBaseLine, gpsPosition.Items.OfType<V12.Feature>().FirstOrDefault().ToDictionary());
        }

        /// <summary>
        /// Processes the GPS qualityinfo based on qualitylevel1
        /// </summary>
        /// <param name="gnssBaseLine">GNSS Baseline</param>
        /// <param name="gpsqcInfoLevel1">GPS QC Information LEVEL 1</param>
        private static void ProcessGPSQualityInfoLevel1(object gnssBaseLine, object gpsqcInfoLevel1)
        {
            if (gnssBaseLine == null)
            {
                return;
            }

            if (gpsqcInfoLevel1 == null)
            {
                return;
            }

            // The frequency band is set only when the file states it, so a value already on the
            // baseline stays when the attribute is absent.
            if (((V12.GPSQCInfoLevel1)gpsqcInfoLevel1).GPSSolnFreqSpecified)
            {
                ((IGNSSMeasurement)gnssBaseLine).FrequencyBand = ToFrequency(((V12.GPSQCInfoLevel1)gpsqcInfoLevel1).GPSSolnFreq);
            }

            // Without a stated solution type the position kind is left as it is.
            if (!((V12.GPSQCInfoLevel1)gpsqcInfoLevel1).GPSSolnTypeSpecified)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            ((IGNSSMeasurement)gnssBaseLine).SetPositionKind(ToPositionKind(((V12.GPSQCInfoLevel1)gpsqcInfoLevel1).GPSSolnType));
#endif
        }

        /// <summary>
        /// Convert LandXml 1.2 frequency band to model frequency band.
        /// </summary>
        /// <param name="gpsSolnFreq">GPS Solution Frequency</param>
        /// <returns>FrequencyBand</returns>
        private static FrequencyBand ToFrequency(V12.GPSSolutionFrequencyEnum gpsSolnFreq)
        {
            switch (gpsSolnFreq)
            {
                case V12.GPSSolutionFrequencyEnum.Unknown:
                    return FrequencyBand.Unknown;

                case V12.GPSSolutionFrequencyEnum.L1:
                    return FrequencyBand.Band1;

                case V12.GPSSolutionFrequencyEnum.L2:
                    return FrequencyBand.Band2;

                case V12.GPSSolutionFrequencyEnum.IonoFree:
                    return FrequencyBand.IonoFree;

                // Any value not listed above maps to Unknown, so new enum members import without
                // throwing.
                default:
                    return FrequencyBand.Unknown;
            }
        }

        /// <summary>
        /// Converts the solution type from landxml gps qc info level1 to position kind of model.
        /// </summary>
        /// <param name="gpsSolnType">GPS Solution type.</param>
        /// <returns>Position kind</returns>
        private static PositionKind ToPositionKind(V12.GPSSolutionTypeEnum gpsSolnType)
        {
            switch (gpsSolnType)
            {
                case V12.GPSSolutionTypeEnum.Code:
                    return PositionKind.Code;
                case V12.GPSSolutionTypeEnum.Float:
                    return PositionKind.Float;
                case V12.GPSSolutionTypeEnum.Fixed:
                    // A fixed solution is stored as CodeAndPhase; the model has no separate Fixed
                    // kind.
                    return PositionKind.CodeAndPhase;
                default:
                    return PositionKind.Unknown;
            }
        }

        /// <summary>
        /// Creates the GNSS Instrument setup from gps setup object in landxml
        /// </summary>
        /// <param name="landXmlGPSSetup">GPS Setup</param>
        /// <returns>Instrument setup</returns>
        private GNSSInstrumentSetup CreateGNSSInstrumentSetup(V12.GPSSetup landXmlGPSSetup)
        {
            var gpsPosition = landXmlGPSSetup.Items.OfType<V12.GPSPosition>().FirstOrDefault();
            // A setup is usable only with a position, because its technical point comes from that
            // position.
            if (gpsPosition == null)
            {
                return null;
            }

            // The technical point is shared through GetOrCreateTechnicalPoint, so the role set
            // next applies to every user of that point.
            var interimReferencePoint = GetOrCreateTechnicalPoint(gpsPosition);
#if OTHER_DOMAIN_VERSION
            interimReferencePoint.SetRole(PointRole.InstrumentReferencePoint);
#endif

            var instrumentSetup = new GNSSInstrumentSetup
            {
#if OTHER_DOMAIN_VERSION
                AntennaHeight = 
                    (landXmlGPSSetup.antennaHeight as double?).Value.FromXmlLinear(LinearUnit),
#endif
                AntennaHeightKind = AntennaHeightKind.VerticalHeight,
                TechnicalPoint = interimReferencePoint,
                PositionReferenceKind = PositionReferenceKind.EllipsoidHeightReference
            };

            // A stop time is read only together with a start time, since the duration is stop
            // minus start in seconds, for example 3600 - 1200 gives 2400 seconds.
            if (landXmlGPSSetup.startTimeSpecified)
            {
#if OTHER_DOMAIN_VERSION
                instrumentSetup.Start = new GPSTime(landXmlGPSSetup.startTime);
#endif
                // Time is only relabelled as Local here; SpecifyKind does not shift the clock
                // value.
#if OTHER_DOMAIN_VERSION
                instrumentSetup.Time = DateTime.SpecifyKind(instrumentSetup.Time, DateTimeKind.Local);
#endif

                if (landXmlGPSSetup.stopTimeSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    instrumentSetup.Stop = TimeSpan.FromSeconds(landXmlGPSSetup.stopTime - landXmlGPSSetup.startTime);
#endif
                }
            }
            else
            {
                // Without a start time the setup takes its time from the technical point.
                instrumentSetup.DateTime = interimReferencePoint.DateTime;
            }

            return instrumentSetup;
        }

        /// <summary>
        /// Creates the GNSS Instrument Setup entity from GPS Setup in landxml.
        /// </summary>
        /// <param name="landXmlGPSSetup">GPS Setup</param>
        /// <returns>GNSS Setup entity</returns>
        private GNSSInstrumentSetupEntity CreateGNSSInstrumentSetupEntity(V12.GPSSetup landXmlGPSSetup)
        {
            var gpsPosition = landXmlGPSSetup.Items.OfType<V12.GPSPosition>().FirstOrDefault();
            if (gpsPosition == null)
            {
                return null;
            }

            var interimReferencePoint = GetOrCreateTechnicalPoint(gpsPosition);
            // Entities mark their point as CrossedReferencePoint, where plain setups use
            // InstrumentReferencePoint.
#if OTHER_DOMAIN_VERSION
            interimReferencePoint.SetRole(PointRole.CrossedReferencePoint);
#endif

            var gnssInstrumentSetupEntity = new GNSSInstrumentSetupEntity
            {
#if OTHER_DOMAIN_VERSION
                AntennaHeight = (landXmlGPSSetup.antennaHeight as double?).Value.FromXmlLinear(LinearUnit),
#endif
                AntennaHeightKind = AntennaHeightKind.VerticalHeight,
                TechnicalPoint = interimReferencePoint,
                PositionReferenceKind = PositionReferenceKind.EllipsoidHeightReference,
#if OTHER_DOMAIN_VERSION
                ExternalDataSource = DataSource
#endif
            };

            if (landXmlGPSSetup.startTimeSpecified)
            {
#if OTHER_DOMAIN_VERSION
                gnssInstrumentSetupEntity.Start = new GPSTime(landXmlGPSSetup.startTime);
#endif
#if OTHER_DOMAIN_VERSION
                gnssInstrumentSetupEntity.Time = DateTime.SpecifyKind(gnssInstrumentSetupEntity.Time, DateTimeKind.Local);
#endif

                if (landXmlGPSSetup.stopTimeSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    gnssInstrumentSetupEntity.Stop = TimeSpan.FromSeconds(landXmlGPSSetup.stopTime - landXmlGPSSetup.startTime);
#endif
                }
            }
            else
            {
                gnssInstrumentSetupEntity.DateTime = interimReferencePoint.DateTime;
            }

            return gnssInstrumentSetupEntity;
        }

        /// <summary>
        /// Creates an instance of Quality based on the quality level 2 info in GPS Setup.
        /// </summary>
        /// <param name="gpsqcInfoLevel2">GPS QC Info level 2</param>
        /// <returns>Quality</returns>
        private IQuality CreateQuality(V12.GPSQCInfoLevel2 gpsqcInfoLevel2)
        {
            // Each field is copied only when the file marks it as specified, so absent values keep
            // the defaults of Quality.
            var quality = new Quality();

            // The covariances are mapped with X, Y and Z as indices 1, 2 and 3, so XZ goes to Q13
            // and YZ to Q23.
            if (gpsqcInfoLevel2.covarianceXXSpecified)
            {
                quality.Q11 = gpsqcInfoLevel2.covarianceXX;
            }

            if (gpsqcInfoLevel2.covarianceXYSpecified)
            {
                quality.Q12 = gpsqcInfoLevel2.covarianceXY;
            }

            if (gpsqcInfoLevel2.covarianceYYSpecified)
            {
                quality.Q22 = gpsqcInfoLevel2.covarianceYY;
            }

            if (gpsqcInfoLevel2.covarianceYZSpecified)
            {
                quality.Q23 = gpsqcInfoLevel2.covarianceYZ;
            }

            if (gpsqcInfoLevel2.covarianceZZSpecified)
            {
                quality.Q33 = gpsqcInfoLevel2.covarianceZZ;
            }

            if (gpsqcInfoLevel2.covarianceXZSpecified)
            {
                quality.Q13 = gpsqcInfoLevel2.covarianceXZ;
            }

            if (gpsqcInfoLevel2.RMSSpecified)
            {
                // RMS is a length and is converted from the file's linear unit; PDOP has no unit
                // and is copied unchanged.
#if OTHER_DOMAIN_VERSION
                quality.RMS = 
                    (gpsqcInfoLevel2.RMS as double?).Value.ToDistance(LinearUnit);
#endif
            }

            if (gpsqcInfoLevel2.PDOPSpecified)
            {
#if OTHER_DOMAIN_VERSION
                quality.PDOP = gpsqcInfoLevel2.PDOP;
#endif
            }

            return quality;
        }
    }
}
