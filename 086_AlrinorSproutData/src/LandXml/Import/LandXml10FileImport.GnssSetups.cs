using System;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary> Represents an implementation for LandXml v1.0 to import landXml files into a Sprout DOM. </summary>
    internal sealed partial class LandXml10FileImport : LandXmlFileImport
    {
        #region private static methods

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Builds the dilution-of-precision values from the first GPSPosition of a setup. Returns
        /// null when there is no position or the position has no items.
        /// </summary>
        private static IGNSSDOP CreateGNSSDOP(object landXmlGPSSetup)
        {
            var gpsPosition = ((V10.GPSSetup)landXmlGPSSetup).Items.OfType<V10.GPSPosition>().FirstOrDefault();
            if (gpsPosition == null)
            {
                return null;
            }
            if (gpsPosition.Items == null)
            {
                return null;
            }

            // The DOP values come from the first Feature named by LandXmlPDOPPropertyName. When
            // there is none, feature is null and what follows depends on how ToDictionary handles
            // null.
#if OTHER_DOMAIN_VERSION
            var feature = gpsPosition.Items.OfType<V10.Feature>().FirstOrDefault(f => f.name == LandXmlPDOPPropertyName);
#endif
#if OTHER_DOMAIN_VERSION
            var gnssDOP = feature.ToDictionary().CreateGNSSDOP();
#endif
#if OTHER_DOMAIN_VERSION
            return gnssDOP;
#endif
        }
#endif

        /// <summary>
        /// Adds satellite figures to an existing baseline. Does nothing when the baseline, the
        /// setup or the position data is missing.
        /// </summary>
        private static void ProcessGNSSSatelliteInfo(object gnssBaseLine, object landXmlGPSSetup)
        {
            if (gnssBaseLine == null) return;
            if (landXmlGPSSetup == null) return;

            var gpsPosition = ((V10.GPSSetup)landXmlGPSSetup).Items.OfType<V10.GPSPosition>().FirstOrDefault();
            if (gpsPosition == null)
            {
                return;
            }
            if (gpsPosition.Items == null)
            {
                return;
            }

            // Satellite counts come from the first Feature named by LandXmlNoOfSatsPropertyName,
            // read from the first GPSPosition of the setup only.
#if OTHER_DOMAIN_VERSION
            Alrinor.Sprout.Data.LandXml.Conversion.ProcessGNSSSatelliteInfo((IGNSSBaseline)gnssBaseLine,
                                                gpsPosition.Items.OfType<V10.Feature>().FirstOrDefault(f => f.name == LandXmlNoOfSatsPropertyName).ToDictionary());
#endif
        }

        /// <summary>
        /// Only the solution type and frequency that the file marks as specified are set. Values
        /// that are not specified leave the baseline as it was.
        /// </summary>
        private static void ProcessGPSQualityInfoLevel1(object gnssBaseLine, object gpsqcInfoLevel1)
        {
            if (gnssBaseLine == null) return;
            if (gpsqcInfoLevel1 == null) return;

            var v10GpsqcInfoLevel1 = (V10.GPSQCInfoLevel1)gpsqcInfoLevel1;
            if (v10GpsqcInfoLevel1.GPSSolnTypeSpecified)
                ((IGNSSBaseline)gnssBaseLine).PositionKind = ToPositionKind(v10GpsqcInfoLevel1.GPSSolnType);

#if OTHER_DOMAIN_VERSION
            if (v10GpsqcInfoLevel1.GPSSolnFreqSpecified)
                ((IGNSSBaseline)gnssBaseLine).Frequency = ToFrequency(v10GpsqcInfoLevel1.GPSSolnFreq);
#endif
        }

        private static FrequencyBand ToFrequency(V10.GPSSolutionFrequencyEnum gpsSolnFreq)
        {
            switch (gpsSolnFreq)
            {
                case V10.GPSSolutionFrequencyEnum.Unknown:
                    return FrequencyBand.Undefined;
                case V10.GPSSolutionFrequencyEnum.L1:
                    return FrequencyBand.L1;
                case V10.GPSSolutionFrequencyEnum.L2:
                    return FrequencyBand.L2;
                case V10.GPSSolutionFrequencyEnum.IonoFree:
                    // An ionosphere-free solution is stored as a composite band. Unknown and
                    // unlisted values map to Undefined.
                    return FrequencyBand.Composite;
                default:
                    return FrequencyBand.Undefined;
            }
        }

        private static PositionKind ToPositionKind(V10.GPSSolutionTypeEnum gpsSolnType)
        {
            switch (gpsSolnType)
            {
                case V10.GPSSolutionTypeEnum.Code:
                    return PositionKind.Code;
                case V10.GPSSolutionTypeEnum.Float:
                    return PositionKind.Float;
                case V10.GPSSolutionTypeEnum.Fixed:
                    return PositionKind.Fixed;
                // Any solution type other than code, float or fixed maps to Unknown.
                default:
                    return PositionKind.Unknown;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Returns null when the setup has no GPSPosition. Otherwise the point under the antenna is
        /// looked up or created, and it is always marked as a control point, even if it already had
        /// another role.
        /// </summary>
        private GNSSInstrumentSetup CreateGNSSInstrumentSetup(V10.GPSSetup landXmlGPSSetup)
        {
            var gpsPosition = landXmlGPSSetup.Items.OfType<V10.GPSPosition>().FirstOrDefault();
            if (gpsPosition == null)
            {
                return null;
            }

            var technicalPointToSetupOver = GetOrCreateTechnicalPoint(gpsPosition);
            technicalPointToSetupOver.PointRole = PointRole.ControlPoint;

            // The antenna height is always taken as vertical and the position as referring to the
            // coordinate system. The start time is read as GPS time and converted to local time.
            var result = new GNSSInstrumentSetup
                {
                    AntennaHeight = landXmlGPSSetup.antennaHeight.ToDistance(LinearUnit),
                    AntennaHeightKind = AntennaHeightKind.VerticalHeight,
                    TechnicalPoint = technicalPointToSetupOver,
#if OTHER_DOMAIN_VERSION
                    PositionReference = PositionReferenceKind.CoordinateSystem,
#endif
#if OTHER_DOMAIN_VERSION
                    StartOfOccupation = new GPSTime(landXmlGPSSetup.startTime).ToGPSTime().ToLocalDateTime()
#endif
                };

            if (landXmlGPSSetup.DurationSpecified)
            {
                // Duration is the stop time minus the start time in seconds, e.g. a start of 1000
                // and a stop of 4600 give one hour. It is set only when DurationSpecified is true,
                // so otherwise Duration stays at its default.
#if OTHER_DOMAIN_VERSION
                result.Duration = TimeSpan.FromSeconds(landXmlGPSSetup.stopTime - landXmlGPSSetup.startTime);
#endif
            }

            return result;
        }

        /// <summary>
        /// Builds the same values as CreateGNSSInstrumentSetup, but as an entity that also records
        /// the document's DataSource.
        /// </summary>
        private GNSSInstrumentSetupEntity CreateGNSSInstrumentSetupEntity(V10.GPSSetup landXmlGPSSetup)
        {
            var gpsPosition = landXmlGPSSetup.Items.OfType<V10.GPSPosition>().FirstOrDefault();
            if (gpsPosition == null)
            {
                return null;
            }

            var technicalPointToSetupOver = GetOrCreateTechnicalPoint(gpsPosition);
            technicalPointToSetupOver.PointRole = PointRole.ControlPoint;

            var result = new GNSSInstrumentSetupEntity
                {
                    AntennaHeight = landXmlGPSSetup.antennaHeight.ToDistance(LinearUnit),
                    AntennaHeightKind = AntennaHeightKind.VerticalHeight,
                    TechnicalPoint = technicalPointToSetupOver,
#if OTHER_DOMAIN_VERSION
                    PositionReference = PositionReferenceKind.CoordinateSystem,
#endif
#if OTHER_DOMAIN_VERSION
                    DateTime = new GPSTime(landXmlGPSSetup.startTime).ToGPSTime().ToLocalDateTime(),
#endif
                    DataSource = DataSource
                };

            if (landXmlGPSSetup.DurationSpecified)
            {
#if OTHER_DOMAIN_VERSION
                result.Duration = TimeSpan.FromSeconds(landXmlGPSSetup.stopTime - landXmlGPSSetup.startTime);
#endif
            }

            return result;
        }

        /// <summary>
        /// Only surveys that have items are read. Setups are registered for each survey before its
        /// vectors.
        /// </summary>
        private void CreateGPSSurvey()
        {
            var surveys = from survey in rawLandXml.Items.OfType<V10.Survey>()
                          where survey.Items != null
                          select survey;

            foreach (var survey in surveys)
            {
                foreach (var landXmlGPSSetup in survey.Items.OfType<V10.GPSSetup>())
                {
                    // Setups are keyed by id and added before any vector in the same survey is
                    // processed, so vectors can look up their setups. A second setup with an id
                    // already present makes Add throw, which stops the import.
                    landXmlGPSSetups.Add(landXmlGPSSetup.id, landXmlGPSSetup);
                }

                foreach (var landXmlGPSVector in survey.Items.OfType<V10.GPSVector>())
                {
                    ProcessGPSVector(landXmlGPSVector);
                }
            }
        }

        private IQuality CreateQuality(V10.GPSQCInfoLevel2 gpsqcInfoLevel2)
        {
            var result = new Quality();
            if (gpsqcInfoLevel2.seaLevelAccuracySpecified)
            {
                // The sea-level accuracy is converted with the document's LinearUnit and stored as
                // the quality offset.
#if OTHER_DOMAIN_VERSION
                result.Offset = gpsqcInfoLevel2.seaLevelAccuracy.ToDistance(LinearUnit);
#endif
            }

            // The file's XY and XZ covariances go to Q12 and Q13 in that order, so the second
            // matrix axis holds Y and the third holds Z. Each term is copied only when its
            // Specified flag is set, and any term left out keeps the default of Quality.
            if (gpsqcInfoLevel2.covarianceXXSpecified)
            {
                result.Q11 = gpsqcInfoLevel2.covarianceXX;
            }

            if (gpsqcInfoLevel2.covarianceXZSpecified)
            {
                result.Q13 = gpsqcInfoLevel2.covarianceXZ;
            }

            if (gpsqcInfoLevel2.covarianceXYSpecified)
            {
                result.Q12 = gpsqcInfoLevel2.covarianceXY;
            }

            if (gpsqcInfoLevel2.covarianceYYSpecified)
            {
                result.Q22 = gpsqcInfoLevel2.covarianceYY;
            }

            if (gpsqcInfoLevel2.covarianceYZSpecified)
            {
                result.Q23 = gpsqcInfoLevel2.covarianceYZ;
            }

            if (gpsqcInfoLevel2.covarianceZZSpecified)
            {
                result.Q33 = gpsqcInfoLevel2.covarianceZZ;
            }

            return result;
        }

        /// <summary>
        /// Returns null when the id is null, empty or not yet registered.
        /// </summary>
        private GNSSInstrumentSetup GetGNSSInstrumentSetup(string uniqueId)
        {
            GNSSInstrumentSetup result;
            if (string.IsNullOrEmpty(uniqueId))
            {
                return null;
            }

            if (GNSSInstrumentSetups.TryGetValue(uniqueId, out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the id is null, empty or not registered.
        /// </summary>
        private GNSSInstrumentSetupEntity GetGNSSInstrumentSetupEntity(string uniqueId)
        {
            GNSSInstrumentSetupEntity result;
            if (string.IsNullOrEmpty(uniqueId))
            {
                return null;
            }

            if (GNSSInstrumentSetupEntities.TryGetValue(uniqueId, out result))
            {
                return result;
            }

            return null;
        }

        #endregion
    }
}
