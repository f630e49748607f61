/*
 * Translates enumeration values from the HeXml V12 LandXML schema types into the matching Sprout
 * DOM enums, and assembles a coordinate reference system from a coordinate moniker. Each Map
 * method is a stateless switch that returns its result directly. Any value it does not list falls
 * to a None or Undefined default instead of throwing, so callers never see an exception for an
 * unexpected input. ResolvePointRole is the one place where two inputs combine: a base role from
 * the point class is refined by the subclass. The static members read neither of the instance
 * fields, so they can be called in any order and without an instance.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps.Applications;
using CustomizedProjectionKind =
    Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind;
using Dom = Alrinor.Sprout.Dom;
using GeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;
using HeXml = Alrinor.Sprout.Data.LandXml.HeXml;
using Tps = Alrinor.Sprout.Dom.Tps;

namespace LandXmlImport
{
    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
    {
        #region fields

        /// <summary>
        /// Held as a plain object, so whatever is stored here must be cast by the code that reads
        /// it.
        /// </summary>
        private readonly object surveySource;

        /// <summary>
        /// Groups measurements under the setup they belong to, with one list per ISetup key; a
        /// setup can appear only once as a key.
        /// </summary>
        private Dictionary<ISetup, List<IMeasurement>> measurementsBySetup;

        #endregion

        #region Methods

        /// <summary>
        /// Returns null for a null moniker rather than an empty system, so callers must check for
        /// null before using the result. Otherwise the coordinate system kind, the geodetic datum
        /// and the height kind are each set by the same two steps: read the original value from the
        /// moniker, then convert it to the DOM kind.
        /// </summary>
        public static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(
            object coordinateMoniker)
        {
            if (coordinateMoniker == null)
            {
                return null;
            }

            // A fresh instance per call, so no state is shared between returned systems.
            var result = new CoordinateReferenceSystem();
            SetCoordinateSystem(
                result,
                ToCoordinateSystemKind(
                    GetOriginalCoordSysKind(coordinateMoniker)));
            SetGeodeticDatum2(
                result,
                ToGeodeticDatumKind(
                    GetOriginalGeodeticDatumKind(coordinateMoniker)));
            SetHeightKind(
                result,
                ToHeightKind(GetOriginalHeightKind(coordinateMoniker)));
            return result;
        }

        /// <summary>
        /// CoordSysKind and CoordinateKindType (below) are two schema enums for the same idea and
        /// map to the same four DOM values. Cartesian becomes Cartesian2D, not a 3D kind.
        /// </summary>
        public static CoordinateSystemKind MapCoordSysKind(CoordSysKind kind)
        {
            switch (kind)
            {
                case CoordSysKind.Cartesian:
                    return CoordinateSystemKind.Cartesian2D;
                case CoordSysKind.Ellipsoidal:
                    return CoordinateSystemKind.GeodeticEllipsoidal;
                case CoordSysKind.Grid:
                    return CoordinateSystemKind.Grid;
                case CoordSysKind.Vertical:
                    return CoordinateSystemKind.Vertical;
                // Any member not listed here, including one added to the schema later, becomes
                // None.
                default:
                    return CoordinateSystemKind.None;
            }
        }

        /// <summary>
        /// Same mapping as MapCoordSysKind, but for the lower-case schema enum; keep the two
        /// switches in step when either changes.
        /// </summary>
        public static CoordinateSystemKind MapCoordinateKindType(
            CoordinateKindType kind)
        {
            switch (kind)
            {
                case CoordinateKindType.cartesian:
                    return CoordinateSystemKind.Cartesian2D;
                case CoordinateKindType.ellipsoidal:
                    return CoordinateSystemKind.GeodeticEllipsoidal;
                case CoordinateKindType.grid:
                    return CoordinateSystemKind.Grid;
                case CoordinateKindType.vertical:
                    return CoordinateSystemKind.Vertical;
                default:
                    return CoordinateSystemKind.None;
            }
        }

        /// <summary>
        /// The parameter is fully qualified because the alias GeodeticDatumKind names the DOM enum
        /// used as the return type. Only WGS84 and Local have DOM counterparts.
        /// </summary>
        public static GeodeticDatumKind MapGeodeticDatumKind(
            Alrinor.Sprout.Data.LandXml.HeXml.V12.
                GeodeticDatumKind geodeticDatumKind)
        {
            switch (geodeticDatumKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V12.
                    GeodeticDatumKind.WGS84:
                    return GeodeticDatumKind.WGS84;
                case Alrinor.Sprout.Data.LandXml.HeXml.V12.
                    GeodeticDatumKind.Local:
                    return GeodeticDatumKind.Local;
                default:
                    return GeodeticDatumKind.None;
            }
        }

        /// <summary>
        /// Mirrors MapGeodeticDatumKind for the GeodeticDatumKindType variant of the schema enum.
        /// </summary>
        public static GeodeticDatumKind MapGeodeticDatumKindType(
            GeodeticDatumKindType geodeticDatumKind)
        {
            switch (geodeticDatumKind)
            {
                case GeodeticDatumKindType.WGS84:
                    return GeodeticDatumKind.WGS84;
                case GeodeticDatumKindType.Local:
                    return GeodeticDatumKind.Local;
                default:
                    return GeodeticDatumKind.None;
            }
        }

        /// <summary>
        /// Geodetic and ellipsoidal are separate members here and stay separate, unlike the
        /// coordinate system maps, which have no geodetic case.
        /// </summary>
        public static CscsModelKind MapCscsModelKind(
            CscsModelKindType cscsModelKind)
        {
            switch (cscsModelKind)
            {
                case CscsModelKindType.cartesian:
                    return CscsModelKind.Cartesian;
                case CscsModelKindType.geodetic:
                    return CscsModelKind.Geodetic;
                case CscsModelKindType.grid:
                    return CscsModelKind.Grid;
                case CscsModelKindType.ellipsoidal:
                    return CscsModelKind.Ellipsoidal;
                default:
                    return CscsModelKind.None;
            }
        }

        /// <summary>
        /// There is no None result: both the explicit undefined value and any unlisted value give
        /// HeightKind.Undefined, so the two cannot be told apart afterwards.
        /// </summary>
        public static HeightKind MapHeightKind(HeightKindType heightKind)
        {
            switch (heightKind)
            {
                case HeightKindType.undefined:
                    return HeightKind.Undefined;
                case HeightKindType.ellipsoidal:
                    return HeightKind.Ellipsoidal;
                case HeightKindType.orthometric:
                    return HeightKind.Orthometric;
                default:
                    return HeightKind.Undefined;
            }
        }

        /// <summary>
        /// The names do not line up one to one, for example adjusted becomes ComputedPoint,
        /// reference becomes FixPoint, measured becomes DynamicPoint and navigated becomes
        /// AssumedPoint. Both indefinite and any unlisted value give None.
        /// </summary>
        public static PointRole MapPointClassType(PointClassType pointClassType)
        {
            switch (pointClassType)
            {
                case PointClassType.control:
                    return PointRole.ControlPoint;
                case PointClassType.adjusted:
                    return PointRole.ComputedPoint;
                case PointClassType.reference:
                    return PointRole.FixPoint;
                case PointClassType.averaged:
                    return PointRole.AveragedPoint;
                case PointClassType.measured:
                    return PointRole.DynamicPoint;
                case PointClassType.navigated:
                    return PointRole.AssumedPoint;
                case PointClassType.estimated:
                    return PointRole.HelpPoint;
                case PointClassType.indefinite:
                    return PointRole.None;
                default:
                    return PointRole.None;
            }
        }

        // The DFC subClass classification takes precedence over the
        // pointClass classification.
        public static PointRole ResolvePointRole(
            PointClassType pointClassType,
            SubClassType subClassType)
        {
            // apply pointClass PointRole
            PointRole role = ToPointRole(pointClassType);

            // apply subClass PointRole
            switch (subClassType)
            {
                // Each subclass only refines a role that already has a specific value; any other
                // base role passes through unchanged. For example, a base of FixPoint with GPScode
                // stays FixPoint, while DynamicPoint with GPScode becomes RawPoseCodePoint.
                case SubClassType.GPScode:
                    if (role == PointRole.DynamicPoint)
                    {
                        role = PointRole.RawPoseCodePoint;
                    }
                    break;
                case SubClassType.GPSphase:
                    if (role == PointRole.DynamicPoint)
                    {
                        role = PointRole.RawPosePhasePoint;
                    }
                    break;
                // The only case that promotes two different base roles to the same result: both
                // DynamicPoint and AssumedPoint become FloatRTKPoint.
                case SubClassType.GPSphasexRTK:
                    if (role == PointRole.DynamicPoint)
                    {
                        role = PointRole.FloatRTKPoint;
                    }
                    else if (role == PointRole.AssumedPoint)
                    {
                        role = PointRole.FloatRTKPoint;
                    }
                    break;
                // Splits by the base role: DynamicPoint with TPS becomes TPSPoint, FixPoint with
                // TPS becomes TPSFixPoint. The level case below follows the same pattern.
                case SubClassType.TPS:
                    if (role == PointRole.DynamicPoint)
                    {
                        role = PointRole.TPSPoint;
                    }
                    else if (role == PointRole.FixPoint)
                    {
                        role = PointRole.TPSFixPoint;
                    }
                    break;
                case SubClassType.GPSfloat:
                    if (role == PointRole.DynamicPoint)
                    {
                        role = PointRole.RawPoseFloatPoint;
                    }
                    break;
                case SubClassType.level:
                    if (role == PointRole.DynamicPoint)
                    {
                        role = PointRole.LevelPoint;
                    }
                    else if (role == PointRole.FixPoint)
                    {
                        role = PointRole.LevelFixPoint;
                    }
                    break;
                // Subclasses with no case here leave the base role from the point class untouched.
                default:
                    break;
            }

            return role;
        }

        /// <summary>
        /// The step count picks the height target: Item1step maps to HeightToEllipsoid and
        /// Item2step to HeightToGeoid.
        /// </summary>
        public static TransformationSetKind MapTransformationSetKind(
            CoordinateSystemType coordinateSystemType)
        {
            switch (coordinateSystemType)
            {
                case CoordinateSystemType.Item1step:
                    return TransformationSetKind.HeightToEllipsoid;
                case CoordinateSystemType.Item2step:
                    return TransformationSetKind.HeightToGeoid;
                case CoordinateSystemType.classic:
                    return TransformationSetKind.Classic;
                default:
                    return TransformationSetKind.None;
            }
        }

        /// <summary>
        /// nodistribution and any unlisted value both give None, so a caller cannot tell an
        /// explicit "no distribution" from an unknown value. The three schema distance variants map
        /// to 1, 2 and 32 distances respectively.
        /// </summary>
        public static ResidualDistributionKind MapResidualDistributionKind(
            ResidualDistrKindType residualDistrKind)
        {
            switch (residualDistrKind)
            {
                case ResidualDistrKindType.nodistribution:
                    return ResidualDistributionKind.None;
                case ResidualDistrKindType.distributionwith1distance:
                    return ResidualDistributionKind.LinearWith1Distance;
                case ResidualDistrKindType.distributionwith1distance2:
                    return ResidualDistributionKind.LinearWith2Distances;
                case ResidualDistrKindType.distributionwith1distance32:
                    return ResidualDistributionKind.LinearWith32Distances;
                case ResidualDistrKindType.multiquadraticdistribution:
                    return ResidualDistributionKind.Quadratic;
                default:
                    return ResidualDistributionKind.None;
            }
        }

        /// <summary>
        /// The parameter uses the HeXml alias because the unqualified name is aliased to the DOM
        /// enum. Each of the sixteen listed members maps to the DOM member with the same spelling,
        /// so a member renamed on either side breaks this switch at compile time.
        /// </summary>
        public static CustomizedProjectionKind MapCustomizedProjectionKind(
            HeXml.V12.CustomizedProjectionKind customizedProjectionKind)
        {
            switch (customizedProjectionKind)
            {
                case HeXml.V12.CustomizedProjectionKind.Swiss:
                    return CustomizedProjectionKind.Swiss;
                case HeXml.V12.CustomizedProjectionKind.NewZealand:
                    return CustomizedProjectionKind.NewZealand;
                case HeXml.V12.CustomizedProjectionKind.MalayanRSO:
                    return CustomizedProjectionKind.MalayanRSO;
                case HeXml.V12.CustomizedProjectionKind.Hungarian:
                    return CustomizedProjectionKind.Hungarian;
                case HeXml.V12.CustomizedProjectionKind.Dutch:
                    return CustomizedProjectionKind.Dutch;
                case HeXml.V12.CustomizedProjectionKind.FinishKKJ:
                    return CustomizedProjectionKind.FinishKKJ;
                case HeXml.V12.CustomizedProjectionKind.Swiss95:
                    return CustomizedProjectionKind.Swiss95;
                case HeXml.V12.CustomizedProjectionKind.DKBornholm:
                    return CustomizedProjectionKind.DKBornholm;
                case HeXml.V12.CustomizedProjectionKind.DKJylland:
                    return CustomizedProjectionKind.DKJylland;
                case HeXml.V12.CustomizedProjectionKind.DKSjelland:
                    return CustomizedProjectionKind.DKSjelland;
                case HeXml.V12.CustomizedProjectionKind.SKKrovak:
                    return CustomizedProjectionKind.SKKrovak;
                case HeXml.V12.CustomizedProjectionKind.RomaniaST70:
                    return CustomizedProjectionKind.RomaniaST70;
                case HeXml.V12.CustomizedProjectionKind.DKS34Bornholm:
                    return CustomizedProjectionKind.DKS34Bornholm;
                case HeXml.V12.CustomizedProjectionKind.DKS34Jylland:
                    return CustomizedProjectionKind.DKS34Jylland;
                case HeXml.V12.CustomizedProjectionKind.DKS34Sjelland:
                    return CustomizedProjectionKind.DKS34Sjelland;
                case HeXml.V12.CustomizedProjectionKind.CzechSJTSK:
                    return CustomizedProjectionKind.CzechSJTSK;
                default:
                    return CustomizedProjectionKind.None;
            }
        }

        /// <summary>
        /// Only gamma and alpha are carried over; every other value becomes AngleKind.None.
        /// </summary>
        public static AngleKind MapAngleChoiceType(AngleChoiceType angleChoiceType)
        {
            switch (angleChoiceType)
            {
                case AngleChoiceType.gamma:
                    return AngleKind.Gamma;
                case AngleChoiceType.alpha:
                    return AngleKind.Alpha;
                default:
                    return AngleKind.None;
            }
        }

        /// <summary>
        /// The return type is fully qualified to name the DOM projection Hemisphere explicitly; any
        /// value other than north or south becomes None.
        /// </summary>
        public static Dom.CoordinateSystems.Projections.Hemisphere MapHemisphereType(
            HemisphereType hemisphereType)
        {
            switch (hemisphereType)
            {
                case HemisphereType.north:
                    return Dom.CoordinateSystems.Projections.Hemisphere.North;
                case HemisphereType.south:
                    return Dom.CoordinateSystems.Projections.Hemisphere.South;
                default:
                    return Dom.CoordinateSystems.Projections.Hemisphere.None;
            }
        }

        /// <summary>
        /// Only the Bursa-Wolf and Molodensky models map; any other model becomes None, which
        /// downstream code receives as "no model" and not as an error.
        /// </summary>
        public static TransformationModelKind MapTransformationModelType(
            TransformationModelType transformationModelType)
        {
            switch (transformationModelType)
            {
                case TransformationModelType.bursaWolf:
                    return TransformationModelKind.BursaWolf;
                case TransformationModelType.molodensky:
                    return TransformationModelKind.Molodensky;
                default:
                    return TransformationModelKind.None;
            }
        }

        #region tps project file

        /// <summary>
        /// Schema names describe the procedure and DOM names the result: resection maps to
        /// FreeStation, setOrientation to ManualOrientation, and knownBacksight to
        /// KnownOrientation. Both unknown and any unlisted value give None.
        /// </summary>
        public static TPSSetupMethod MapTpsSetupMethodType(
            TPSSetupMethodType setupMethodType)
        {
            switch (setupMethodType)
            {
                case TPSSetupMethodType.setOrientation:
                    return TPSSetupMethod.ManualOrientation;
                case TPSSetupMethodType.knownBacksight:
                    return TPSSetupMethod.KnownOrientation;
                case TPSSetupMethodType.multipleBacksights:
                    return TPSSetupMethod.MultipleOrientation;
                case TPSSetupMethodType.heightTransfer:
                    return TPSSetupMethod.HeightTransfer;
                case TPSSetupMethodType.resection:
                    return TPSSetupMethod.FreeStation;
                case TPSSetupMethodType.orientateLine:
                    return TPSSetupMethod.OrientOnLine;
                case TPSSetupMethodType.unknown:
                    return TPSSetupMethod.None;
                default:
                    return TPSSetupMethod.None;
            }
        }

        /// <summary>
        /// The modes are renamed rather than copied: ATRon becomes Reducing and ATRlock becomes
        /// Tracking. Both unknown and any unlisted value give None.
        /// </summary>
        public static Tps.ATRMode MapAtrMode(ATRMode atrMode)
        {
            switch (atrMode)
            {
                case ATRMode.ATRon:
                    return Tps.ATRMode.Reducing;
                case ATRMode.ATRoff:
                    return Tps.ATRMode.Off;
                case ATRMode.ATRlock:
                    return Tps.ATRMode.Tracking;
                case ATRMode.unknown:
                    return Tps.ATRMode.None;
                default:
                    return Tps.ATRMode.None;
            }
        }

        #endregion

        #endregion
    }
}
