using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;


namespace Alrinor.Sprout.Data.LandXml.Export
{
	using Int = System.Int32;
	using DateTime = System.DateTime;

	internal sealed partial class HeXml16FileExport : LandXml12FileExport
	{
		#region V1.6 Coordinate Systems
		/// <summary>
		/// Each helper takes its target as object and casts it to one concrete type, so passing any
		/// other type throws InvalidCastException instead of being skipped. Getters read from the
		/// Dom interfaces and setters write into the generated HeXml.V16 records; the two sides are
		/// never the same object.
		/// </summary>
		internal static double GetPolarStereographicFalseE(object a) => ((Dom.CoordinateSystems.Projections.IPolarStereographic)a).FalseE;
		/// <summary>
		/// Polar stereographic setters exist only for falseE, falseN and lambda0 here, while
		/// getters exist for FalseE, Lambda0, Phi0 and Scale. No Phi0 or scale setter for this
		/// projection appears among these helpers.
		/// </summary>
		internal static void SetPolarStereographicProjectionFalseE(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).falseE = value;
		internal static void SetPolarStereographicProjectionFalseN(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).falseN = value;
		internal static double GetPolarStereographicLambda0(object a) => ((Dom.CoordinateSystems.Projections.IPolarStereographic)a).Lambda0;
		internal static void SetPolarStereographicProjectionLambda0(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).lambda0 = value;
		internal static double GetPolarStereographicPhi0(object a) => ((Dom.CoordinateSystems.Projections.IPolarStereographic)a).Phi0;
		internal static double GetPolarStereographicScale(object a) => ((Dom.CoordinateSystems.Projections.IPolarStereographic)a).Scale;

