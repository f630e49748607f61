/*
 * Converts parsed LandXML survey data into Sprout domain objects: GNSS network settings,
 * per-constellation satellite counts, dilution-of-precision values, baseline flags, and
 * coordinate-system transformation sets with their ellipsoids. Each GNSS helper reads optional
 * fields through Has/Get accessors and copies only the fields that are present. For coordinate
 * systems, ImportCoordinateSystem calls GetTransformationSet, which goes to
 * CreateTransformationSet and GetEllipsoid only when a name is not yet cached. Transformation sets
 * and ellipsoids are shared through the TransformationSets and Ellipsoids dictionaries, keyed by
 * name, so repeated names reuse the first object built.
 */
namespace LandXmlImport {
    using System;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Data.LandXml.HeXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Gnss;

    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IGNSSNetwork CreateNetwork(object source) {
            // The factory delegate is kept in a static field and built on the first call, so later
            // calls reuse the same delegate instead of allocating a new one.
            if (gnssNetworkFactory == null)
                gnssNetworkFactory = new Func<IGNSSNetwork>(CreateGnssNetwork);

            // Lazy defers creating the network until a setter first reads network.Value, so a
            // source with no GPU id, address, mount point, port or network type never runs the
            // factory.
            var network = new Lazy<IGNSSNetwork>(gnssNetworkFactory);
            if (!IsNullOrEmptyString(GetGpuId(source)))
                SetGpuId(network.Value, GetGpuId(source));

            if (!IsNullOrEmptyString(GetIpAddress(source)))
                SetIpAddress(network.Value, GetIpAddress(source));

            if (!IsNullOrEmptyString(GetMountPoint(source)))
                SetMountPoint(network.Value, GetMountPoint(source));

            // The port is cast to int before it is stored, so the setter always receives an int
            // whatever type the accessor returns.
            if (HasPort(source))
                SetPort(network.Value, (int)GetPort(source));

            if (HasNetworkType(source))
                SetNetworkKind(network.Value, ToNetworkKind(GetNetworkType(source)));

            // If IsNetworkLazyCreated reports false for the lazy wrapper, the caller gets null
            // rather than an empty network object.
            if (!IsNetworkLazyCreated(network)) {
                return null;
            }

            return network.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static NetworkKind ToNetworkKind2(GNSSNetworkType networkType) {
            // VRS is the one case whose name changes (it becomes NetworkRtk); FKP, iMAX and MAC
            // map to the matching kinds, and any other value becomes Undefined.
            switch (networkType) {
                case GNSSNetworkType.VRS:
                    return NetworkKind.NetworkRtk;

                case GNSSNetworkType.FKP:
                    return NetworkKind.Fkp;

                case GNSSNetworkType.iMAX:
                    return NetworkKind.Imax;

                case GNSSNetworkType.MAC:
                    return NetworkKind.Mac;

                default:
                    return NetworkKind.Undefined;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static RtkDataFormat ToRtkDataFormat(GNSSRTKFormat format) {
            // Each listed LandXML format has one matching RTK data format; any value not listed,
            // including new enum members, falls through to None.
            switch (format) {
                case GNSSRTKFormat.Alrinor4G:
                    return RtkDataFormat.Alrinor4G;

                case GNSSRTKFormat.Alrinor:
                    return RtkDataFormat.Alrinor;

                case GNSSRTKFormat.RTCMv3:
                    return RtkDataFormat.Rtcmv3;

                case GNSSRTKFormat.CMRCMR:
                    return RtkDataFormat.CmrCmr;

                case GNSSRTKFormat.RTCMv212:
                    return RtkDataFormat.Rtcm212;

                case GNSSRTKFormat.RTCMv292:
                    return RtkDataFormat.Rtcm292;

                case GNSSRTKFormat.RTCMv21819:
                    return RtkDataFormat.Rtcm21819;

                case GNSSRTKFormat.RTCMv22021:
                    return RtkDataFormat.Rtcm22021;

                case GNSSRTKFormat.SBAS:
                    return RtkDataFormat.Sbas;

                default:
                    return RtkDataFormat.None;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FillSatelliteInfo(object target, object source) {
            // GLONASS and Galileo each get a lazy object, built through two separately cached
            // delegates, so each constellation's info is created only when one of its counts is
            // present.
            if (gnssSvInfoFactory == null)
                gnssSvInfoFactory = new Func<GNSSSvInfo>(CreateSvInfo);

            var galileo = new Lazy<GNSSSvInfo>(gnssSvInfoFactory);
            if (gnssSvInfoProvider == null)
                gnssSvInfoProvider = new Func<GNSSSvInfo>(CreateSvInfoEntry);

            var glonass = new Lazy<GNSSSvInfo>(gnssSvInfoProvider);

            // GPS info is always created and attached, and its tracked and used counts are read
            // without a presence check.
            var gps = new GNSSSvInfo();
            SetSvAvailableCount(gps, (int)GetGpsSatTracked(source));
            SetSvUsedCount(gps, (int)GetGpsSatUsed(source));
            SetGpsSvInfo(target, gps);

            if (HasGlonassSatTracked(source))
                SetSvAvailableCount(glonass.Value, (int)GetGlonassSatTracked(source));

            if (HasGlonassSatUsed(source))
                SetSvUsedCount(glonass.Value, (int)GetGlonassSatUsed(source));

            if (HasGalileoSatTracked(source))
                SetSvAvailableCount(galileo.Value, (int)GetGalileoSatTracked(source));

            if (HasGalileoSatUsed(source))
                SetSvUsedCount(galileo.Value, (int)GetGalileoSatUsed(source));

            // Only constellations whose lazy value was touched above are attached. For example, a
            // source with only a GLONASS tracked count gets GLONASS info with that available count
            // and a default used count, and no Galileo info.
            if (IsSvInfoCreated(glonass))
                SetGlonassSvInfo(target, glonass.Value);

            if (IsSvInfoCreated(galileo))
                SetGalileoSvInfo(target, galileo.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IGNSSDOP CreateDop(object source) {
            // A DOP object is always returned, even when the source has none of the five values;
            // any missing value keeps its default.
            var dop = new GNSSDOP();
            if (HasGdop(source))
                SetGdop(dop, GetGdop(source));

            if (HasHdop(source))
                SetHdop(dop, GetHdop(source));

            if (HasPdop(source))
                SetPdop(dop, GetPdop(source));

            if (HasTdop(source))
                SetTdop(dop, GetTdop(source));

            if (HasVdop(source))
                SetVdop(dop, GetVdop(source));

            return dop;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static GNSSBaselineFlags GetBaselineFlags(object source) {
            GNSSBaselineFlags flags = default(GNSSBaselineFlags);

            // NetworkSolution is set only when the field is present and true.
            if (HasNetworkSolution(source) && GetNetworkSolution(source))
                flags |= GNSSBaselineFlags.NetworkSolution;

            // InsideRtkNetwork is set only when the field is present and its value, cast to int,
            // equals zero. With no fields present the result is an empty flag set.
            if (HasInsideRtkNetwork(source) && (int)GetInsideRtkNetwork(source) == 0)
                flags |= GNSSBaselineFlags.InsideRtkNetwork;

            return flags;
        }

        /// <summary>
        /// Updates the transformation set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportCoordinateSystem() {
            // TransformationSet stays unchanged when there is no survey source or the survey has
            // no coordinate system.
            if (surveySource == null)
                return;

            // The explicit cast throws InvalidCastException if the accessor returns an object of
            // another type. A null result passes through the cast and is handled just below.
            var coordinateSystem = (HexagonLandXMLCoordinateSystem)GetCoordinateSystem(surveySource);
            if (coordinateSystem == null)
                return;

            TransformationSet = GetTransformationSet(coordinateSystem);
        }

        /// <summary>
        /// Gets the transformation set for the given data, creating it if needed.
        /// </summary>
        /// <param name="coordinateSystem">The data.</param>
        /// <returns>The transformation set.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TransformationSet GetTransformationSet(HexagonLandXMLCoordinateSystem coordinateSystem) {
            TransformationSet transformationSet;
            // A missing or empty name returns null and adds nothing to the cache, because a name
            // is needed as the dictionary key.
            if (IsNullOrEmptyString(GetCoordinateSystemName(coordinateSystem)))
                return null;

            // A cache hit returns the existing set, so coordinate systems that share a name share
            // one object, and a later system's differing parameters are ignored.
            if (TransformationSets.TryGetValue((string)GetCoordinateSystemName(coordinateSystem), out transformationSet))
                return transformationSet;

            transformationSet = CreateTransformationSet(coordinateSystem);
            // The set is added only after it is fully built, under the same name used for the
            // lookup.
            Alrinor.Sprout.Model.Extensions.ModelExtension.AddChecked(TransformationSets, (string)GetCoordinateSystemName(coordinateSystem), transformationSet);
            return transformationSet;
        }

        /// <summary>
        /// Creates a new transformation set from the given data.
        /// </summary>
        /// <param name="coordinateSystem">The data.</param>
        /// <returns>The transformation set.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TransformationSet CreateTransformationSet(HexagonLandXMLCoordinateSystem coordinateSystem) {
            var transformationSet = new TransformationSet();
            SetTransformationSetName(transformationSet, GetCoordinateSystemName(coordinateSystem));

            // Each optional part is converted and attached only when present, and a missing part
            // is left unset. The residual distribution kind, however, is always converted and set,
            // even when the source has no value for it.
            if (HasCoordinateSystemType(coordinateSystem))
                SetTransformationSetKind(transformationSet, ToTransformationSetKind(GetCoordinateSystemType(coordinateSystem)));

            // The ellipsoid goes through the cached GetEllipsoid lookup, so transformation sets
            // that name the same ellipsoid share one instance.
            if (GetEllipsoid(coordinateSystem) != null)
                SetTransformationSetEllipsoid(transformationSet, GetEllipsoid((HexagonLandXMLCoordinateSystemEllipsoid)GetEllipsoid(coordinateSystem)));

            if (GetLandXmlProjection(coordinateSystem) != null)
                SetTransformationSetProjection(transformationSet, ResolveProjection((HexagonLandXMLCoordinateSystemProjection)GetLandXmlProjection(coordinateSystem)));

            if (GetLandXmlProjectedTransformation(coordinateSystem) != null)
                SetTransformationSetProjectedTransformation(transformationSet, ConvertProjectedTransformation((HexagonLandXMLCoordinateSystemProjectedTransformation)GetLandXmlProjectedTransformation(coordinateSystem)));

            if (GetLandXmlDatumTransformation(coordinateSystem) != null)
                SetTransformationSetDatumTransformation(transformationSet, ConvertDatumTransformation((HexagonLandXMLCoordinateSystemDatumTransformation)GetLandXmlDatumTransformation(coordinateSystem)));

            if (GetLandXmlGeoidModel(coordinateSystem) != null)
                SetTransformationSetGeoidModel(transformationSet, ConvertGeoidModel((HexagonLandXMLCoordinateSystemGeoidModel)GetLandXmlGeoidModel(coordinateSystem)));

            if (GetLandXmlCsCsModel(coordinateSystem) != null)
                SetTransformationSetCscsModel(transformationSet, ConvertCsCsModel((HexagonLandXMLCoordinateSystemCsCsModel)GetLandXmlCsCsModel(coordinateSystem)));

            SetTransformationSetResidualDistributionKind(transformationSet, ConvertResidualDistributionKind(GetLandXmlResidualDistributionKind(coordinateSystem)));
            return transformationSet;
        }

        /// <summary>
        /// Gets an ellipsoid.
        /// </summary>
        /// <param name="ellipsoidData">The data that describes the ellipsoid.</param>
        /// <returns>The ellipsoid.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Ellipsoid GetEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid ellipsoidData) {
            Ellipsoid ellipsoid;
            // This follows the same name-keyed caching as GetTransformationSet: an empty name
            // returns null, a known name returns the cached ellipsoid, and only a new name is
            // built and stored.
            if (IsNullOrEmptyString(GetLandXmlEllipsoidName(ellipsoidData)))
                return null;

            if (Ellipsoids.TryGetValue((string)GetLandXmlEllipsoidName(ellipsoidData), out ellipsoid))
                return ellipsoid;

            ellipsoid = BuildEllipsoid(ellipsoidData);
            Alrinor.Sprout.Model.Extensions.ModelExtension.AddChecked(Ellipsoids, (string)GetLandXmlEllipsoidName(ellipsoidData), ellipsoid);
            return ellipsoid;
        }

        /// <summary>
        /// Creates an ellipsoid.
        /// </summary>
        /// <param name="ellipsoidData">The data that describes the ellipsoid.</param>
        /// <returns>The ellipsoid.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Ellipsoid BuildEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid ellipsoidData) {
            Ellipsoid ellipsoid;
            // A null argument throws instead of building an unnamed ellipsoid.
            if (ellipsoidData == null)
                throw new ArgumentNullException("b");

            SetEllipsoidName(ellipsoid = new Ellipsoid(), GetLandXmlEllipsoidName(ellipsoidData));
            // The source stores the reciprocal of the flattening, so the code inverts it. For
            // example, a reciprocal of 300 gives a flattening of about 0.003333. A reciprocal of
            // zero gives positive infinity under double division.
            SetEllipsoidFlattening(ellipsoid, 1 / Convert.ToDouble(GetLandXmlEllipsoidReciprocFlattening(ellipsoidData)));

            // The semi-major axis is converted through ConvertToDistance with the importer's
            // LinearUnit, so it depends on the unit set up for this import.
            SetEllipsoidSemiMajorAxis(ellipsoid, ConvertToDistance(GetLandXmlEllipsoidSemiMajorAxis(ellipsoidData), LinearUnit));
            return ellipsoid;
        }
    }
}
