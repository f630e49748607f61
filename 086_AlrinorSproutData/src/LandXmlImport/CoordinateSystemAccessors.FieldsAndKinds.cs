/*
 * Translates enumeration values read from the HeXml V11 LandXML model into the matching Sprout DOM
 * enumerations, and builds a CoordinateReferenceSystem from a source object. Each Convert method
 * is a static switch and depends only on its argument. Any input not named in a case, including a
 * number cast into the enum outside its named members, falls to a default of None, Indefinite,
 * Unknown or UnknownOrRecall. CreateCoordinateReferenceSystem sets three kinds on a new system, in
 * order, through helper calls. ResolvePointRole starts from a base role and narrows it by the
 * measurement subclass.
 */
using LandXml = global::Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using System;
using System.Collections.Generic;

namespace LandXmlImport
{
    internal sealed partial class CoordinateSystemAccessors : ImportBase.AccessorBase
    {
        /// <summary>
        /// Typed as object, so callers must cast it before using any survey member. Being readonly,
        /// it can be assigned only in an initializer or constructor.
        /// </summary>
        private readonly object SurveyData;
        /// <summary>
        /// These delegate fields are static, so each holds one value per AppDomain that all
        /// instances of this class share. None of the methods below reads or assigns any of them,
        /// and none of those methods touches instance state.
        /// </summary>
        private static Func<IGNSSNetwork> gnssNetworkFactory;
        private static Func<GNSSSvInfo> gnssSvInfoFactory;
        private static Func<GNSSSvInfo> defaultSvInfoFactory;
        private static Func<LandXml.V12.PlanFeatures, IEnumerable<LandXml.V12.PlanFeature>> cachedPlanFeaturesSelector;
        private static Func<LandXml.V12.PlanFeature, bool> cachedPlanFeatureFilter;
        private static Func<LandXml.V12.Feature, bool> cachedFeatureFilter;
        private static Func<FeatureStyle> featureStyleFactory;
        private static Func<LandXml.V12.Parcels, IEnumerable<LandXml.V12.Parcel>> parcelSelector;
        private static Func<LandXml.V12.Parcel, bool> parcelFilter;
        private static Func<LandXml.V12.Feature, bool> featureFilter;
        private static Func<FeatureStyle> parcelFeatureStyleFactory;
        private static Func<LandXml.V12.GPSSetup, double> cachedOrderKeySelector;
        private static Func<ISetup, DateTime> cachedTimeKeySelector;

        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it keeps its own
        /// frame and appears by name in stack traces. Every method in this file carries the same
        /// attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(object source)
        {
            Alrinor.Sprout.Dom.CoordinateReferenceSystem crs;
            // A null source gives a null interface reference rather than an empty system, so
            // callers must check the result before using it.
            if (source == null)
            {
                return null;
            }
            // The system is only populated after construction, so the caller sees the finished
            // object only after all three setters below have run.
            crs = new Alrinor.Sprout.Dom.CoordinateReferenceSystem();
            // Each of these three lines reads one raw kind from the source, converts it and stores
            // it on the new system. The coordinate system is set first, then the geodetic datum,
            // then the height kind. The behaviour of these helpers is defined outside this file.
            SetCoordinateSystem2(crs, ToCoordinateSystemKind(GetOriginalCoordSysKind(source)));
            SetGeodeticDatum2(crs, ToGeodeticDatumKind(GetOriginalGeodeticDatumKind(source)));
            SetHeightKind(crs, ToHeightKind(GetOriginalHeightKind(source)));
            return crs;
        }

