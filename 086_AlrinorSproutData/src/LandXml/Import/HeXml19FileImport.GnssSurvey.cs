using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using System;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// An Import strategy from a Hexagon LandXml.
    /// </summary>
    internal sealed partial class HeXml19FileImport:LandXml12FileImport
    {


        /// <summary>
        /// Maps the file's correction format one to one onto the domain enum. A file value with no
        /// case here falls to Unknown instead of throwing, so a new schema value needs its own case
        /// to survive import.
        /// </summary>
        private static Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat ToCorrectionMessageFormat(Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat dataFormat) {
            switch (dataFormat) {
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat.Alrinor4G:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.ALRINOR4G;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat.Alrinor:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.ALRINOR;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat.RTCMv3:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.RTCM_V3;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat.CMRCMR:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.CMR_CMR;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat.RTCMv212:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.RTCM_V2_1_2;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat.RTCMv292:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.RTCM_V2_9_2;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat.RTCMv21819:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.RTCM_V2_18_19;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat.RTCMv22021:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.RTCM_V2_20_21;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSRTKFormat.SBAS:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.SBAS;
                    }
                default:{
                        return Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.Unknown;
                    }
            }
        }

        /// <summary>
        /// Takes object so it can be handed an untyped item. Any other type, or null, fails the
        /// pattern match and yields null.
        /// </summary>
        private static Alrinor.Sprout.Dom.Gnss.IGNSSDOP ToGNSSDOP(object hexagonGpsQuality) { 
            
            if (!(hexagonGpsQuality is HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality domXml))
            {
                return null;
            }
            // An unspecified DOP becomes NaN rather than 0, so a missing figure can be told apart
            // from a real value. For example, HDOP 1.2 with no PDOP gives PDOP NaN and HDOP 1.2.
            var pDopValue = domXml.PDOPSpecified
             ? domXml.PDOP
             : double.NaN;
            var gDopValue = domXml.GDOPSpecified
              ? domXml.GDOP
              : double.NaN;
            var hDopValue = domXml.HDOPSpecified
              ? domXml.HDOP
              : double.NaN;
            var tDopValue = domXml.TDOPSpecified
              ? domXml.TDOP
              : double.NaN;
            var vDopValue = domXml.VDOPSpecified
              ? domXml.VDOP
              : double.NaN;

            return new Alrinor.Sprout.Dom.Gnss.GNSSDOP()
            {
                PDOP = pDopValue,
                GDOP = gDopValue,
                HDOP = hDopValue,
                TDOP = tDopValue,
                VDOP = vDopValue
            };

        }

        private static Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection ToGNSSNetworkConnection(object hexagonRtkInfo) {
            if (!(hexagonRtkInfo is HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo hexagonRtkInfoXml)
                || hexagonRtkInfoXml is null) {
                return null;
            }

            // Creation is deferred through the Lazy so that reading Value in any branch below
            // marks the connection as present.
            var connection = new Lazy<Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection>(() => new GNSSNetworkConnection());
            if (!string.IsNullOrEmpty(hexagonRtkInfoXml.rtkOther)) {
#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.Protocol
                connection.Value.Protocol= hexagonRtkInfoXml.rtkOther;
#endif
            }

            if (!string.IsNullOrEmpty(hexagonRtkInfoXml.mountpoint)) {
                connection.Value.MountPoint = hexagonRtkInfoXml.mountpoint;
            }
            if (!string.IsNullOrEmpty(hexagonRtkInfoXml.GPUID)) {
                connection.Value.GPUID = hexagonRtkInfoXml.GPUID;
            }
            if (hexagonRtkInfoXml.portSpecified) {
#if OTHER_DOMAIN_VERSION // CS0266 Cannot implicitly convert type 'long' to 'int'. An explicit conversion
                connection.Value.Port = hexagonRtkInfoXml.port;
#endif
            }
            if (hexagonRtkInfoXml.networkTypeSpecified) {
#if OTHER_DOMAIN_VERSION // IGNSSNetworkConnection.CorrectionKind
                connection.Value.CorrectionKind = ToGNSSNetworkCorrectionKind(hexagonRtkInfoXml.networkType);
#endif
            }
            // The Lazy is only created when at least one field was present, so a connection block
            // with every field empty or unspecified gives null rather than an empty connection
            // object.
            return connection.IsValueCreated
                ? connection.Value
                : null;
        }
        /// <summary>
        /// Maps one to one onto the domain enum. An unmatched network type becomes Unknown instead
        /// of throwing.
        /// </summary>
        private static Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind ToGNSSNetworkCorrectionKind(Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSNetworkType networkType) {
            switch (networkType) {
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSNetworkType.VRS:{
                        return Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind.Vrs;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSNetworkType.FKP:{
                        return Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind.FKP;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSNetworkType.iMAX:{
                        return Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind.iMAX;
                    }
                case Alrinor.Sprout.Data.LandXml.HeXml.V19.GNSSNetworkType.MAC:{
                        return Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind.MAC;
                    }
                default:{
                        return Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind.Unknown;
                    }
            }
        }

        /// <summary>
        /// Always returns a rover info object when the type matches, even if every field is
        /// unspecified. Only the nested network connection may be null.
        /// </summary>
        private static Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo ToGNSSRtkRoverInfo(object hexagonRtkInfo) { 

            if (!(hexagonRtkInfo is HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo domXml)) { return null; }

            return new GNSSRtkRoverInfo()
            {
                MessageFormat = domXml.dataFormatSpecified
                   ? ToCorrectionMessageFormat(domXml.dataFormat)
                   : Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat.Unknown,
                PositionCount = domXml.numRTKPositionUsedSpecified
                    ? domXml.numRTKPositionUsed
                    : 0,
                ReferenceStationCount = domXml.numRefStationUsedSpecified
                    ? domXml.numRefStationUsed
                    : 0,
                NetworkConnection = ToGNSSNetworkConnection(domXml)
            };
        }

        private Alrinor.Sprout.Dom.Gnss.GNSSAttitudeInfo CreateGNSSAttitudeInfo(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo tiltInfo) {
            if (tiltInfo is null)
                return null;
            // The Lazy uses the default constructor, so GNSSAttitudeInfo must keep a public
            // parameterless constructor.
            var attitudeInfo = new Lazy<Alrinor.Sprout.Dom.Gnss.GNSSAttitudeInfo>();
            if (!double.IsNaN(tiltInfo.AntennaSeparation))
            {
#if OTHER_DOMAIN_VERSION // GNSSAttitudeInfo.BaseLineLength
                attitudeInfo.Value.BaseLineLength = tiltInfo.AntennaSeparation.ToDistance(LinearUnit);
#endif
                // The heading offset is read only inside the separation branch. A file with a
                // heading offset but a NaN antenna separation loses the offset.
                if (tiltInfo.headingOffsetSpecified)
                {
#if OTHER_DOMAIN_VERSION // GNSSAttitudeInfo.HeadingOffset
                    attitudeInfo.Value.HeadingOffset = tiltInfo.HeadingOffset.ToRawRadian(AngularUnit);
#endif
                }
            }

            var attitude = tiltInfo.AttitudeQuaternion;
            if (attitude != null)
            {
                // The file's w, x, y, z order is passed straight to Quaternion4D, so its
                // constructor must take the scalar part first.
                attitudeInfo.Value.Attitude = new Alrinor.Sprout.Math.Quaternion4D(attitude.w, attitude.x, attitude.y, attitude.z);
#if OTHER_DOMAIN_VERSION // QuaternionType.Quality
                if (attitude.Quality != null)
                {
                    attitudeInfo.Value.AttitudeQuality = CreateQuality(attitude.Quality, q => q.ToRawAngle(AngularUnit));
                }
#endif
            }
            // Item is a choice element, so it is a lever arm only when the cast succeeds. Other
            // item types leave the lever arm fields unset.
            var leverArm = tiltInfo.Item as Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm;
            if (leverArm != null)
            {
                // Each offset is converted from the file's linear unit into raw values.
                attitudeInfo.Value.LeverArmNorthing = leverArm.deltaNorth.ToDistance(LinearUnit);
                attitudeInfo.Value.LeverArmEasting = leverArm.deltaEast.ToDistance(LinearUnit);
                attitudeInfo.Value.LeverArmUp = leverArm.deltaUp.ToDistance(LinearUnit);
            }
            var gpsPositionTiltInfoAngularVelocity = tiltInfo.AngularVelocity;
            if (gpsPositionTiltInfoAngularVelocity != null)
            {
                if (gpsPositionTiltInfoAngularVelocity.velocityXSpecified)
                {
                    // All three components share the one unit attribute of the AngularVelocity
                    // element, so that unit is converted again for each axis.
                    attitudeInfo.Value.AngularVelocityNorthing = ToAngularVelocityUnit(gpsPositionTiltInfoAngularVelocity.velocityX, gpsPositionTiltInfoAngularVelocity.angularVelocityUnit);
                }
                if (gpsPositionTiltInfoAngularVelocity.velocityYSpecified)
                {
                    attitudeInfo.Value.AngularVelocityEasting = ToAngularVelocityUnit(gpsPositionTiltInfoAngularVelocity.velocityY, gpsPositionTiltInfoAngularVelocity.angularVelocityUnit);
                }
                if (gpsPositionTiltInfoAngularVelocity.velocityZSpecified)
                {
                    attitudeInfo.Value.AngularVelocityUp = ToAngularVelocityUnit(gpsPositionTiltInfoAngularVelocity.velocityZ, gpsPositionTiltInfoAngularVelocity.angularVelocityUnit);
                }
                if (gpsPositionTiltInfoAngularVelocity.VelocityQuality != null)
                {
                    attitudeInfo.Value.AngularVelocityQuality = CreateQuality(gpsPositionTiltInfoAngularVelocity.VelocityQuality, q => q.ToRawAngle(AngularUnit));
                }
            }
            // Every branch above writes through Value, which creates the object. If no branch ran,
            // IsValueCreated stays false and the caller gets null instead of an empty attitude
            // record.
            if (!attitudeInfo.IsValueCreated)
                return null;
            return attitudeInfo.Value;
        }

        private Alrinor.Sprout.Dom.Gnss.GNSSVelocity CreateGNSSVelocity(Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity gpsPositionVelocity)
        {
            if (gpsPositionVelocity is null) {return null; }
            // With no component specified, null is returned, even if a VelocityQuality block is
            // present, so that quality is dropped.
            if (!gpsPositionVelocity.velocityXSpecified
                && !gpsPositionVelocity.velocityYSpecified
                && !gpsPositionVelocity.velocityZSpecified)
            {
                return null;
            }
            var velocity= new Alrinor.Sprout.Dom.Gnss.GNSSVelocity();
            // Unspecified components keep the GNSSVelocity default. Only specified components are
            // converted with the element's unitStructured value.
            if (gpsPositionVelocity.velocityXSpecified)
            {
                velocity.VelocityNorthing = ToLinearVelocityUnit(gpsPositionVelocity.velocityX, gpsPositionVelocity.linearVelocityUnit);
            }
            if (gpsPositionVelocity.velocityYSpecified)
            {
                velocity.VelocityEasting = ToLinearVelocityUnit(gpsPositionVelocity.velocityY, gpsPositionVelocity.linearVelocityUnit);
            }
            if (gpsPositionVelocity.velocityZSpecified)
            {
                velocity.VelocityUp = ToLinearVelocityUnit(gpsPositionVelocity.velocityZ, gpsPositionVelocity.linearVelocityUnit);
            }
            if (gpsPositionVelocity.VelocityQuality != null)
            {
                // The quality figures are converted with the file's linear unit, not with the
                // velocity's own unit.
#if OTHER_DOMAIN_VERSION // GNSSVelocity.VelocityQuality
                velocity.VelocityQuality = CreateQuality(gpsPositionVelocity.VelocityQuality, q => q.ToDistance(LinearUnit));
#endif
            }
            return velocity;
        }
    
        /// <summary>
        /// Walks every survey and every GPS setup in file order. Surveys without GPS setups are
        /// skipped, and a file with no Survey array imports nothing here.
        /// </summary>
        private void ProcessGNSSSurvey()
        {
            // rawHexagonLandXml may not be loaded yet, and the null-conditional keeps that case
            // from throwing.
            HexagonLandXMLSurvey[] surveys = rawHexagonLandXml?.Survey;
            if (surveys == null)
            {
                return;
            }
            for (int i = 0; i < surveys.Length; i++)
            {
                HexagonLandXMLSurveyGPSSetup[] gpsSetups = surveys[i].GPSSetup;
                if (gpsSetups == null)
                {
                    continue;
                }
                for (int j = 0; j < gpsSetups.Length; j++)
                {
                    HexagonLandXMLSurveyGPSSetup hexagonGpsSetup = gpsSetups[j];
                    ProcessHexagonGPSSetup(hexagonGpsSetup);
                }
            }
        }
    }
}
