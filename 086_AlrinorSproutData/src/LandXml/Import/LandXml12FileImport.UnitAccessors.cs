using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport: LandXmlFileImport
    {
        /// <summary>
        /// Each accessor takes an untyped object and casts it to the expected type; passing any
        /// other type throws InvalidCastException instead of returning a default.
        /// </summary>
        internal static V12.impLinear GetImperialLinearUnit(object a)
        {
            return ((V12.Imperial)a).linearUnit;
        }

        internal static V12.impTemperature GetImperialTemperatureUnit(object a)
        {
            return ((V12.Imperial)a).temperatureUnit;
        }

        /// <summary>
        /// The argument must be a string; a boxed enum or other value fails the cast before parsing
        /// is attempted.
        /// </summary>
        internal static Alrinor.Sprout.Math.Units.TemperatureUnit ParseTemperatureUnit(object a)
        {
            return Alrinor.Sprout.Math.Units.Temperature.UnitFromString((string)a);
        }

        internal static Alrinor.Sprout.Math.Units.VolumeUnit ParseVolumeUnit(object a)
        {
            return Alrinor.Sprout.Math.Units.Volume.UnitFromString((string)a);
        }

        internal static V12.angularType GetImperialDirectionUnit(object a)
        {
            return ((V12.Imperial)a).directionUnit;
        }

        internal static V12.elevationType GetImperialElevationUnit(object a)
        {
            return ((V12.Imperial)a).elevationUnit;
        }

        internal static Alrinor.Sprout.Math.Units.LinearUnit ParseLinearUnit(object a)
        {
            return Alrinor.Sprout.Math.Units.Distance.UnitFromString((string)a);
        }

        /// <summary>
        /// Schema-generated types pair an optional value-type attribute with a "Specified" flag;
        /// when the flag is false, the matching unit field holds the enum default rather than a
        /// value read from the file, so check the flag before reading the unit.
        /// </summary>
        internal static bool IsImperialHeightUnitSpecified(object a)
        {
            return ((V12.Imperial)a).heightUnitSpecified;
        }

        internal static V12.impHeight GetImperialHeightUnit(object a)
        {
            return ((V12.Imperial)a).heightUnit;
        }

        internal static bool IsImperialDiameterUnitSpecified(object a)
        {
            return ((V12.Imperial)a).diameterUnitSpecified;
        }

        internal static V12.impDiameter GetImperialDiameterUnit(object a)
        {
            return ((V12.Imperial)a).diameterUnit;
        }

        internal static V12.impWidth GetImperialWidthUnit(object a)
        {
            return ((V12.Imperial)a).widthUnit;
        }

        internal static V12.angularType GetMetricAngularUnit(object a)
        {
            return ((V12.Metric)a).angularUnit;
        }

        internal static V12.metArea GetMetricAreaUnit(object a)
        {
            return ((V12.Metric)a).areaUnit;
        }

        internal static V12.latLongAngularType GetMetricLatLongAngularUnit(object a)
        {
            return ((V12.Metric)a).latLongAngularUnit;
        }

        internal static V12.metPressure GetMetricPressureUnit(object a)
        {
            return ((V12.Metric)a).pressureUnit;
        }

        internal static Alrinor.Sprout.Math.Units.PressureUnit ParsePressureUnit(object a)
        {
            return Alrinor.Sprout.Math.Units.Pressure.UnitFromString((string)a);
        }

        internal static V12.metTemperature GetMetricTemperatureUnit(object a)
        {
            return ((V12.Metric)a).temperatureUnit;
        }

        internal static V12.elevationType GetMetricElevationUnit(object a)
        {
            return ((V12.Metric)a).elevationUnit;
        }

        internal static V12.metHeight GetMetricHeightUnit(object a)
        {
            return ((V12.Metric)a).heightUnit;
        }

        internal static bool IsMetricDiameterUnitSpecified(object a)
        {
            return ((V12.Metric)a).diameterUnitSpecified;
        }

        internal static bool IsMetricWidthUnitSpecified(object a)
        {
            return ((V12.Metric)a).widthUnitSpecified;
        }

        internal static V12.metWidth GetMetricWidthUnit(object a)
        {
            return ((V12.Metric)a).widthUnit;
        }

        /// <summary>
        /// Returned as object so callers can pass the position straight into the other object-typed
        /// helpers, such as VectorBetween, without a cast.
        /// </summary>
        internal static object GetPointPosition(object a)
        {
            return ((Dom.TechnicalPoint)a).Position;
        }

        internal static bool IsUndefinedReferenceSystem(object a)
        {
            return Dom.CoordinateReferenceSystemExtensions.IsUndefined((Dom.ICoordinateReferenceSystem)a);
        }

        internal static void SetCoordinateSystem(object a, Dom.CoordinateSystemKind b)
        {
            ((Dom.ICoordinateReferenceSystem)a).CoordinateSystem = b;
        }

        internal static void SetGeodeticDatum(object a, Dom.GeodeticDatumKind b)
        {
            ((Dom.ICoordinateReferenceSystem)a).GeodeticDatum = b;
        }

        internal static bool IsLocalReferenceSystem(object a)
        {
            return Dom.CoordinateReferenceSystemExtensions.IsLocal((Dom.ICoordinateReferenceSystem)a);
        }

        internal static Dom.PointRole GetPointRole(object a)
        {
            return ((Dom.TechnicalPoint)a).PointRole;
        }

        /// <summary>
        /// Standard errors are optional per point; when the flag is false, the error field holds
        /// zero, which must not be taken as a measured accuracy of zero.
        /// </summary>
        internal static bool IsNorthingStdErrorSpecified(object a)
        {
            return ((V12.PointType)a).northingStdErrorSpecified;
        }

        internal static bool IsEastingStdErrorSpecified(object a)
        {
            return ((V12.PointType)a).eastingStdErrorSpecified;
        }

        internal static bool IsElevationStdErrorSpecified(object a)
        {
            return ((V12.PointType)a).elevationStdErrorSpecified;
        }

        internal static double GetEastingStdError(object a)
        {
            return ((V12.PointType)a).eastingStdError;
        }

        internal static double GetElevationStdError(object a)
        {
            return ((V12.PointType)a).elevationStdError;
        }

        internal static Math.Vector3D GetUnitZ()
        {
            return Math.Vector3D.UnitZ;
        }

        internal static object GetSpiralItems(object a)
        {
            return ((V12.Spiral)a).Items;
        }

        internal static object GetSpiralItemNames(object a)
        {
            return ((V12.Spiral)a).ItemsElementName;
        }

        /// <summary>
        /// Radii may be infinite to denote a straight tangent end, so test them with IsInfinite
        /// before using them in curvature arithmetic such as 1 / radius.
        /// </summary>
        internal static double GetSpiralLength(object a)
        {
            return ((V12.Spiral)a).length;
        }

        internal static double GetSpiralRadiusStart(object a)
        {
            return ((V12.Spiral)a).radiusStart;
        }

        /// <summary>
        /// Covers both positive and negative infinity, so a spiral end radius of either sign counts
        /// as a tangent.
        /// </summary>
        internal static bool IsInfinite(double a)
        {
            return double.IsInfinity(a);
        }

        internal static double GetSpiralRadiusEnd(object a)
        {
            return ((V12.Spiral)a).radiusEnd;
        }

        /// <summary>
        /// Both arguments must implement IPoint3; the vector runs from the first point to the
        /// second, so swapping them reverses its direction.
        /// </summary>
        internal static Math.Vector3D VectorBetween(object a, object b)
        {
            return Geometry.Shapes.Point3.VectorFromPoints(
                (Geometry.Contracts.IPoint3)a,
                (Geometry.Contracts.IPoint3)b
            );
        }

        internal static Math.Vector3D ValueNaNAware(Math.Vector3D a, double b)
        {
            return Math.MathUtil.ValueNaNAware(a, b);
        }

        internal static Math.Vector3D Negate(Math.Vector3D a)
        {
            return-a;
        }

        /// <summary>
        /// Returns -1, 0 or 1; System.Math.Sign throws ArithmeticException for NaN, so NaN inputs
        /// must be filtered first.
        /// </summary>
        internal static int Sign(double a)
        {
            return System.Math.Sign(a);
        }

        /// <summary>
        /// Two overloads exist because the object may come either through the interface or as the
        /// concrete class; the cast must match what the caller holds.
        /// </summary>
        internal static object GetTransformationSetName(object a)
        {
            return ((Dom.CoordinateSystems.ITransformationSet)a).Name;
        }

        internal static object GetConcreteTransformationSetName(object a)
        {
            return ((Dom.CoordinateSystems.TransformationSet)a).Name;
        }

        internal static double GetContourElevation(object a)
        {
            return ((V12.Contour)a).elev;
        }

        internal static object GetContourPoints(object a)
        {
            return ((V12.Contour)a).PntList2D;
        }

        internal static object GetStationEquationDescription(object a)
        {
            return ((V12.StaEquation)a).desc;
        }

        internal static void SetStationEquationDescription(object a, object b)
        {
            ((Dom.Infrastructure.StationEquation)a).Description = (string)b;
        }

        /// <summary>
        /// The back station is optional; read GetStationBack only when this flag is true, otherwise
        /// its value is the default zero.
        /// </summary>
        internal static bool IsStationBackSpecified(object a)
        {
            return ((V12.StaEquation)a).staBackSpecified;
        }

        internal static double GetStationInternal(object a)
        {
            return ((V12.StaEquation)a).staInternal;
        }

        internal static double GetStationBack(object a)
        {
            return ((V12.StaEquation)a).staBack;
        }

        internal static void SetStationEquationDistance(object a, double b)
        {
            ((Dom.Infrastructure.StationEquation)a).Distance = b;
        }

        internal static double GetStationAhead(object a)
        {
            return ((V12.StaEquation)a).staAhead;
        }

        internal static void SetStationEquationDistanceAhead(object a, double b)
        {
            ((Dom.Infrastructure.StationEquation)a).DistanceAhead = b;
        }

        internal static object GetPropertyValue(object a)
        {
            return ((V12.Property)a).value;
        }

        /// <summary>
        /// A survey matches only when it has a header, the header name matches the expected value,
        /// and it carries items; the header check comes first because the name is read from it.
        /// </summary>
        private bool IsMatchingSurvey(V12.Survey s)
        {
            if (s.SurveyHeader == null)
                return false;
#if OTHER_DOMAIN_VERSION
            if (!qCaeraMCK8ds5xrPqDnB(((V12.SurveyHeader)hucvOUMCYdoZiG5uwtJN(s)).name, Wet5GiMC3dYDIABa2Pj1(17792)))
                return false;
#endif
            // Checked last so GetSurveyFeatures can enumerate Items without a null check.
            return s.Items != null;
        }

#if OTHER_DOMAIN_VERSION
        private IEnumerable<Feature> GetSurveyFeatures(Survey s)
        {
            // Requires Items to be non-null, which IsMatchingSurvey ensures; non-Feature items are
            // skipped by OfType.
#if OTHER_DOMAIN_VERSION
            return s.Items.OfType<Feature>().Where(HasSurveyFeatureCode);
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private bool HasSurveyFeatureCode(Feature f)
        {
            // Plain string equality is ordinal and case-sensitive, and a null code never matches.
#if OTHER_DOMAIN_VERSION
            return f.code == (string)Wet5GiMC3dYDIABa2Pj1(22782);
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private bool MatchesFeatureCodeA(Feature f)
        {
#if OTHER_DOMAIN_VERSION
            return qCaeraMCK8ds5xrPqDnB(CQ2c7XMCddk89TIQKCEG(f), Wet5GiMC3dYDIABa2Pj1(17888));
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private bool MatchesFeatureCodeB(Feature f)
        {
#if OTHER_DOMAIN_VERSION
            return qCaeraMCK8ds5xrPqDnB(CQ2c7XMCddk89TIQKCEG(f), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(17838));
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private bool MatchesFeatureCodeC(Feature f)
        {
#if OTHER_DOMAIN_VERSION
            return qCaeraMCK8ds5xrPqDnB(CQ2c7XMCddk89TIQKCEG(f), Wet5GiMC3dYDIABa2Pj1(9086));
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private bool MatchesFeatureCodeD(Feature f)
        {
#if OTHER_DOMAIN_VERSION
            return(string)CQ2c7XMCddk89TIQKCEG(f) == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13600);
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private bool MatchesFeatureCodeE(Feature f)
        {
#if OTHER_DOMAIN_VERSION
            return(string)CQ2c7XMCddk89TIQKCEG(f) == (string)Wet5GiMC3dYDIABa2Pj1(13622);
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private bool MatchesFeatureCodeF(Feature f)
        {
#if OTHER_DOMAIN_VERSION
            return qCaeraMCK8ds5xrPqDnB(CQ2c7XMCddk89TIQKCEG(f), Wet5GiMC3dYDIABa2Pj1(17816));
#endif
        }
#endif

#if OTHER_VERSION // another version of GetSurfaces(Surfaces); the one built is in LandXml12FileImport.FeaturePredicates.cs
        private IEnumerable<Surface> GetSurfaces(Surfaces s)
        {
            return s.Surface;
        }
#endif

        private IEnumerable<F> GetFaces(Faces f)
        {
            return f.F;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Faces excluded by this test are skipped before splitting, so SplitFace only sees the
        /// faces kept.
        /// </summary>
        private bool IsFaceIncluded(F f)
        {
#if OTHER_DOMAIN_VERSION
            return q4hehQMClVOykSe9ji6H(tWMH8xMCNYnZqCcrLO9f(f));
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private string[] SplitFace(F f)
        {
            // Splits on single spaces without removing empty entries, so repeated spaces in the
            // face text yield empty strings that callers must tolerate.
#if OTHER_DOMAIN_VERSION
            return(string[])EoboFoMCMa88WlTPH3Tb(AXJrcOMCWpPN6UhL5hSg(mgDxFXMCiZ1GZmnuyUVb(f)), new char[]{' '});
#endif

        }
#endif

        private IEnumerable<F> GetFaceEntries(Faces f)
        {
            return f.F;
        }

#if OTHER_DOMAIN_VERSION
        private bool IsFaceEntryIncluded(F f)
        {
#if OTHER_DOMAIN_VERSION
            return q4hehQMClVOykSe9ji6H(tWMH8xMCNYnZqCcrLO9f(f));
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private string[] SplitFaceEntry(F f)
        {
            // The text is trimmed first so leading or trailing spaces do not produce empty first
            // or last entries; a null Text throws here.
#if OTHER_DOMAIN_VERSION
            return(string[])EoboFoMCMa88WlTPH3Tb(f.Text.Trim(), new char[]{' '});
#endif

        }
#endif

        /// <summary>
        /// Items is null when the source element has no children, so check it before enumerating
        /// GetBoundarySourceItems.
        /// </summary>
        private bool HasBoundarySourceItems(SourceData src)
        {
            return src.Items != null;
        }

        private IEnumerable<object> GetBoundarySourceItems(SourceData src)
        {
            return src.Items;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Guards GetBoundaries, whose result is enumerated directly and would throw on null.
        /// </summary>
        private bool HasBoundaries(Boundaries b)
        {
#if OTHER_DOMAIN_VERSION
            return dJew9SMCvNZMJ4b3l4l0(b) != null;
#endif
        }
#endif

        private IEnumerable<Boundary> GetBoundaries(Boundaries b)
        {
            return b.Boundary;
        }

        private bool HasBreaklineSourceItems(SourceData src)
        {
            return src.Items != null;
        }

        private IEnumerable<object> GetBreaklineSourceItems(SourceData src)
        {
            return src.Items;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Guards GetBreaklines in the same way as HasBoundaries guards GetBoundaries.
        /// </summary>
        private bool HasBreaklines(Breaklines b)
        {
#if OTHER_DOMAIN_VERSION
            return CL7umHMCcBFJGi3dn7Ya(b) != null;
#endif
        }
#endif

#if OTHER_VERSION // another version of GetBreaklines; the fuller one is built from LandXml12FileImport.FeaturePredicates.cs
        private IEnumerable<Breakline> GetBreaklines(Breaklines b)
        {
            return b.Breakline;
        }
#endif

#if OTHER_DOMAIN_VERSION
        private bool HasOtherSourceItems(SourceData src)
        {
#if OTHER_DOMAIN_VERSION
            return gwKKSUMCa6ZfdjRjGTiB(src) != null;
#endif
        }
#endif

        private IEnumerable<object> GetOtherSourceItems(SourceData src)
        {
            return src.Items;
        }

        private IEnumerable<Parcel> GetParcels(Parcels p)
        {
            return p.Parcel;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Parcels without this content are skipped before their curves are read.
        /// </summary>
        private bool HasParcelContent(Parcel p)
        {
#if OTHER_DOMAIN_VERSION
            return OLW2VYMCf9vbZCytiInt(p) != null;
#endif
        }
#endif

        private Geometry.Contracts.ICurve GetParcelCurve(CurveInfo c)
        {
            return c.Curve;
        }

#if OTHER_DOMAIN_VERSION
        private bool MatchesFeatureCodeG(Feature f)
        {
#if OTHER_DOMAIN_VERSION
            return qCaeraMCK8ds5xrPqDnB(CQ2c7XMCddk89TIQKCEG(f), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13646));
#endif
        }
#endif

        private IEnumerable<PlanFeature> GetPlanFeatures(PlanFeatures p)
        {
            return p.PlanFeature;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Plan features without this content are skipped before their curves are read.
        /// </summary>
        private bool HasPlanFeatureContent(PlanFeature p)
        {
#if OTHER_DOMAIN_VERSION
            return QfeE1fMCqnPRRgu3Jtq6(p) != null;
#endif
        }
#endif

        private Geometry.Contracts.ICurve GetPlanFeatureCurve(CurveInfo c)
        {
            return c.Curve;
        }

#if OTHER_DOMAIN_VERSION
        private bool MatchesFeatureCodeH(Feature f)
        {
#if OTHER_DOMAIN_VERSION
            return qCaeraMCK8ds5xrPqDnB(CQ2c7XMCddk89TIQKCEG(f), Wet5GiMC3dYDIABa2Pj1(13684));
#endif
        }
#endif
    }
}
