using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// These static helpers read from the domain coordinate-system interfaces and write to the
        /// generated HeXml 1.9 classes. Each one takes `object` and casts it, so passing an
        /// instance of the wrong type throws InvalidCastException at the call rather than at
        /// compile time.
        /// </summary>
        internal static void SetLambertWithoutScaleFalseEasting(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).falseE = value; }
        /// <summary>
        /// The getters read the ILambert2 interface and the setters write the Lambert-without-scale
        /// element. Which source value goes into which target field is decided by the caller.
        /// </summary>
        internal static double GetLambert2FalseNorthing(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2)a).FalseN; }
        internal static void SetLambertWithoutScaleFalseNorthing(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).falseN = value; }
        internal static void SetLambertWithoutScaleLambda0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).lambda0 = value; }
        internal static double GetLambert2Phi0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2)a).Phi0; }
        internal static void SetLambertWithoutScalePhi0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).phi0 = value; }
        internal static void SetLambertWithoutScalePhi1(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).phi1 = value; }
        internal static double GetLambert2Phi2(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2)a).Phi2; }
        internal static void SetLambertWithoutScalePhi2(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).phi2 = value; }
        /// <summary>
        /// These getters read ILambert, while the setters below write the conformal-conic element,
        /// which has a scale0 field. The without-scale element above has no scale field.
        /// </summary>
        internal static double GetLambertFalseEasting(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert)a).FalseE; }
        internal static void SetLambertConformalConicFalseEasting(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)a).falseE = value; }
        internal static double GetLambertFalseNorthing(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert)a).FalseN; }
        internal static void SetLambertConformalConicFalseNorthing(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)a).falseN = value; }
        internal static double GetLambertLambda0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert)a).Lambda0; }
        internal static double GetLambertPhi0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert)a).Phi0; }
        internal static double GetLambertPhi(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert)a).Phi; }
        internal static double GetLambertScale(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert)a).Scale; }
        /// <summary>
        /// The caller decides what value goes into scale0. This setter only assigns it.
        /// </summary>
        internal static void SetLambertConformalConicScale0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)a).scale0 = value; }
        internal static double GetMercatorFalseEasting(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IMercator)a).FalseE; }
        internal static void SetMercatorFalseEasting(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionMercatorProjection)a).falseE = value; }
        internal static double GetMercatorFalseNorthing(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IMercator)a).FalseN; }
        internal static void SetMercatorFalseNorthing(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionMercatorProjection)a).falseN = value; }
        internal static double GetMercatorLambda0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IMercator)a).Lambda0; }
        /// <summary>
        /// The oblique Mercator angle travels in two parts: the numeric angle and an AngleKind. The
        /// kind is converted separately through ConvertAngleKind and written to angleChoice, so a
        /// reader can interpret the number.
        /// </summary>
        internal static double GetObliqueMercatorFalseEasting(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)a).FalseE; }
        internal static void SetObliqueMercatorFalseEasting(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).falseE = value; }
        internal static double GetObliqueMercatorFalseNorthing(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)a).FalseN; }
        internal static void SetObliqueMercatorFalseNorthing(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).falseN = value; }
        internal static double GetObliqueMercatorLambda0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)a).Lambda0; }
        internal static void SetObliqueMercatorLambda0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).lambda0 = value; }
        internal static double GetObliqueMercatorPhi0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)a).Phi0; }
        internal static double GetObliqueMercatorAngle(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)a).Angle; }
        internal static void SetObliqueMercatorAngle(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).angle = value; }
        /// <summary>
        /// This returns the domain enum. It has to pass through ConvertAngleKind before
        /// SetObliqueMercatorAngleChoice accepts it.
        /// </summary>
        internal static Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind GetObliqueMercatorAngleKind(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)a).AngleKind; }
        /// <summary>
        /// This forwards to ToAngleChoiceType. Any mapping rules, including handling of unmapped
        /// values, live there.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.AngleChoiceType ConvertAngleKind(Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind angleKind) { return ToAngleChoiceType(angleKind); }
        internal static void SetObliqueMercatorAngleChoice(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.AngleChoiceType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).angleChoice = value; }
        internal static void SetObliqueMercatorScale0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).scale0 = value; }
        internal static double GetPolarStereographicFalseEasting(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IPolarStereographic)a).FalseE; }
        internal static double GetPolarStereographicFalseNorthing(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IPolarStereographic)a).FalseN; }
        internal static void SetPolarStereographicFalseNorthing(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).falseN = value; }
        internal static double GetPolarStereographicLambda0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IPolarStereographic)a).Lambda0; }
        internal static void SetPolarStereographicLambda0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).lambda0 = value; }
        internal static double GetPolarStereographicPhi0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IPolarStereographic)a).Phi0; }
        internal static double GetPolarStereographicScale(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IPolarStereographic)a).Scale; }
        internal static void SetPolarStereographicScale0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).scale0 = value; }
        /// <summary>
        /// The `(string)b` cast accepts null, so a null name is stored as null rather than
        /// throwing.
        /// </summary>
        internal static void SetProjectedTransformationName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformation)a).name = (string)b; }
        /// <summary>
        /// The argument must already be the generated Hybrid3DTransformation type. A domain object
        /// here fails the cast.
        /// </summary>
        internal static void SetProjectedTransformationHybrid3D(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformation)a).Hybrid3DTransformation = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)b; }
        internal static object GetProjectionName(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection)a).Name; }
        internal static void SetProjectionName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjection)a).name = (string)b; }
        /// <summary>
        /// This returns the domain projection parameters unchanged. They still need converting
        /// before SetProjectionItem can store them in the XML element.
        /// </summary>
        internal static object GetProjectionParam(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection)a).ProjectionParam; }
        /// <summary>
        /// Item is typed as object, so no cast checks what is stored. The serializer must recognise
        /// the runtime type when the document is written.
        /// </summary>
        internal static void SetProjectionItem(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjection)a).Item = b; }
        /// <summary>
        /// These wrappers expose the parameter factories through the same `object`-in, `object`-out
        /// signature as the other helpers.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CreateCustomizedProjectionParameters guarded
        internal static object CallCreateCustomizedProjectionParameters(object a) { return CreateCustomizedProjectionParameters(a); }