        /// <summary>
        /// Maps the capitalised CoordSysKind members to DOM coordinate-system kinds. Cartesian and
        /// Ellipsoidal keep their names, while Grid and Vertical become the plane-based DOM names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.CoordinateSystemKind ConvertCoordSysKind(Alrinor.Sprout.Data.LandXml.HeXml.V11.CoordSysKind kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.CoordSysKind.Cartesian:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.Cartesian;
                case LandXml.HeXml.V11.CoordSysKind.Ellipsoidal:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.Ellipsoidal;
                // A grid coordinate system is represented in the DOM as a projection plane. For
                // example, CoordSysKind.Grid gives CoordinateSystemKind.ProjectionPlane.
                case LandXml.HeXml.V11.CoordSysKind.Grid:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.ProjectionPlane;
                case LandXml.HeXml.V11.CoordSysKind.Vertical:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.VerticalPlane;
                // Any member without its own case gives None instead of throwing, so unexpected
                // input is absorbed silently.
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.None;
            }
        }

        /// <summary>
        /// Produces the same four mappings as ConvertCoordSysKind, but reads the lower-case
        /// CoordinateKindType enum. If either table changes, both usually need the same change so
        /// that the two source forms stay equivalent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.CoordinateSystemKind ConvertCoordinateKindType(Alrinor.Sprout.Data.LandXml.HeXml.V11.CoordinateKindType kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.CoordinateKindType.cartesian:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.Cartesian;
                case LandXml.HeXml.V11.CoordinateKindType.ellipsoidal:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.Ellipsoidal;
                case LandXml.HeXml.V11.CoordinateKindType.grid:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.ProjectionPlane;
                case LandXml.HeXml.V11.CoordinateKindType.vertical:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.VerticalPlane;
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystemKind.None;
            }
        }

        /// <summary>
        /// Only WGS84 and Local are recognised. Every other member of the source enum becomes
        /// GeodeticDatumKind.None.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.GeodeticDatumKind ConvertGeodeticDatumKind(Alrinor.Sprout.Data.LandXml.HeXml.V11.GeodeticDatumKind kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.GeodeticDatumKind.WGS84:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.WGS84;
                case LandXml.HeXml.V11.GeodeticDatumKind.Local:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.Local;
                default:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.None;
            }
        }

        /// <summary>
        /// Mirrors ConvertGeodeticDatumKind for the GeodeticDatumKindType enum and gives identical
        /// results for WGS84 and Local.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.GeodeticDatumKind ConvertGeodeticDatumKindType(Alrinor.Sprout.Data.LandXml.HeXml.V11.GeodeticDatumKindType kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.GeodeticDatumKindType.WGS84:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.WGS84;
                case LandXml.HeXml.V11.GeodeticDatumKindType.Local:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.Local;
                default:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.None;
            }
        }

        /// <summary>
        /// Four model kinds map to DOM kinds of the same name. The source members are lower-case
        /// and the targets are capitalised, for example geodetic gives CscsModelKind.Geodetic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.CoordinateSystems.CscsModelKind ConvertCscsModelKindType(Alrinor.Sprout.Data.LandXml.HeXml.V11.CscsModelKindType kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.CscsModelKindType.cartesian:
                    return Alrinor.Sprout.Dom.CoordinateSystems.CscsModelKind.Cartesian;
                case LandXml.HeXml.V11.CscsModelKindType.geodetic:
                    return Alrinor.Sprout.Dom.CoordinateSystems.CscsModelKind.Geodetic;
                case LandXml.HeXml.V11.CscsModelKindType.grid:
                    return Alrinor.Sprout.Dom.CoordinateSystems.CscsModelKind.Grid;
                case LandXml.HeXml.V11.CscsModelKindType.ellipsoidal:
                    return Alrinor.Sprout.Dom.CoordinateSystems.CscsModelKind.Ellipsoidal;
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystems.CscsModelKind.None;
            }
        }

        /// <summary>
        /// Three source members are named. The explicit undefined case and the default both return
        /// None, so the caller cannot tell an undefined height from an unrecognised value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.HeightKind ConvertHeightKindType(Alrinor.Sprout.Data.LandXml.HeXml.V11.HeightKindType kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.HeightKindType.undefined:
                    return Alrinor.Sprout.Dom.HeightKind.None;
                case LandXml.HeXml.V11.HeightKindType.ellipsoidal:
                    return Alrinor.Sprout.Dom.HeightKind.Ellipsoidal;
                case LandXml.HeXml.V11.HeightKindType.orthometric:
                    return Alrinor.Sprout.Dom.HeightKind.Orthometric;
                default:
                    return Alrinor.Sprout.Dom.HeightKind.None;
            }
        }

        /// <summary>
        /// Seven named classes map one-to-one to point roles. Indefinite shares its branch with
        /// default, so any unrecognised class also becomes PointRole.Indefinite.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.PointRole ConvertPointClassType(Alrinor.Sprout.Data.LandXml.HeXml.V11.PointClassType pointClass)
        {
            switch (pointClass)
            {
                case LandXml.HeXml.V11.PointClassType.control:
                    return Alrinor.Sprout.Dom.PointRole.Control;
                case LandXml.HeXml.V11.PointClassType.adjusted:
                    return Alrinor.Sprout.Dom.PointRole.Adjusted;
                case LandXml.HeXml.V11.PointClassType.reference:
                    return Alrinor.Sprout.Dom.PointRole.Reference;
                case LandXml.HeXml.V11.PointClassType.averaged:
                    return Alrinor.Sprout.Dom.PointRole.Averaged;
                case LandXml.HeXml.V11.PointClassType.measured:
                    return Alrinor.Sprout.Dom.PointRole.Measured;
                case LandXml.HeXml.V11.PointClassType.navigated:
                    return Alrinor.Sprout.Dom.PointRole.Navigated;
                case LandXml.HeXml.V11.PointClassType.estimated:
                    return Alrinor.Sprout.Dom.PointRole.Estimated;
                case LandXml.HeXml.V11.PointClassType.indefinite:
                default:
                    return Alrinor.Sprout.Dom.PointRole.Indefinite;
            }
        }

        /// <summary>
        /// Specialises a generic role using the measurement subclass. The base role is computed
        /// first, and a more specific role is returned only for certain role and subclass pairs.
        /// Every other pair returns the base role unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.PointRole ResolvePointRole(Alrinor.Sprout.Data.LandXml.HeXml.V11.PointClassType pointClass, Alrinor.Sprout.Data.LandXml.HeXml.V11.SubClassType subClass)
        {
            // The base role comes from the ToPointRole helper, which is defined outside this file.
            // Every comparison below tests its result, not the raw pointClass.
            Alrinor.Sprout.Dom.PointRole pointRole = ToPointRole(pointClass);
            switch (subClass)
            {
                // Under TPS, Measured becomes MeasurementTPS and Reference becomes ReferenceTPS.
                // For example, a measured class with subclass TPS returns MeasurementTPS, while an
                // adjusted class with subclass TPS breaks out and returns Adjusted.
                case LandXml.HeXml.V11.SubClassType.TPS:
                    if (pointRole == Alrinor.Sprout.Dom.PointRole.Measured)
                    {
                        return Alrinor.Sprout.Dom.PointRole.MeasurementTPS;
                    }
                    if (pointRole == Alrinor.Sprout.Dom.PointRole.Reference)
                    {
                        return Alrinor.Sprout.Dom.PointRole.ReferenceTPS;
                    }
                    // Each break leaves the switch and reaches the final return of the unrefined
                    // base role. No case falls through into another subclass's checks.
                    break;
                // The three GNSS subclasses refine only Measured, giving MeasurementCode,
                // MeasurementGPS and MeasurementPhase in turn. For example, reference with
                // GPSphase stays Reference.
                case LandXml.HeXml.V11.SubClassType.GPScode:
                    if (pointRole == Alrinor.Sprout.Dom.PointRole.Measured)
                    {
                        return Alrinor.Sprout.Dom.PointRole.MeasurementCode;
                    }
                    break;
                case LandXml.HeXml.V11.SubClassType.GPSfloat:
                    if (pointRole == Alrinor.Sprout.Dom.PointRole.Measured)
                    {
                        return Alrinor.Sprout.Dom.PointRole.MeasurementGPS;
                    }
                    break;
                case LandXml.HeXml.V11.SubClassType.GPSphase:
                    if (pointRole == Alrinor.Sprout.Dom.PointRole.Measured)
                    {
                        return Alrinor.Sprout.Dom.PointRole.MeasurementPhase;
                    }
                    break;
                // Levelling refines Measured to Level and Reference to ReferenceLevel, following
                // the same pattern as the TPS case.
                case LandXml.HeXml.V11.SubClassType.level:
                    if (pointRole == Alrinor.Sprout.Dom.PointRole.Measured)
                    {
                        return Alrinor.Sprout.Dom.PointRole.Level;
                    }
                    if (pointRole == Alrinor.Sprout.Dom.PointRole.Reference)
                    {
                        return Alrinor.Sprout.Dom.PointRole.ReferenceLevel;
                    }
                    break;
                // This is the only case that accepts two base roles. Both Measured and Navigated
                // become MeasurementGpsRtk, so a navigated point with this subclass is treated
                // like a measured one.
                case LandXml.HeXml.V11.SubClassType.GPSphasexRTK:
                    if (pointRole == Alrinor.Sprout.Dom.PointRole.Measured || pointRole == Alrinor.Sprout.Dom.PointRole.Navigated)
                    {
                        return Alrinor.Sprout.Dom.PointRole.MeasurementGpsRtk;
                    }
                    break;
            }
            // This return is reached for subclasses with no case and for roles that no case
            // refines.
            return pointRole;
        }

        /// <summary>
        /// The source members Item1step and Item2step, together with classic, map to the OneStep,
        /// TwoStep and Classical transformation sets. Every other value gives None.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind ConvertCoordinateSystemType(Alrinor.Sprout.Data.LandXml.HeXml.V11.CoordinateSystemType kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.CoordinateSystemType.Item1step:
                    return Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.OneStep;
                case LandXml.HeXml.V11.CoordinateSystemType.Item2step:
                    return Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.TwoStep;
                case LandXml.HeXml.V11.CoordinateSystemType.classic:
                    return Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.Classical;
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.None;
            }
        }

        /// <summary>
        /// Five named residual-distribution kinds are handled. The nodistribution case and the
        /// default both give None, so "no distribution" and "unrecognised" cannot be told apart
        /// afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind ConvertResidualDistrKindType(Alrinor.Sprout.Data.LandXml.HeXml.V11.ResidualDistrKindType kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.ResidualDistrKindType.nodistribution:
                    return Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.None;
                case LandXml.HeXml.V11.ResidualDistrKindType.distributionwith1distance:
                    return Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Distance1;
                // The member spelled distributionwith1distance2 maps to Distance2, and
                // distributionwith1distance32 maps to Distance3. The DOM names follow the order of
                // the cases, not the source spelling.
                case LandXml.HeXml.V11.ResidualDistrKindType.distributionwith1distance2:
                    return Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Distance2;
                case LandXml.HeXml.V11.ResidualDistrKindType.distributionwith1distance32:
                    return Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Distance3;
                case LandXml.HeXml.V11.ResidualDistrKindType.multiquadraticdistribution:
                    return Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.MultiQuadratic;
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.None;
            }
        }

        /// <summary>
        /// Maps each named projection variant to its DOM counterpart. Several targets spell the
        /// name out in full, such as DKBornholm to DenmarkBornholm and SKKrovak to SlovakiaKrovak.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind ConvertCustomizedProjectionKind(Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.CustomizedProjectionKind.Swiss:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss;
                case LandXml.HeXml.V11.CustomizedProjectionKind.NewZealand:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.NewZealand;
                case LandXml.HeXml.V11.CustomizedProjectionKind.MalayanRSO:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.MalayanRSO;
                case LandXml.HeXml.V11.CustomizedProjectionKind.Hungarian:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Hungarian;
                case LandXml.HeXml.V11.CustomizedProjectionKind.Dutch:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Dutch;
                // The source member is spelled FinishKKJ, and the DOM target is FinlandKKJ.
                case LandXml.HeXml.V11.CustomizedProjectionKind.FinishKKJ:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.FinlandKKJ;
                case LandXml.HeXml.V11.CustomizedProjectionKind.Swiss95:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss95;
                case LandXml.HeXml.V11.CustomizedProjectionKind.DKBornholm:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkBornholm;
                case LandXml.HeXml.V11.CustomizedProjectionKind.DKJylland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkJylland;
                case LandXml.HeXml.V11.CustomizedProjectionKind.DKSjelland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkSjelland;
                case LandXml.HeXml.V11.CustomizedProjectionKind.SKKrovak:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.SlovakiaKrovak;
                case LandXml.HeXml.V11.CustomizedProjectionKind.RomaniaST70:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.RomaniaST70;
                // The DKS34 variants are kept separate from the plain DK variants, so each of the
                // three regions maps to two distinct DOM values.
                case LandXml.HeXml.V11.CustomizedProjectionKind.DKS34Bornholm:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkDKS34Bornholm;
                case LandXml.HeXml.V11.CustomizedProjectionKind.DKS34Jylland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkDKS34Jylland;
                case LandXml.HeXml.V11.CustomizedProjectionKind.DKS34Sjelland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkDKS34Sjelland;
                case LandXml.HeXml.V11.CustomizedProjectionKind.CzechSJTSK:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.CzechSJTSK;
                // Any projection not listed here becomes None. A newly added source member
                // therefore needs its own case, or it will import as None.
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.None;
            }
        }

        /// <summary>
        /// Only gamma and alpha are recognised as angle choices. Anything else gives
        /// AngleKind.None.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind ConvertAngleChoiceType(Alrinor.Sprout.Data.LandXml.HeXml.V11.AngleChoiceType kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.AngleChoiceType.gamma:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind.Gamma;
                case LandXml.HeXml.V11.AngleChoiceType.alpha:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind.Alpha;
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind.None;
            }
        }

        /// <summary>
        /// The lower-case north and south map to the capitalised DOM hemispheres. An unnamed value
        /// gives Hemisphere.None rather than defaulting to either hemisphere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere ConvertHemisphereType(Alrinor.Sprout.Data.LandXml.HeXml.V11.HemisphereType kind)
        {
            switch (kind)
            {
                case LandXml.HeXml.V11.HemisphereType.north:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.North;
                case LandXml.HeXml.V11.HemisphereType.south:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.South;
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.None;
            }
        }

        /// <summary>
        /// Supports the two named transformation models, bursaWolf and molodensky. Any other model
        /// gives TransformationModelKind.None.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind ConvertTransformationModelType(Alrinor.Sprout.Data.LandXml.HeXml.V11.TransformationModelType kind)
        {

            switch (kind)
            {
                case LandXml.HeXml.V11.TransformationModelType.bursaWolf:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind.BursaWolf;
                case LandXml.HeXml.V11.TransformationModelType.molodensky:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind.Molodensky;
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind.None;
            }
        }

        /// <summary>
        /// Six named setup methods map to DOM members of the same name. Unknown shares its branch
        /// with default, so unrecognised values import as UnknownOrRecall.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod ConvertTpsSetupMethodType(Alrinor.Sprout.Data.LandXml.HeXml.V11.TPSSetupMethodType method)
        {

            switch (method)
            {
                case LandXml.HeXml.V11.TPSSetupMethodType.setOrientation:
                    return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.SetOrientation;
                case LandXml.HeXml.V11.TPSSetupMethodType.knownBacksight:
                    return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.KnownBacksight;
                case LandXml.HeXml.V11.TPSSetupMethodType.multipleBacksights:
                    return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.MultipleBacksights;
                case LandXml.HeXml.V11.TPSSetupMethodType.heightTransfer:
                    return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.HeightTransfer;
                case LandXml.HeXml.V11.TPSSetupMethodType.resection:
                    return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.Resection;
                case LandXml.HeXml.V11.TPSSetupMethodType.orientateLine:
                    return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.OrientateLine;
                case LandXml.HeXml.V11.TPSSetupMethodType.unknown:
                default:
                    return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.UnknownOrRecall;
            }
        }

        /// <summary>
        /// Maps the ATR on, off and lock states to DOM members with the casing changed, for example
        /// ATRon to ATROn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Alrinor.Sprout.Dom.Tps.ATRMode ConvertAtrMode2(Alrinor.Sprout.Data.LandXml.HeXml.V11.ATRMode mode)
        {
            switch (mode)
            {
                case LandXml.HeXml.V11.ATRMode.ATRon:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.ATROn;
                case LandXml.HeXml.V11.ATRMode.ATRoff:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.ATROff;
                case LandXml.HeXml.V11.ATRMode.ATRlock:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.ATRLock;
                // The explicit unknown case and any unlisted value both give ATRMode.Unknown.
                case LandXml.HeXml.V11.ATRMode.unknown:
                default:
                    return Alrinor.Sprout.Dom.Tps.ATRMode.Unknown;
            }
        }
    }
}
