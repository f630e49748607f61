/*
 * Turns Hexagon LandXML survey data into domain coordinate-system and GNSS objects.
 * ResolveTransformations reads the survey's coordinate system and hands it to
 * GetTransformationSet, which reuses a set cached under the coordinate system name or builds one,
 * filling each optional part only when the source has it. Ellipsoids are cached by name the same
 * way, so parts with the same name share one object. The static helpers copy RTK network settings,
 * DOP values, satellite counts and baseline flags, and use Lazy wrappers so optional objects exist
 * only once a field is actually set.
 */
using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Gnss;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;
using GNSSBaselineFlags = Alrinor.Sprout.Dom.Gnss.GNSSBaselineFlags;
using NetworkKind = Alrinor.Sprout.Dom.Gnss.NetworkKind;
using RtkDataFormat = Alrinor.Sprout.Dom.Gnss.RtkDataFormat;
using TransformationSet = Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet;
namespace LandXmlImport
{
	internal sealed partial class GenericLandXmlDataExchange : ImportBase.AccessorBase
	{
		void ResolveTransformations()
		{
			// Without survey data there is nothing to resolve, and TransformationSet keeps its
			// current value.
			if (SurveyData == null) return;

			// A null result passes through the cast, and TransformationSet is then left unchanged;
			// a coordinate system of another runtime type makes the cast throw.
			var ctx = (HexagonLandXMLCoordinateSystem)GetLandXmlCoordinateSystem(SurveyData);
			if (ctx != null) TransformationSet = GetTransformationSet(ctx);
		}
		private TransformationSet GetTransformationSet(HexagonLandXMLCoordinateSystem context)
		{
			// A set with no name cannot be cached or looked up, so null is returned instead of
			// building an unnamed one.
			if (IsNullOrEmptyString(GetCoordinateSystemName(context))) return null;

			TransformationSet ret;
			// The name is the only cache key, so two coordinate systems with the same name get the
			// first one's set, even if their other parts differ.
			if (TransformationSets.TryGetValue((string)GetCoordinateSystemName(context), out ret))
			{
				return ret;
			}
			
			// The set is built before it is stored, so a failure during construction leaves
			// nothing in the cache.
			ret = CreateTransformationSet(context);
			TransformationSets.AddChecked((string)GetCoordinateSystemName(context), ret);
			return ret;
		}
		private TransformationSet CreateTransformationSet(HexagonLandXMLCoordinateSystem context)
		{
			var ret = new TransformationSet();
			SetTransformationSetName(ret, GetCoordinateSystemName(context));

			// Each part is copied only when the source has it, so absent parts keep whatever
			// default a new TransformationSet carries.
			if (HasCoordinateSystemType(context)) SetTransformationSetKind(ret, ConvertTransformationSetKind(GetCoordinateSystemType(context)));
			if (GetCoordinateSystemEllipsoid(context) != null) SetTransformationSetEllipsoid(ret, GetEllipsoid((HexagonLandXMLCoordinateSystemEllipsoid)GetCoordinateSystemEllipsoid(context)));
			if (GetCoordinateSystemProjection(context) != null) SetTransformationSetProjection(ret, GetProjection((HexagonLandXMLCoordinateSystemProjection)GetCoordinateSystemProjection(context)));
			if (GetCoordinateSystemProjectedTransformation(context) != null) SetTransformationSetProjectedTransformation(ret, GetProjectedTransformation((HexagonLandXMLCoordinateSystemProjectedTransformation)GetCoordinateSystemProjectedTransformation(context)));
			if (GetDatumTransformation(context) != null) SetDatumTransformation(ret, GetDatumTransformation((HexagonLandXMLCoordinateSystemDatumTransformation)GetDatumTransformation(context)));
			if (GetGeoidModel(context) != null) SetGeoidModel(ret, GetGeoidModel((HexagonLandXMLCoordinateSystemGeoidModel)GetGeoidModel(context)));
			if (GetCsCsModel(context) != null) SetCsCsModel(ret, GetCscsModel((HexagonLandXMLCoordinateSystemCsCsModel)GetCsCsModel(context)));
			// The residual distribution kind has no presence check and is always converted and
			// set.
			SetResidualDistributionKind(ret, ConvertResidualDistributionKind(GetResidualDistributionKind(context)));

			return ret;
		}
		private Ellipsoid GetEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid context)
		{
			// As with transformation sets, an unnamed ellipsoid is neither built nor cached, and
			// the caller stores null.
			if (IsNullOrEmptyString(GetEllipsoidName(context))) return null;

			Ellipsoid result;
			if (Ellipsoids.TryGetValue((string)GetEllipsoidName(context), out result))
			{
				return result;
			}

			result = CreateEllipsoid(context);
			Ellipsoids.AddChecked((string)GetEllipsoidName(context), result);
			return result;
		}
		private Ellipsoid CreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid context)
		{
			if(context == null) throw new ArgumentNullException("context");

			var ret = new Ellipsoid();
			SetEllipsoidName(ret, GetEllipsoidName(context));
			// The source gives the reciprocal flattening, so it is inverted: 300 becomes 1/300 ≈
			// 0.003333. Because the division is in double, a reciprocal of 0 gives positive
			// infinity rather than an exception.
			SetEllipsoidFlattening(ret, 1d / (double)GetEllipsoidReciprocFlattening(context));
			// The semi-major axis is converted using the importer's LinearUnit, so that unit must
			// already be set before this runs.
			SetEllipsoidSemiMajorAxis(ret, ConvertToDistance(GetEllipsoidSemiMajorAxis(context), LinearUnit));
			return ret;
		}

		static IGNSSNetwork CreateNetwork(object self)
		{
			// The network object is created on the first access to ret.Value inside a setter. If
			// no field is present, no setter runs and the Lazy stays empty until the check below.
			var ret = new Lazy<IGNSSNetwork>(CreateGnssNetwork);

			if (!IsNullOrEmptyString(GetRtkGpuId(self))) SetNetworkGpuId(ret.Value, GetRtkGpuId(self));
			if (!IsNullOrEmptyString(GetRtkIpAddress(self))) SetNetworkIpAddress(ret.Value, GetRtkIpAddress(self));
			if (!IsNullOrEmptyString(GetRtkMountPoint(self))) SetNetworkMountPoint(ret.Value, GetRtkMountPoint(self));
			if (HasRtkPort(self)) SetNetworkPort(ret.Value, (int)GetRtkPort(self));
			if (HasRtkNetworkType(self)) SetNetworkKind(ret.Value, ConvertNetworkKind(GetRtkNetworkType(self)));

			// When no RTK field was present this returns null, so callers get no network rather
			// than an empty one.
			if (!IsNetworkCreated(ret)) return null;
			return ret.Value;
		}
		static IGNSSDOP ReadDop(object self)
		{
			// A DOP object is always returned, even when none of the five values is present.
			var ret = new GNSSDOP();

			if (HasGdop(self)) SetDopGdop(ret, GetGdop(self));
			if (HasHdop(self)) SetDopHdop(ret, GetHdop(self));
			if (HasPdop(self)) SetDopPdop(ret, GetPdop(self));
			if (HasTdop(self)) SetDopTdop(ret, GetTdop(self));
			if (HasVdop(self)) SetDopVdop(ret, GetVdop(self));

			return ret;
		}

		static NetworkKind ConvertNetworkKind2(GNSSNetworkType context)
		{
			NetworkKind ret;
			switch (context)
			{
				case GNSSNetworkType.VRS: ret = NetworkKind.Vrs; break;
				case GNSSNetworkType.FKP: ret = NetworkKind.Fkp; break;
				case GNSSNetworkType.iMAX: ret = NetworkKind.IMax; break;
				case GNSSNetworkType.MAC: ret = NetworkKind.Mac; break;
				// Any network type not listed, including new enum members, maps to None rather
				// than throwing.
				default: ret = NetworkKind.None; break;
			}

			return ret;
		}
		static RtkDataFormat ConvertRtkFormat(GNSSRTKFormat context)
		{
			RtkDataFormat ret;
			switch (context)
			{
				case GNSSRTKFormat.Alrinor4G : ret = RtkDataFormat.Alrinor4G; break;
				case GNSSRTKFormat.Alrinor: ret = RtkDataFormat.Alrinor; break;
				case GNSSRTKFormat.RTCMv3 : ret = RtkDataFormat.RTCMv3; break;
				case GNSSRTKFormat.CMRCMR : ret = RtkDataFormat.CMRCMR; break;
				case GNSSRTKFormat.RTCMv212: ret = RtkDataFormat.RTCMv212; break;
				case GNSSRTKFormat.RTCMv292 : ret = RtkDataFormat.RTCMv292; break;
				case GNSSRTKFormat.RTCMv21819 : ret = RtkDataFormat.RTCMv21819; break;
				case GNSSRTKFormat.RTCMv22021 : ret = RtkDataFormat.RTCMv22021; break;
				case GNSSRTKFormat.SBAS : ret = RtkDataFormat.SBAS; break;
				// Formats without a case here fall back to None.
				default: ret = RtkDataFormat.None; break;
			}

			return ret;
		}
		static void ReadSvInfo(object self, object context)
		{
			var galileo = new Lazy<GNSSSvInfo>(CreateSvInfo);
			// GLONASS uses CreateDefaultSvInfo while Galileo uses CreateSvInfo, so the two start
			// from different factories.
			var glonass = new Lazy<GNSSSvInfo>(CreateDefaultSvInfo);

			// GPS counts are always copied, even when they are zero, while GLONASS and Galileo
			// below are attached only when at least one of their counts is above zero.
			var gps = new GNSSSvInfo();
			SetSvAvailableCount(gps, (int)GetGpsSatTracked(context));
			SetSvUsedCount(gps, (int)GetGpsSatUsed(context));
			SetBaselineGpsSvInfo(self, gps);

			if(GetGlonassSatTracked(context) > 0) SetSvAvailableCount(glonass.Value, (int)GetGlonassSatTracked(context));
			if(GetGlonassSatUsed(context) > 0) SetSvUsedCount(glonass.Value, (int)GetGlonassSatUsed(context));
			if(GetGalileoSatTracked(context) > 0) SetSvAvailableCount(galileo.Value, (int)GetGalileoSatTracked(context));
			if(GetGalileoSatUsed(context) > 0) SetSvUsedCount(galileo.Value, (int)GetGalileoSatUsed(context));
			
			if(IsSvInfoCreated(glonass)) SetBaselineGlonassSvInfo(self, glonass.Value);
			if(IsSvInfoCreated(galileo)) SetBaselineGalileoSvInfo(self, galileo.Value);
		}
		static GNSSBaselineFlags ReadBaselineFlags(object context)
		{
			GNSSBaselineFlags ret = 0;
			
			if (HasNetworkSolution(context) && GetNetworkSolution(context)) ret |= GNSSBaselineFlags.NetworkSolution;
			// The InsideRtkNetwork flag is set when the source value equals 0; any other value
			// leaves it clear.
			if (HasInsideRtkNetwork(context) && (int)GetInsideRtkNetwork(context) == 0) ret |= GNSSBaselineFlags.InsideRtkNetwork;

			return ret;
		}
	}
}