#endif
        internal static object CallCreateUtmProjectionParameters(object a) { return CreateUtmProjectionParameters(a); }
        internal static double GetRsoFalseEasting(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).FalseE; }
        internal static double GetRsoFalseNorthing(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).FalseN; }
        internal static void SetRsoFalseNorthing(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).falseN = value; }
        internal static double GetRsoLambda0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).Lambda0; }
        internal static void SetRsoLambda0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).lambda0 = value; }
        internal static void SetRsoPhi0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).phi0 = value; }
        internal static double GetRsoAngle(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).Angle; }
        /// <summary>
        /// This converts an angle value into the given AngularUnit through the shared units
        /// extension. The target unit is supplied by the caller.
        /// </summary>
        internal static double ConvertAngleToUnit(double a, Alrinor.Sprout.Math.Units.AngularUnit b) { return Alrinor.Sprout.Math.Units.UnitExtensions.ToAngleInUnit(a, b); }
        internal static void SetRsoAngle(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).angle = value; }
        /// <summary>
        /// Rectify is a plain bool, so it is always written. There is no Specified flag to leave it
        /// out.
        /// </summary>
        internal static bool GetRsoRectify(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).Rectify; }
        internal static void SetRsoRectify(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).rectify = value; }
        internal static void SetRsoScale0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).scale0 = value; }
        internal static object GetTransformationSetName(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)a).Name; }
        internal static void SetCoordinateSystemName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)a).name = (string)b; }
        internal static Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind GetTransformationSetKind(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)a).TransformationSetKind; }
        internal static void SetCoordinateSystemType(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateSystemType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)a).type = value; }
        /// <summary>
        /// Under XmlSerializer conventions the `type` attribute is emitted only while typeSpecified
        /// is true. Setting type alone leaves it out of the file.
        /// </summary>
        internal static void SetCoordinateSystemTypeSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)a).typeSpecified = value; }
        internal static object GetTransformationSetEllipsoid(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)a).Ellipsoid; }
        internal static object GetTransformationSetProjection(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)a).Projection; }
        internal static object GetTransformationSetDatumTransformation(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)a).DatumTransformation; }
        internal static object GetTransformationSetProjectedTransformation(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)a).ProjectedTransformation; }
        internal static object GetOnestepProjection(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IOnestep)a).Projection; }
        internal static object GetOnestepOriginalProjectionName(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IOnestep)a).OriginalProjectionName; }
        /// <summary>
        /// The resource suffix is appended to a projection name. ConcatStrings joins the two, and a
        /// null argument to string.Concat counts as an empty string, so a missing original name
        /// still yields the suffix alone.
        /// </summary>
        internal static object GetProjectionNameSuffix() { return Alrinor.Sprout.Data.LandXml.Properties.Resources.ProjectionNameSuffix; }
        internal static object ConcatStrings(object a, object b) { return string.Concat((string)a, (string)b); }
        /// <summary>
        /// This writes onto the concrete Projection class, not the IProjection interface, so only
        /// instances of that class, or classes derived from it, can be updated.
        /// </summary>
        internal static void SetProjectionParam(object a, object b) { ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection)a).ProjectionParam = (Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjectionParam)b; }
        internal static object GetTwostepEllipsoid(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)a).Ellipsoid; }
        internal static object GetTwostepOriginalProjectionName(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)a).OriginalProjectionName; }
        internal static object GetTwostepProjection(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)a).Projection; }
        internal static object GetTwostepDatumTransformation(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)a).DatumTransformation; }
        internal static object GetTwostepOriginalDatumTransformationName(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)a).OriginalDatumTransformationName; }
        /// <summary>
        /// This suffix is combined with OriginalDatumTransformationName in the same way the
        /// projection suffix is combined above.
        /// </summary>
        internal static object GetDatumTransformationNameSuffix() { return Alrinor.Sprout.Data.LandXml.Properties.Resources.DatumTransformationNameSuffix; }
        /// <summary>
        /// Like SetProjectionParam, this requires the concrete Transformation class.
        /// </summary>
        internal static void SetTransformationName(object a, object b) { ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)a).Name = (string)b; }
        internal static void SetTransformationParam(object a, object b) { ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)a).TransformationParam = (Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam)b; }
        internal static object GetTransformationSetGeoidModel(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)a).GeoidModel; }
        internal static Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind GetTransformationSetResidualDistributionKind(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)a).ResidualDistributionKind; }
        /// <summary>
        /// This forwards to ToResidualDistrKindType, where the enum mapping itself is defined.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.ResidualDistrKindType ConvertResidualDistributionKind(Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind) { return ToResidualDistrKindType(residualDistributionKind); }
        internal static void SetCoordinateSystemResidualDistributionKind(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.ResidualDistrKindType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)a).residualDistributionKind = value; }
        internal static double GetTransverseMercatorFalseEasting(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)a).FalseE; }
        internal static void SetTransverseMercatorFalseNorthing(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).falseN = value; }
        internal static double GetTransverseMercatorLambda0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)a).Lambda0; }
        internal static double GetTransverseMercatorPhi0(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)a).Phi0; }
        internal static void SetTransverseMercatorPhi0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).phi0 = value; }
        internal static double GetTransverseMercatorZoneWidth(object a) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)a).ZoneWidth; }
        internal static void SetTransverseMercatorZoneWidth(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).zoneWidth = value; }
        /// <summary>
        /// This returns a shared singleton comparer instance rather than creating a new one.
        /// </summary>
        internal static object GetChipWindowComparer() { return Alrinor.Sprout.Dom.Imaging.ChipWindowComparer.Instance; }
        internal static object GetLandXmlFileName() { return LandXmlFile.LandXmlFileName; }
        /// <summary>
        /// Path.GetDirectoryName returns null for a root path or a null input. Callers combining
        /// the result must allow for that.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CS0120 An object reference is required for the non-static field, method, or p
        internal static object GetDirectoryName(object a) { return Path.GetDirectoryName((string)a); }
