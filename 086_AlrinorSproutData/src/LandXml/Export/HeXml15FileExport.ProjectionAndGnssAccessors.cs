using static Alrinor.Sprout.Math.Units.UnitExtensions;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Data.LandXml;
using HeXml = Alrinor.Sprout.Data.LandXml.HeXml;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Each helper casts its untyped argument straight to the expected type, so passing
        /// anything else throws InvalidCastException at the cast rather than failing quietly; the
        /// reads go against Dom interfaces and the writes against the concrete HeXml V15 classes.
        /// </summary>
        internal static void SetMercatorFalseN(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionMercatorProjection)(a)).falseN = value; }
        /// <summary>
        /// Getters return the domain value unchanged; any unit or angle conversion happens in
        /// separate helpers such as ConvertAngleToUnit, not in the read itself.
        /// </summary>
        internal static double GetMercatorLambda0(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IMercator)(a)).Lambda0); }
        internal static void SetMercatorLambda0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionMercatorProjection)(a)).lambda0 = value; }
        internal static double GetObliqueMercatorFalseE(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)(a)).FalseE); }
        internal static void SetObliqueMercatorFalseE(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)(a)).falseE = value; }
        internal static double GetObliqueMercatorFalseN(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)(a)).FalseN); }
        internal static void SetObliqueMercatorLambda0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)(a)).lambda0 = value; }
        internal static double GetObliqueMercatorPhi0(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)(a)).Phi0); }
        internal static void SetObliqueMercatorPhi0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)(a)).phi0 = value; }
        internal static void SetObliqueMercatorAngle(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)(a)).angle = value; }
        internal static Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind GetObliqueMercatorAngleKind(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)(a)).AngleKind); }
        /// <summary>
        /// This forwards to ToAngleChoiceType so that AngleKind reaches the XML as an
        /// AngleChoiceType value, which carries how the angle of an oblique projection is to be
        /// read.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.AngleChoiceType ConvertToAngleChoiceType(Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind angleKind) { return ToAngleChoiceType(angleKind); }
        internal static void SetObliqueMercatorAngleChoice(object a, Alrinor.Sprout.Data.LandXml.HeXml.V15.AngleChoiceType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)(a)).angleChoice = value; }
        internal static double GetObliqueMercatorScale(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IObliqueMercator)(a)).Scale); }
        internal static void SetObliqueMercatorScale0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)(a)).scale0 = value; }
        internal static double GetPolarStereographicFalseE(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IPolarStereographic)(a)).FalseE); }
        internal static void SetPolarStereographicFalseE(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)(a)).falseE = value; }
        internal static double GetPolarStereographicFalseN(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IPolarStereographic)(a)).FalseN); }
        internal static void SetPolarStereographicFalseN(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)(a)).falseN = value; }
        internal static void SetPolarStereographicLambda0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)(a)).lambda0 = value; }
        internal static double GetPolarStereographicPhi0(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IPolarStereographic)(a)).Phi0); }
        internal static void SetPolarStereographicScale0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)(a)).scale0 = value; }
        internal static object GetTransformationName(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation)(a)).Name); }
        /// <summary>
        /// The cast to String succeeds on null, so a transformation without a name writes a null
        /// name and does not throw.
        /// </summary>
        internal static void SetProjectedTransformationName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectedTransformation)(a)).name = (System.String)b; }
        /// <summary>
        /// The hybrid 3D block must already be the exact V15 nested type; a domain object handed in
        /// here fails the cast.
        /// </summary>
        internal static void SetHybrid3DTransformation(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectedTransformation)(a)).Hybrid3DTransformation = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)b; }
        internal static void SetXmlProjectionName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjection)(a)).name = (System.String)b; }
        internal static object GetProjectionParam(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection)(a)).ProjectionParam); }
        internal static double GetRectifiedSkewedOrthometricFalseE(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)(a)).FalseE); }
        internal static double GetRectifiedSkewedOrthometricFalseN(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)(a)).FalseN); }
        internal static double GetRectifiedSkewedOrthometricLambda0(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)(a)).Lambda0); }
        internal static void SetRectifiedSkewedOrthometricPhi0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)(a)).phi0 = value; }
        internal static double GetRectifiedSkewedOrthometricAngle(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)(a)).Angle); }
        /// <summary>
        /// This converts a raw angle into the requested angular unit through the shared unit
        /// extensions; callers must pass the unit the XML attribute expects, because the setters
        /// store the double exactly as given.
        /// </summary>
        internal static double ConvertAngleToUnit(double a, Alrinor.Sprout.Math.Units.AngularUnit b) { return Alrinor.Sprout.Math.Units.UnitExtensions.ToAngleInUnit(a, b); }
        internal static void SetRectifiedSkewedOrthometricAngle(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)(a)).angle = value; }
        internal static Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind GetRectifiedSkewedOrthometricAngleKind(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)(a)).AngleKind); }
        internal static void SetRectifiedSkewedOrthometricAngleChoice(object a, Alrinor.Sprout.Data.LandXml.HeXml.V15.AngleChoiceType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)(a)).angleChoice = value; }
        /// <summary>
        /// Rectify is a plain bool, not paired with a Specified flag, so serialization may emit it
        /// even when it was never set, as false.
        /// </summary>
        internal static void SetRectifiedSkewedOrthometricRectify(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)(a)).rectify = value; }
        internal static void SetRectifiedSkewedOrthometricScale0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)(a)).scale0 = value; }
        internal static object GetTransformationSetName(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)(a)).Name); }
        internal static Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind GetTransformationSetKind(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)(a)).TransformationSetKind); }
        /// <summary>
        /// This forwards to ToCoordinateSystemType, which picks the XML coordinate system type from
        /// the transformation set kind.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordinateSystemType ConvertToCoordinateSystemType(Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind transformationSetKind) { return ToCoordinateSystemType(transformationSetKind); }
        internal static object GetTransformationSetEllipsoid(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)(a)).Ellipsoid); }
        internal static object GetTransformationSetProjection(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)(a)).Projection); }
        internal static object GetTransformationSetDatumTransformation(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)(a)).DatumTransformation); }
        internal static object GetTransformationSetProjectedTransformation(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)(a)).ProjectedTransformation); }
        internal static object GetOnestepProjection(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IOnestep)(a)).Projection); }
        internal static object GetOnestepOriginalProjectionName(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IOnestep)(a)).OriginalProjectionName); }
        /// <summary>
        /// The suffix comes from the assembly resources, so a localized resource file can change
        /// projection names in the output.
        /// </summary>
        internal static object GetProjectionNameSuffix() { return Alrinor.Sprout.Data.LandXml.Properties.Resources.ProjectionNameSuffix; }
        /// <summary>
        /// Plain string concatenation: a null operand counts as empty, so a null name plus the
        /// suffix yields just the suffix; both arguments must be strings or null, or the cast
        /// throws.
        /// </summary>
        internal static object ConcatStrings(object a, object b) { return ((System.String)a + (System.String)b); }
        /// <summary>
        /// This writes onto the domain Projection, not the XML object, so the domain instance
        /// passed in is changed and shared references see the new parameter.
        /// </summary>
        internal static void SetProjectionParam(object a, object b) { ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection)(a)).ProjectionParam = (Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjectionParam)b; }
        internal static object GetTwostepEllipsoid(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)(a)).Ellipsoid); }
        internal static object GetTwostepProjection(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)(a)).Projection); }
        internal static object GetTwostepOriginalProjectionName(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)(a)).OriginalProjectionName); }
        /// <summary>
        /// Like SetProjectionParam, this changes the domain Projection in place; pair it with
        /// OriginalProjectionName and the suffix to build the exported name.
        /// </summary>
        internal static void SetProjectionName(object a, object b) { ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection)(a)).Name = (System.String)b; }
        internal static object GetTwostepDatumTransformation(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)(a)).DatumTransformation); }
        internal static object GetTwostepOriginalDatumTransformationName(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)(a)).OriginalDatumTransformationName); }
        /// <summary>
        /// The datum transformation suffix also comes from resources and is appended the same way
        /// as the projection suffix.
        /// </summary>
        internal static object GetDatumTransformationNameSuffix() { return Alrinor.Sprout.Data.LandXml.Properties.Resources.DatumTransformationNameSuffix; }
        /// <summary>
        /// This renames the domain Transformation in place, and every holder of that transformation
        /// sees the new name.
        /// </summary>
        internal static void SetTransformationName(object a, object b) { ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)(a)).Name = (System.String)b; }
        internal static void SetTransformationParam(object a, object b) { ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)(a)).TransformationParam = (Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam)b; }
        internal static void SetGeoidModel(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystem)(a)).GeoidModel = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemGeoidModel)b; }
        internal static Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind GetResidualDistributionKind(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)(a)).ResidualDistributionKind); }
        /// <summary>
        /// This forwards to ToResidualDistrKindType, which maps the residual distribution kind onto
        /// the XML enumeration.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.ResidualDistrKindType ConvertToResidualDistrKindType(Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind) { return ToResidualDistrKindType(residualDistributionKind); }
        internal static double GetTransverseMercatorFalseE(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)(a)).FalseE); }
        internal static void SetTransverseMercatorFalseE(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)(a)).falseE = value; }
        internal static double GetTransverseMercatorFalseN(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)(a)).FalseN); }
        internal static void SetTransverseMercatorFalseN(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)(a)).falseN = value; }
        internal static void SetTransverseMercatorLambda0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)(a)).lambda0 = value; }
        internal static double GetTransverseMercatorPhi0(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)(a)).Phi0); }
        internal static void SetTransverseMercatorPhi0(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)(a)).phi0 = value; }
        internal static void SetTransverseMercatorZoneWidth(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)(a)).zoneWidth = value; }
        internal static double GetTransverseMercatorScale(object a) { return (((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)(a)).Scale); }
        internal static object GetFeatureId(object a) { return (((Alrinor.Sprout.Dom.Features.IFeature)(a)).FeatureId); }
        internal static object GetFeatureShape(object a) { return (((Alrinor.Sprout.Dom.Features.IFeature)(a)).Shape); }
        /// <summary>
        /// Items is the untyped choice array from the V12 schema, so the serializer must know every
        /// element type placed in it, or writing fails at run time.
        /// </summary>
        internal static void SetParcelItems(object a, object b) { ((Alrinor.Sprout.Data.LandXml.V12.Parcel)(a)).Items = (object[])b; }
        internal static void SetPlanFeatureName(object a, object b) { ((Alrinor.Sprout.Data.LandXml.V12.PlanFeature)(a)).name = (System.String)b; }
        internal static void SetParcelAreaCode(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLParcel)(a)).AreaCode = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLParcelAreaCode)b; }
        /// <summary>
        /// The count only works on an ICollection of Image; a plain enumerable fails the cast, and
        /// callers can use zero to skip writing an OnboardImages element.
        /// </summary>
        internal static int GetImageCount(object a) { return (((System.Collections.Generic.ICollection<Alrinor.Sprout.Dom.Imaging.Image>)(a)).Count); }
        /// <summary>
        /// ToArray copies the list, so adding to the list afterwards does not reach the array
        /// already assigned to the parcel or feature.
        /// </summary>
        internal static object DocFileRefsToArray(object a) { return (((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.V12.DocFileRef>)(a)).ToArray()); }
        internal static void SetParcelOnboardImages(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLParcel)(a)).OnboardImages = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef[])b; }
        internal static void SetPlanFeatureLineCode(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPlanFeature)(a)).LineCode = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPlanFeatureLineCode)b; }
        internal static void SetPlanFeatureOnboardImages(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPlanFeature)(a)).OnboardImages = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef[])b; }
        /// <summary>
        /// Satellite counts are int in the domain but ulong in the XML; a negative int converted
        /// with an unchecked cast wraps to a very large ulong, so callers must keep counts at zero
        /// or above.
        /// </summary>
        internal static int GetSvAvailableCount(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo)(a)).SvAvailableCount); }
        /// <summary>
        /// GPS tracked and used counts have no Specified flag and are always written, while GLONASS
        /// and Galileo counts are written only when their Specified flag is set.
        /// </summary>
        internal static void SetGpsSatTracked(object a, ulong value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)(a)).GPSSatTracked = value; }
        internal static int GetSvUsedCount(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo)(a)).SvUsedCount); }
        internal static void SetGpsSatUsed(object a, ulong value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)(a)).GPSSatUsed = value; }
        internal static object GetGlonassSvInfo(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)(a)).GlonassSvInfo); }
        /// <summary>
        /// Setting the count alone does not emit it; SetGlonassSatTrackedSpecified must also be
        /// called with true, or the serializer omits the attribute.
        /// </summary>
        internal static void SetGlonassSatTracked(object a, ulong value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)(a)).GLONASSSatTracked = value; }
        internal static void SetGlonassSatTrackedSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)(a)).GLONASSSatTrackedSpecified = value; }
        /// <summary>
        /// Only the Specified flag for the used count is exposed here; the matching value must be
        /// set elsewhere, or the element is written with its default of zero.
        /// </summary>
        internal static void SetGlonassSatUsedSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)(a)).GLONASSSatUsedSpecified = value; }
        internal static object GetGalileoSvInfo(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)(a)).GalileoSvInfo); }
        /// <summary>
        /// Galileo follows the same rule as GLONASS: the value takes effect only together with its
        /// Specified flag.
        /// </summary>
        internal static void SetGalileoSatTracked(object a, ulong value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)(a)).GALILEOSatTracked = value; }
        internal static void SetGalileoSatTrackedSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)(a)).GALILEOSatTrackedSpecified = value; }
        internal static void SetGalileoSatUsedSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)(a)).GALILEOSatUsedSpecified = value; }
        /// <summary>
        /// The cast needs a concrete List of GNSSBaseline; other collection types throw.
        /// </summary>
        internal static int GetBaselineCount(object a) { return (((System.Collections.Generic.List<Alrinor.Sprout.Dom.Gnss.GNSSBaseline>)(a)).Count); }
        /// <summary>
        /// IdNoThrow is the non-throwing form of Id, for objects that may have no identifier; GetId
        /// should be used only where an id is sure to exist.
        /// </summary>
        internal static object GetIdNoThrow(object a) { return (Alrinor.Sprout.Model.MetadataProviderExtensions.IdNoThrow((Alrinor.Sprout.Model.IMetadataProvider)a)); }