		/// <summary>
		/// Returns object so the result can be handed to whichever parameter mapping fits the
		/// concrete transformation type without the caller naming that type.
		/// </summary>
		internal static object GetTransformationParam(object a) => ((Dom.CoordinateSystems.Transformations.ITransformation)a).TransformationParam;
		/// <summary>
		/// The cast to String throws when b holds a non-string value; a null b passes through and
		/// leaves name null.
		/// </summary>
		internal static void SetProjectedTransformationName(object a, object b) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectedTransformation)a).name = (String)b;
		internal static void SetProjectedTransformationHybrid3DTransformation(object a, object b) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectedTransformation)a).Hybrid3DTransformation = (HeXml.V16.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)b;

		internal static object GetProjectionName(object a) => ((Dom.CoordinateSystems.Projections.IProjection)a).Name;
		internal static void SetCoordinateSystemProjectionName(object a, object b) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjection)a).name = (String)b;
		internal static object GetProjectionParam(object a) => ((Dom.CoordinateSystems.Projections.IProjection)a).ProjectionParam;
		/// <summary>
		/// Wrappers like this one only forward to the private builder, so the builder can be passed
		/// around as a plain object-to-object function.
		/// </summary>
		internal static object CallCreateCustomizedProjectionParameters(object a) => CreateCustomizedProjectionParameters(a);
		internal static object CallCreateUtmProjectionParameters(object a) => CreateUtmProjectionParameters(a);

		internal static double GetRectifiedSkewedOrthometricFalseE(object a) => ((Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).FalseE;
		internal static void SetRectifiedSkewedOrthometricProjectionFalseE(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).falseE = value;
		internal static double GetRectifiedSkewedOrthometricFalseN(object a) => ((Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).FalseN;
		internal static void SetRectifiedSkewedOrthometricProjectionFalseN(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).falseN = value;
		internal static double GetRectifiedSkewedOrthometricLambda0(object a) => ((Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).Lambda0;
		internal static void SetRectifiedSkewedOrthometricProjectionLambda0(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).lambda0 = value;
		internal static double GetRectifiedSkewedOrthometricPhi0(object a) => ((Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).Phi0;
		internal static void SetRectifiedSkewedOrthometricProjectionPhi0(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).phi0 = value;
		/// <summary>
		/// Converts the angle value into the given angular unit before it is written; the caller
		/// chooses which unit the file expects.
		/// </summary>
		internal static double ConvertToAngleInUnit(double a, AngularUnit b) => a.ToAngleInUnit(b);
		/// <summary>
		/// This setter writes the value unchanged, so any unit conversion has to happen before it
		/// is called.
		/// </summary>
		internal static void SetRectifiedSkewedOrthometricProjectionAngle(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).angle = value;
		internal static bool GetRectifiedSkewedOrthometricRectify(object a) => ((Dom.CoordinateSystems.Projections.IRectifiedSkewedOrthometric)a).Rectify;
		internal static void SetRectifiedSkewedOrthometricProjectionRectify(object a, bool value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).rectify = value;
		internal static void SetRectifiedSkewedOrthometricProjectionScale0(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).scale0 = value;

		internal static void SetCoordinateSystemName(object a, object b) => ((HeXml.V16.HexagonLandXMLCoordinateSystem)a).name = (String)b;
		/// <summary>
		/// The kind read here is mapped through CallToCoordinateSystemType before it is stored,
		/// because the Dom enum and the file enum are separate types.
		/// </summary>
		internal static Dom.CoordinateSystems.TransformationSetKind GetTransformationSetKind(object a) => ((Dom.CoordinateSystems.ITransformationSet)a).TransformationSetKind;
		internal static HeXml.V16.CoordinateSystemType CallToCoordinateSystemType(Dom.CoordinateSystems.TransformationSetKind transformationSetKind) => ToCoordinateSystemType(transformationSetKind);
		/// <summary>
		/// In the generated record, type is only written out when typeSpecified is true, so
		/// SetCoordinateSystemTypeSpecified has to be set as well or the value is dropped.
		/// </summary>
		internal static void SetCoordinateSystemType(object a, HeXml.V16.CoordinateSystemType value) => ((HeXml.V16.HexagonLandXMLCoordinateSystem)a).type = value;
		internal static void SetCoordinateSystemTypeSpecified(object a, bool value) => ((HeXml.V16.HexagonLandXMLCoordinateSystem)a).typeSpecified = value;
		internal static object GetTransformationSetEllipsoid(object a) => ((Dom.CoordinateSystems.ITransformationSet)a).Ellipsoid;
		internal static object GetTransformationSetDatumTransformation(object a) => ((Dom.CoordinateSystems.ITransformationSet)a).DatumTransformation;
		internal static object GetTransformationSetProjectedTransformation(object a) => ((Dom.CoordinateSystems.ITransformationSet)a).ProjectedTransformation;
		internal static object GetOnestepProjection(object a) => ((Dom.CoordinateSystems.Transformations.IOnestep)a).Projection;
		internal static object GetTransformationSetName(object a) => ((Dom.CoordinateSystems.ITransformationSet)a).Name;
		/// <summary>
		/// The suffix comes from the resource file, so its text depends on the resource build in
		/// use. ConcatStrings below appends it to a projection name.
		/// </summary>
		internal static object GetProjectionNameSuffix() => Properties.Resources.ProjectionNameSuffix;
		/// <summary>
		/// String concatenation treats a null operand as empty, so a null name yields just the
		/// suffix and a null suffix yields the name unchanged. Both arguments still have to be
		/// strings or null, or the casts throw.
		/// </summary>
		internal static object ConcatStrings(object a, object b) => (String)a + (String)b;
		/// <summary>
		/// Unlike the other setters, this and SetProjectionParam write into the Dom Projection
		/// class itself, not into a file record. They build or adjust a Dom projection before it is
		/// exported.
		/// </summary>
		internal static void SetProjectionName(object a, object b) => ((Dom.CoordinateSystems.Projections.Projection)a).Name = (String)b;
		internal static void SetProjectionParam(object a, object b) => ((Dom.CoordinateSystems.Projections.Projection)a).ProjectionParam = (Dom.CoordinateSystems.Projections.IProjectionParam)b;
		internal static object GetTwostepEllipsoid(object a) => ((Dom.CoordinateSystems.Transformations.ITwostep)a).Ellipsoid;
		internal static object GetTwostepProjection(object a) => ((Dom.CoordinateSystems.Transformations.ITwostep)a).Projection;
		internal static object GetTwostepOriginalProjectionName(object a) => ((Dom.CoordinateSystems.Transformations.ITwostep)a).OriginalProjectionName;
		internal static object GetTwostepDatumTransformation(object a) => ((Dom.CoordinateSystems.Transformations.ITwostep)a).DatumTransformation;
		internal static object GetTwostepOriginalDatumTransformationName(object a) => ((Dom.CoordinateSystems.Transformations.ITwostep)a).OriginalDatumTransformationName;
		/// <summary>
		/// Also writes into a Dom Transformation, not a file record; the parameter object has to
		/// implement ITransformationParam or the cast throws.
		/// </summary>
		internal static void SetTransformationParam(object a, object b) => ((Dom.CoordinateSystems.Transformations.Transformation)a).TransformationParam = (Dom.CoordinateSystems.Transformations.ITransformationParam)b;
		internal static object GetTransformationSetGeoidModel(object a) => ((Dom.CoordinateSystems.ITransformationSet)a).GeoidModel;
		internal static void SetCoordinateSystemGeoidModel(object a, object b) => ((HeXml.V16.HexagonLandXMLCoordinateSystem)a).GeoidModel = (HeXml.V16.HexagonLandXMLCoordinateSystemGeoidModel)b;
		internal static object GetTransformationSetCscsModel(object a) => ((Dom.CoordinateSystems.ITransformationSet)a).CscsModel;
		internal static void SetCoordinateSystemCsCsModel(object a, object b) => ((HeXml.V16.HexagonLandXMLCoordinateSystem)a).CsCsModel = (HeXml.V16.HexagonLandXMLCoordinateSystemCsCsModel)b;
		/// <summary>
		/// As with the coordinate system type, the Dom kind is converted by
		/// CallToResidualDistrKindType before SetCoordinateSystemResidualDistributionKind stores
		/// it.
		/// </summary>
		internal static Dom.CoordinateSystems.ResidualDistributionKind GetResidualDistributionKind(object a) => ((Dom.CoordinateSystems.ITransformationSet)a).ResidualDistributionKind;
		internal static HeXml.V16.ResidualDistrKindType CallToResidualDistrKindType(Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind) => ToResidualDistrKindType(residualDistributionKind);
		internal static void SetCoordinateSystemResidualDistributionKind(object a, HeXml.V16.ResidualDistrKindType value) => ((HeXml.V16.HexagonLandXMLCoordinateSystem)a).residualDistributionKind = value;

		internal static double GetTransverseMercatorFalseE(object a) => ((Dom.CoordinateSystems.Projections.ITransverseMercator)a).FalseE;
		internal static void SetTransverseMercatorProjectionFalseE(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).falseE = value;
		internal static double GetTransverseMercatorFalseN(object a) => ((Dom.CoordinateSystems.Projections.ITransverseMercator)a).FalseN;
		internal static void SetTransverseMercatorProjectionFalseN(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).falseN = value;
		/// <summary>
		/// The Transverse Mercator lambda0 setter has no matching getter among these helpers, so
		/// its value has to come from elsewhere.
		/// </summary>
		internal static void SetTransverseMercatorProjectionLambda0(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).lambda0 = value;
		internal static double GetTransverseMercatorPhi0(object a) => ((Dom.CoordinateSystems.Projections.ITransverseMercator)a).Phi0;
		internal static void SetTransverseMercatorProjectionPhi0(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).phi0 = value;
		internal static double GetTransverseMercatorZoneWidth(object a) => ((Dom.CoordinateSystems.Projections.ITransverseMercator)a).ZoneWidth;
		internal static void SetTransverseMercatorProjectionZoneWidth(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).zoneWidth = value;
		internal static double GetTransverseMercatorScale(object a) => ((Dom.CoordinateSystems.Projections.ITransverseMercator)a).Scale;
		/// <summary>
		/// The Dom getter is named Scale but the file field is scale0; both refer to the scale
		/// value being copied across.
		/// </summary>
		internal static void SetTransverseMercatorProjectionScale0(object a, double value) => ((HeXml.V16.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).scale0 = value;
		#endregion V1.6 Coordinate Systems

		#region V1.6 Parcels/PlanFeatures
		internal static object GetFeatureId(object a) => ((IFeature)a).FeatureId;
		internal static object GetFeatureShape(object a) => ((IFeature)a).Shape;
		/// <summary>
		/// Items is an Object array, so the parcel can hold shape elements of mixed types; the
		/// caller has to pass an array of object, not a typed array of one shape.
		/// </summary>
		internal static void SetParcelItems(object a, object b) => ((V12.Parcel)a).Items = (Object[])b;
		internal static void SetPlanFeatureName(object a, object b) => ((V12.PlanFeature)a).name = (String)b;
		internal static void SetPlanFeatureItems(object a, object b) => ((V12.PlanFeature)a).Items = (Object[])b;
		internal static void SetHexagonParcelAreaCode(object a, object b) => ((HeXml.V16.HexagonLandXMLParcel)a).AreaCode = (HeXml.V16.HexagonLandXMLParcelAreaCode)b;
		/// <summary>
		/// Counts through ICollection of Image, so any image collection works here, not only a
		/// list.
		/// </summary>
		internal static Int GetImageCount(object a) => ((ICollection<Image>)a).Count;
		/// <summary>
		/// Copies the list into a new array, so later changes to the list are not reflected in the
		/// array stored on the record.
		/// </summary>
		internal static object DocFileRefsToArray(object a) => ((List<V12.DocFileRef>)a).ToArray();
		internal static void SetHexagonParcelOnboardImages(object a, object b) => ((HeXml.V16.HexagonLandXMLParcel)a).OnboardImages = (V12.DocFileRef[])b;
		internal static void SetHexagonPlanFeatureName(object a, object b) => ((HeXml.V16.HexagonLandXMLPlanFeature)a).name = (String)b;
		internal static void SetHexagonPlanFeatureOnboardImages(object a, object b) => ((HeXml.V16.HexagonLandXMLPlanFeature)a).OnboardImages = (V12.DocFileRef[])b;
		#endregion V1.6 Parcels/PlanFeatures

		#region V1.6 GNSS Setups
		internal static object GetGpsSvInfo(object a) => ((Dom.Gnss.IGNSSBaseline)a).GpsSvInfo;
		/// <summary>
		/// The file fields take UInt64 while the Dom counts are Int, so the caller converts each
		/// count; a negative count cannot be stored as UInt64 unchanged.
		/// </summary>
		internal static void SetGpsSatTracked(object a, UInt64 value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GPSSatTracked = value;
		internal static Int GetSvUsedCount(object a) => ((Dom.Gnss.IGNSSSvInfo)a).SvUsedCount;
		internal static void SetGpsSatUsed(object a, UInt64 value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GPSSatUsed = value;
		internal static object GetGlonassSvInfo(object a) => ((Dom.Gnss.IGNSSBaseline)a).GlonassSvInfo;
		internal static Int GetSvAvailableCount(object a) => ((Dom.Gnss.IGNSSSvInfo)a).SvAvailableCount;
		internal static void SetGlonassSatTracked(object a, UInt64 value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GLONASSSatTracked = value;
		internal static void SetGlonassSatUsed(object a, UInt64 value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GLONASSSatUsed = value;
		/// <summary>
		/// The GLONASS, BeiDou and Galileo fields are optional in the record and are written only
		/// when their Specified flag is true. GPS counts have no such flag here and are always
		/// written.
		/// </summary>
		internal static void SetGlonassSatTrackedSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GLONASSSatTrackedSpecified = value;
		internal static void SetGlonassSatUsedSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GLONASSSatUsedSpecified = value;
		internal static object GetBeidouSvInfo(object a) => ((Dom.Gnss.IGNSSBaseline)a).BeidouSvInfo;
		internal static void SetBeidouSatUsed(object a, UInt64 value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).BEIDOUSatUsed = value;
		internal static void SetBeidouSatTrackedSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).BEIDOUSatTrackedSpecified = value;
		internal static void SetBeidouSatUsedSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).BEIDOUSatUsedSpecified = value;
		internal static object GetGalileoSvInfo(object a) => ((Dom.Gnss.IGNSSBaseline)a).GalileoSvInfo;
		internal static void SetGalileoSatTrackedSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GALILEOSatTrackedSpecified = value;
		/// <summary>
		/// The cast expects the concrete List of GNSSBaseline, so another collection type throws
		/// even when it holds baselines.
		/// </summary>
		internal static Int GetBaselineCount(object a) => ((List<Dom.Gnss.GNSSBaseline>)a).Count;
		internal static object GetEntityId(object a) => ((Model.Entity)a).Id;
		internal static object GetTargetGnssInstrumentSetup(object a) => ((IMeasurement)a).TargetGNSSInstrumentSetup();
		/// <summary>
		/// IdNoThrow is the form to use when a missing metadata id must not stop the export; Id
		/// below is the variant that can throw.
		/// </summary>
		internal static object GetMetadataIdNoThrow(object a) => ((IMetadataProvider)a).IdNoThrow();
		internal static object GetMetadataId(object a) => ((IMetadataProvider)a).Id();
		internal static void SetGpsSetupUniqueId(object a, object b) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetup)a).uniqueID = (String)b;
		/// <summary>
		/// MoveNextEnumerator and DisposeObject let an enumeration be driven through object-typed
		/// steps. Dispose should still run once the loop ends, even when it ends early.
		/// </summary>
		internal static Boolean MoveNextEnumerator(object a) => ((System.Collections.IEnumerator)a).MoveNext();
		internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();
		internal static void SetSurveyName(object a, object b) => ((HeXml.V16.HexagonLandXMLSurvey)a).name = (String)b;
		internal static object GpsSetupsToArray(object a) => ((List<HeXml.V16.HexagonLandXMLSurveyGPSSetup>)a).ToArray();
		internal static void SetSurveyGpsSetup(object a, object b) => ((HeXml.V16.HexagonLandXMLSurvey)a).GPSSetup = (HeXml.V16.HexagonLandXMLSurveyGPSSetup[])b;
		internal static object GetDataSource(object a) => ((Groupable)a).DataSource;
		internal static void SetSurveyDescription1(object a, object b) => ((HeXml.V16.HexagonLandXMLSurvey)a).Description1 = (String)b;
		internal static void SetSurveyDescription2(object a, object b) => ((HeXml.V16.HexagonLandXMLSurvey)a).Description2 = (String)b;
		/// <summary>
		/// DOP is read from the concrete GNSSBaseline class, not the IGNSSBaseline interface used
		/// for the satellite info above.
		/// </summary>
		internal static object GetBaselineDop(object a) => ((Dom.Gnss.GNSSBaseline)a).DOP;
		internal static double GetGdop(object a) => ((Dom.Gnss.IGNSSDOP)a).GDOP;
		/// <summary>
		/// GDOP has no Specified setter here and is always written, while HDOP, PDOP, TDOP and VDOP
		/// are written only when their Specified flag is true.
		/// </summary>
		internal static void SetGdop(object a, double value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).GDOP = value;
		internal static double GetHdop(object a) => ((Dom.Gnss.IGNSSDOP)a).HDOP;
		/// <summary>
		/// HDOP and TDOP have Specified setters but no value setters among these helpers.
		/// </summary>
		internal static void SetHdopSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).HDOPSpecified = value;
		internal static double GetPdop(object a) => ((Dom.Gnss.IGNSSDOP)a).PDOP;
		internal static void SetPdop(object a, double value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).PDOP = value;
		internal static void SetPdopSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).PDOPSpecified = value;
		internal static double GetTdop(object a) => ((Dom.Gnss.IGNSSDOP)a).TDOP;
		internal static void SetTdopSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).TDOPSpecified = value;
		internal static double GetVdop(object a) => ((Dom.Gnss.IGNSSDOP)a).VDOP;
		internal static void SetVdop(object a, double value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).VDOP = value;
		internal static void SetVdopSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).VDOPSpecified = value;
		internal static object GetSourceGnssInstrumentSetup(object a) => ((IMeasurement)a).SourceGNSSInstrumentSetup();
#if OTHER_VERSION // another version of GetTechnicalPoint; the fuller one is built from HeXml16FileExport.SetupAndTraverseAccessors.cs
		internal static object GetTechnicalPoint(object a) => ((ISetup)a).TechnicalPoint;
#endif

		/// <summary>
		/// referenceRef is meant to hold the id of the reference setup, so it should match the
		/// uniqueID written for that setup.
		/// </summary>
		internal static void SetRtkInfoReferenceRef(object a, object b) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).referenceRef = (String)b;
		internal static object GetRtkRoverInfo(object a) => ((Dom.Gnss.IGNSSInstrumentSetup)a).RtkRoverInfo;
		internal static Int GetRtkPositionCount(object a) => ((Dom.Gnss.IGNSSRtkRoverInfo)a).PositionCount;
		/// <summary>
		/// The RTK counts are optional; if the value setter is called without the matching
		/// Specified flag set to true, the count is not written.
		/// </summary>
		internal static void SetNumRtkPositionUsedSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRTKPositionUsedSpecified = value;
		internal static void SetNumRtkPositionUsed(object a, Int value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRTKPositionUsed = value;
		internal static Int GetReferenceStationCount(object a) => ((Dom.Gnss.IGNSSRtkRoverInfo)a).ReferenceStationCount;
		internal static void SetNumRefStationUsedSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRefStationUsedSpecified = value;
		internal static void SetNumRefStationUsed(object a, Int value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRefStationUsed = value;
		/// <summary>
		/// The Dom correction format is converted through CallToGnssRtkFormat, and it only appears
		/// in the file once dataFormatSpecified is also set to true.
		/// </summary>
		internal static Dom.Gnss.CorrectionMessageFormat GetMessageFormat(object a) => ((Dom.Gnss.IGNSSRtkRoverInfo)a).MessageFormat;
		internal static void SetDataFormatSpecified(object a, Boolean value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).dataFormatSpecified = value;
		internal static HeXml.V16.GNSSRTKFormat CallToGnssRtkFormat(Dom.Gnss.CorrectionMessageFormat correctionMessageFormat) => ToGNSSRTKFormat(correctionMessageFormat);
		internal static void SetDataFormat(object a, HeXml.V16.GNSSRTKFormat value) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).dataFormat = value;
		internal static object GetNetworkConnection(object a) => ((Dom.Gnss.IGNSSRtkRoverInfo)a).NetworkConnection;
		internal static object GetNetworkGpuid(object a) => ((Dom.Gnss.IGNSSNetworkConnection)a).GPUID;
		internal static void SetRtkInfoGpuid(object a, object b) => ((HeXml.V16.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).GPUID = (String)b;
		/// <summary>
		/// The IP address and mount point are read here, but no setter for them on the RTK record
		/// is among these helpers.
		/// </summary>
		internal static object GetNetworkIpAddress(object a) => ((Dom.Gnss.IGNSSNetworkConnection)a).IPAddress;
		internal static object GetNetworkMountPoint(object a) => ((Dom.Gnss.IGNSSNetworkConnection)a).MountPoint;
		#endregion V1.6 GNSS Setups
	}
}