#endif
        internal static object GetCatalog(object a) { return ((Alrinor.Sprout.Data.DataContext)a).Catalog; }
        /// <summary>
        /// The argument must be an IPersistenceCatalog, for example the value returned by
        /// GetCatalog.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CreateProject missing
        internal static object CallCreateProject(object a) { return CreateProject((Alrinor.Sprout.Workspace.IPersistenceCatalog)a); }
#endif
        internal static object GetOptions(object a) { return ((Alrinor.Sprout.Data.DataContext)a).Options; }
        internal static void SetPlanFeatures(object a, object b) { ((Alrinor.Sprout.Data.LandXml.V12.PlanFeatures)a).PlanFeature = (Alrinor.Sprout.Data.LandXml.V12.PlanFeature[])b; }
        /// <summary>
        /// This calls the base LandXml12FileExport implementation through a cast. Surfaces are
        /// built in the 1.2 model and then attached through SetSurfaces.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CS1540 Cannot access protected member 'LandXml12FileExport.CreateSurfaces(ICa
        internal static void CallCreateSurfaces(object a, object b) { ((Alrinor.Sprout.Data.LandXml.Export.LandXml12FileExport)a).CreateSurfaces((Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit)b); }
#endif
        /// <summary>
        /// Surfaces are held in a dictionary keyed by string, so each key appears at most once and
        /// the count covers unique keys.
        /// </summary>
        internal static int GetSurfaceCount(object a) { return ((Dictionary<string, Alrinor.Sprout.Data.LandXml.V12.Surface>)a).Count; }
        internal static void SetSurfaces(object a, object b) { ((Alrinor.Sprout.Data.LandXml.V12.Surfaces)a).Surface = (Alrinor.Sprout.Data.LandXml.V12.Surface[])b; }
        internal static void SetHexagonPlanFeatures(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)a).PlanFeature = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeature[])b; }
        internal static void SetHexagonParcels(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)a).Parcel = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLParcel[])b; }
        /// <summary>
        /// ToArray copies the list. Items added to the list afterwards do not reach the array
        /// already assigned to the document.
        /// </summary>
        internal static object AlignmentsToArray(object a) { return ((List<Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLAlignments>)a).ToArray(); }
        internal static void SetHexagonAlignments(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)a).Alignments = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLAlignments[])b; }
        internal static object SurveysToArray(object a) { return ((List<Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurvey>)a).ToArray(); }
        internal static void SetHexagonSurveys(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)a).Survey = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLSurvey[])b; }
        /// <summary>
        /// This reads the existing ApplicationResults. It must be assigned before
        /// SetApplicationTraverses is given the result, or that cast receives null and the
        /// assignment throws NullReferenceException.
        /// </summary>
        internal static object GetApplicationResults(object a) { return ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)a).ApplicationResults; }
        internal static object TraversesToArray(object a) { return ((List<Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationTraverse>)a).ToArray(); }
        internal static void SetApplicationTraverses(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResults)a).ApplicationTraverse = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLApplicationResultsApplicationTraverse[])b; }
        internal static void SetHexagonCodelists(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)a).Codelist = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCodelist[])b; }
        internal static void SetHexagonFreeCodes(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)a).FreeCodes = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLFreeCode[])b; }
        internal static void SetHexagonPoints(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)a).Point = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPoint[])b; }
        /// <summary>
        /// The argument must implement IDisposable. Disposal should come after the last use of the
        /// object.
        /// </summary>
        internal static void DisposeObject(object a) { ((IDisposable)a).Dispose(); }
        /// <summary>
        /// The cast is to List&lt;object&gt; exactly. A List of any other element type fails it.
        /// </summary>
        internal static int GetListCount(object a) { return ((List<object>)a).Count; }