#if OTHER_VERSION // another version of GetTechnicalPoint; the fuller one is built from HeXml15FileExport.TraverseAndRoadAccessors.cs
        internal static object GetTechnicalPoint(object a) { return (((Alrinor.Sprout.Dom.ISetup)(a)).TechnicalPoint); }
#endif
        internal static object GetId(object a) { return (Alrinor.Sprout.Model.MetadataProviderExtensions.Id((Alrinor.Sprout.Model.IMetadataProvider)a)); }
        internal static void SetGpsPosition(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetup)(a)).GPSPosition = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPosition)b; }
        /// <summary>
        /// This disposes whatever is passed; the caller must be done with the object and must not
        /// use it afterwards.
        /// </summary>
        internal static void DisposeObject(object a) { ((System.IDisposable)a).Dispose(); }
        /// <summary>
        /// The list is copied into the GPSSetup array, so the survey keeps the setups present when
        /// this ran.
        /// </summary>
        internal static object GpsSetupsToArray(object a) { return (((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetup>)(a)).ToArray()); }
        internal static void SetSurveyGpsSetup(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurvey)(a)).GPSSetup = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetup[])b; }
        internal static object GetDataSource(object a) { return (((Alrinor.Sprout.Dom.Groupable)(a)).DataSource); }
        internal static void SetSurveyCreator(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurvey)(a)).Creator = (System.String)b; }
        internal static void SetSurveyDescription(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurvey)(a)).Description1 = (System.String)b; }
        /// <summary>
        /// DOP is read from the concrete GNSSBaseline, not from an interface, so only that class is
        /// accepted.
        /// </summary>
        internal static object GetBaselineDop(object a) { return (((Alrinor.Sprout.Dom.Gnss.GNSSBaseline)(a)).DOP); }
        internal static double GetGdop(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)(a)).GDOP); }
        internal static void SetGdop(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)(a)).GDOP = value; }
        internal static void SetGdopSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)(a)).GDOPSpecified = value; }
        /// <summary>
        /// HDOP has no Specified setter here, unlike GDOP, PDOP, TDOP and VDOP, so it is written
        /// whenever the quality element is written.
        /// </summary>
        internal static double GetHdop(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)(a)).HDOP); }
        internal static void SetHdop(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)(a)).HDOP = value; }
        internal static double GetPdop(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)(a)).PDOP); }
        internal static void SetPdop(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)(a)).PDOP = value; }
        internal static void SetPdopSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)(a)).PDOPSpecified = value; }
        internal static double GetTdop(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)(a)).TDOP); }
        internal static void SetTdop(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)(a)).TDOP = value; }
        internal static void SetTdopSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)(a)).TDOPSpecified = value; }
        internal static double GetVdop(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)(a)).VDOP); }
        internal static void SetVdop(object a, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)(a)).VDOP = value; }
        internal static void SetVdopSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)(a)).VDOPSpecified = value; }
        /// <summary>
        /// This returns the GNSS instrument setup behind a measurement, if any; the rover info and
        /// network details below are read from that result.
        /// </summary>
        internal static object GetSourceGnssInstrumentSetup(object a) { return (Alrinor.Sprout.Dom.MeasurementExtensions.SourceGNSSInstrumentSetup((Alrinor.Sprout.Dom.IMeasurement)a)); }
        internal static void SetRtkReferenceRef(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)(a)).referenceRef = (System.String)b; }
        internal static object GetRtkRoverInfo(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup)(a)).RtkRoverInfo); }
        internal static int GetRtkPositionCount(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo)(a)).PositionCount); }
        /// <summary>
        /// numRTKPositionUsed and its Specified flag are separate; both must be set for the count
        /// to reach the output.
        /// </summary>
        internal static void SetNumRtkPositionUsedSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)(a)).numRTKPositionUsedSpecified = value; }
        internal static void SetNumRtkPositionUsed(object a, int value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)(a)).numRTKPositionUsed = value; }
        internal static void SetNumRefStationUsedSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)(a)).numRefStationUsedSpecified = value; }
        /// <summary>
        /// The reference station count is read here, but only its Specified flag has a setter in
        /// this group.
        /// </summary>
        internal static int GetReferenceStationCount(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo)(a)).ReferenceStationCount); }
        internal static Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat GetCorrectionMessageFormat(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo)(a)).MessageFormat); }
        /// <summary>
        /// This forwards to ToGNSSRTKFormat, which maps the correction message format onto the XML
        /// RTK format enumeration.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.GNSSRTKFormat ConvertToGnssRtkFormat(Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat correctionMessageFormat) { return ToGNSSRTKFormat(correctionMessageFormat); }
        internal static object GetGpuid(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)(a)).GPUID); }
        internal static void SetRtkGpuid(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)(a)).GPUID = (System.String)b; }
        /// <summary>
        /// IPAddress is read, but none of the RTK setters here takes it.
        /// </summary>
        internal static object GetIpAddress(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)(a)).IPAddress); }
        internal static object GetMountPoint(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)(a)).MountPoint); }
        internal static void SetRtkMountpoint(object a, object b) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)(a)).mountpoint = (System.String)b; }
        /// <summary>
        /// Port is written only when portSpecified is true; without the flag, a value set by
        /// SetRtkPort is dropped from the output.
        /// </summary>
        internal static void SetRtkPortSpecified(object a, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)(a)).portSpecified = value; }
        internal static int GetPort(object a) { return (((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)(a)).Port); }
        /// <summary>
        /// The int port widens to long without loss, so every value of the domain port fits the XML
        /// field.
        /// </summary>
        internal static void SetRtkPort(object a, long value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)(a)).port = value; }
    }
}