#if OTHER_VERSION // another version of ConvertCoordinateSystemKind; the fuller one is built from HeXml19FileExport.CodeAndCsAccessors.cs
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordSysKind ConvertCoordinateSystemKind(Alrinor.Sprout.Dom.CoordinateSystemKind coordinateSystemKind) { return ToCoordSysKind(coordinateSystemKind); }
#endif
        /// <summary>
        /// The original coordinate-system kind, geodetic datum and height kind are recorded on the
        /// coordinates element so the source reference frame travels with the values.
        /// </summary>
        internal static void SetOriginalCoordSysKind(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordSysKind value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinates)a).originalCoordSysKind = value; }
        internal static Alrinor.Sprout.Dom.GeodeticDatumKind GetGeodeticDatum(object a) { return ((Alrinor.Sprout.Dom.ICoordinateReferenceSystem)a).GeodeticDatum; }
#if OTHER_VERSION // another version of ConvertGeodeticDatumKind; the fuller one is built from HeXml19FileExport.CodeAndCsAccessors.cs
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKind ConvertGeodeticDatumKind(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind) { return ToGeodeticDatumKind(geodeticDatumKind); }
#endif
        internal static void SetOriginalGeodeticDatumKind(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKind value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinates)a).originalGeodeticDatumKind = value; }
        internal static void SetOriginalHeightKind(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.HeightKindType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateTypeCoordinates)a).originalHeightKind = value; }
        internal static object GetAnnotation1(object a) { return ((Alrinor.Sprout.Dom.IPointInfo)a).Annotation1; }
        internal static void SetAnnotation1(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointAnnotations)a).annotation1 = (string)b; }
        internal static object GetAnnotation2(object a) { return ((Alrinor.Sprout.Dom.IPointInfo)a).Annotation2; }
        internal static void SetAnnotation3(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointAnnotations)a).annotation3 = (string)b; }
        internal static object GetAnnotation4(object a) { return ((Alrinor.Sprout.Dom.IPointInfo)a).Annotation4; }
        internal static void SetAnnotation4(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointAnnotations)a).annotation4 = (string)b; }
        /// <summary>
        /// HasXY and HasZ are checked separately, so a position can export planar values without a
        /// height, or the reverse.
        /// </summary>
        internal static bool PositionHasXY(object a) { return Alrinor.Sprout.Dom.PositionExtensions.HasXY((Alrinor.Sprout.Dom.IPosition)a); }
        internal static void SetCartesianX(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CartesianCoordinateType)a).x = value; }
        internal static bool PositionHasZ(object a) { return Alrinor.Sprout.Dom.PositionExtensions.HasZ((Alrinor.Sprout.Dom.IPosition)a); }
        internal static void SetCartesianZ(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.CartesianCoordinateType)a).z = value; }
        /// <summary>
        /// Under XmlSerializer conventions lat and lon are written only while their Specified flags
        /// are true. Each value and its flag have to be set together, or the coordinate is silently
        /// dropped.
        /// </summary>
        internal static void SetLatSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticCoordinateType)a).latSpecified = value; }
        internal static void SetLat(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticCoordinateType)a).lat = value; }
        internal static void SetLonSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticCoordinateType)a).lonSpecified = value; }
        internal static void SetLon(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticCoordinateType)a).lon = value; }
    }
}
