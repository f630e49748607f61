#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Writes into the domain Projection class, not an XML type, so the first argument's
        /// runtime object must be a Projection or a subclass, and the second must implement
        /// IProjectionParam. A null parameter passes the cast and is stored as null.
        /// </summary>
        internal static void SetProjectionParam(object projection, object projectionParam) { ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection)projection).ProjectionParam = (Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjectionParam)projectionParam; }
        /// <summary>
        /// This getter and the four after it cast to ITwostep and return one member typed as
        /// object, so the caller must cast the result back before using it. A null or non-ITwostep
        /// argument throws at the cast or at the member access.
        /// </summary>
        internal static object GetTwostepEllipsoid(object twostep) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)twostep).Ellipsoid; }
        internal static object GetTwostepOriginalProjectionName(object twostep) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)twostep).OriginalProjectionName; }
        internal static object GetTwostepProjection(object twostep) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)twostep).Projection; }
        internal static object GetTwostepDatumTransformation(object twostep) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)twostep).DatumTransformation; }
        internal static object GetTwostepOriginalDatumTransformationName(object twostep) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)twostep).OriginalDatumTransformationName; }
        /// <summary>
        /// Takes no argument and returns a string from the assembly's resources, typed as object,
        /// so it needs a cast to string before it can be concatenated or compared.
        /// </summary>
        internal static object GetDatumTransformationNameSuffix() { return Alrinor.Sprout.Data.LandXml.Properties.Resources.DatumTransformationNameSuffix; }
        /// <summary>
        /// The name goes through a (string) cast, so the caller must pass an actual string; any
        /// other object throws InvalidCastException instead of being converted, while null is
        /// stored as a null name.
        /// </summary>
        internal static void SetTransformationName(object transformation, object name) { ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)transformation).Name = (string)name; }
        internal static void SetTransformationParam(object transformation, object transformationParam) { ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)transformation).TransformationParam = (Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam)transformationParam; }
        /// <summary>
        /// GeoidModel here and CscsModel on the next line both come from the ITransformationSet
        /// interface, so any implementation of it works, and both are handed back untyped for the
        /// caller to cast.
        /// </summary>
        internal static object GetGeoidModel(object transformationSet) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)transformationSet).GeoidModel; }
        internal static object GetCscsModel(object transformationSet) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)transformationSet).CscsModel; }
        /// <summary>
        /// Returns the domain enum ResidualDistributionKind, while SetResidualDistributionKind
        /// below takes the XML enum ResidualDistrKindType. These helpers do no mapping between the
        /// two enums, so the value must be converted between these calls.
        /// </summary>
        internal static Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind GetResidualDistributionKind(object transformationSet) { return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)transformationSet).ResidualDistributionKind; }
        internal static void SetResidualDistributionKind(object coordinateSystem, Alrinor.Sprout.Data.LandXml.HeXml.V17.ResidualDistrKindType value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystem)coordinateSystem).residualDistributionKind = value; }
        /// <summary>
        /// The transverse-mercator getters read from the domain interface ITransverseMercator, and
        /// the setters write to the generated V17 TransverseMercatorProjection class, so the two
        /// kinds of call expect different objects. A domain projection passed to a setter, or an
        /// XML projection passed to a getter, throws InvalidCastException.
        /// </summary>
        internal static void SetTransverseMercatorFalseE(object projection, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).falseE = value; }
        internal static double GetTransverseMercatorFalseN(object transverseMercator) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)transverseMercator).FalseN; }
        internal static void SetTransverseMercatorLambda0(object projection, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).lambda0 = value; }
        /// <summary>
        /// Phi0 is read as a double and copied by value, so later changes to the domain projection
        /// don't reach anything already written into the XML object.
        /// </summary>
        internal static double GetTransverseMercatorPhi0(object transverseMercator) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)transverseMercator).Phi0; }
        /// <summary>
        /// Zone width is read here and written by the next method. The value passes through
        /// unchanged, so both sides must use the same unit.
        /// </summary>
        internal static double GetTransverseMercatorZoneWidth(object transverseMercator) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)transverseMercator).ZoneWidth; }
        internal static void SetTransverseMercatorZoneWidth(object projection, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).zoneWidth = value; }
        internal static double GetTransverseMercatorScale(object transverseMercator) { return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)transverseMercator).Scale; }
        internal static void SetTransverseMercatorScale0(object projection, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).scale0 = value; }
        /// <summary>
        /// The two feature getters read FeatureId and Shape through IFeature and return them as
        /// object, so the caller must test or cast the shape to pick its handling, for example
        /// ArcBase or Polygon below.
        /// </summary>
        internal static object GetFeatureId(object feature) { return ((Alrinor.Sprout.Dom.Features.IFeature)feature).FeatureId; }
        /// <summary>
        /// Name and Items are set through the LandXML V12 Parcel type, while the area, color,
        /// geometry and image setters below cast to HexagonLandXMLParcel, so those calls need a
        /// HexagonLandXMLParcel instance.
        /// </summary>
        internal static void SetParcelName(object parcel, object name) { ((Alrinor.Sprout.Data.LandXml.V12.Parcel)parcel).name = (string)name; }
        /// <summary>
        /// Array covariance lets any reference-type array pass the cast to object[]. If a string[]
        /// is passed, for example, a later write of a non-string element into Items throws
        /// ArrayTypeMismatchException.
        /// </summary>
        internal static void SetParcelItems(object parcel, object items) { ((Alrinor.Sprout.Data.LandXml.V12.Parcel)parcel).Items = (object[])items; }
        internal static object GetFeatureShape(object feature) { return ((Alrinor.Sprout.Dom.Features.IFeature)feature).Shape; }
        internal static void SetParcelAreaCode(object parcel, object areaCode) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcel)parcel).AreaCode = (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelAreaCode)areaCode; }
        /// <summary>
        /// The generated classes follow the XmlSerializer Specified pattern: a member is written
        /// only when its matching Specified flag is true. A color set here without
        /// SetParcelAreaBorderColorSpecified(parcel, true) is not written.
        /// </summary>
        internal static void SetParcelAreaBorderColor(object parcel, object color) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcel)parcel).areaBorderColor = (string)color; }
        internal static void SetParcelAreaBorderColorSpecified(object parcel, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcel)parcel).areaBorderColorSpecified = value; }
        internal static void SetParcelAreaBorderStyle(object parcel, object style) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcel)parcel).areaBorderStyle = (string)style; }
        internal static void SetParcelAreaBorderWidthSpecified(object parcel, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcel)parcel).areaBorderWidthSpecified = value; }
        internal static void SetParcelAreaShadingColor(object parcel, object color) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcel)parcel).areaShadingColor = (string)color; }
        internal static void SetParcelAreaShadingColorSpecified(object parcel, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcel)parcel).areaShadingColorSpecified = value; }
        internal static void SetParcelCoordGeom(object parcel, object coordGeom) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcel)parcel).CoordGeom = (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelCoordGeom)coordGeom; }
        /// <summary>
        /// The cast needs a real DocFileRef array. An object[] that holds DocFileRef items still
        /// throws InvalidCastException, because the array's own element type decides the cast, not
        /// its contents.
        /// </summary>
        internal static void SetParcelOnboardImages(object parcel, object images) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcel)parcel).OnboardImages = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef[])images; }
        /// <summary>
        /// Start and End work on any ArcBase, but GetArcMid below casts to the narrower Arc type,
        /// so an ArcBase subclass that isn't an Arc gives endpoints but throws when asked for a
        /// midpoint.
        /// </summary>
        internal static object GetArcStart(object arc) { return ((Alrinor.Sprout.Geometry.Shapes.ArcBase)arc).Start; }
        internal static object GetArcEnd(object arc) { return ((Alrinor.Sprout.Geometry.Shapes.ArcBase)arc).End; }
        /// <summary>
        /// The cast is to the concrete List of ITechnicalPoint, so another IList or an array of the
        /// same items throws InvalidCastException. An empty list returns 0.
        /// </summary>
        internal static int GetTechnicalPointCount(object technicalPoints) { return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.ITechnicalPoint>)technicalPoints).Count; }
        /// <summary>
        /// Under XmlSerializer's choice-identifier pattern, ItemElementName picks the element name
        /// the best-fit curve's single item is written under, so it must agree with the item
        /// actually stored. Parcels use ItemChoiceType2 and plan features use ItemChoiceType1, and
        /// the two types can't be swapped.
        /// </summary>
        internal static void SetParcelBestFitCurveItemElementName(object bestFitCurve, Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemChoiceType2 value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelCoordGeomBestFitCurve)bestFitCurve).ItemElementName = value; }
        /// <summary>
        /// Reads OuterBoundaryCount from a Polygon; any shape that isn't a Polygon throws at the
        /// cast.
        /// </summary>
        internal static int GetPolygonOuterBoundaryCount(object polygon) { return ((Alrinor.Sprout.Geometry.Shapes.Polygon)polygon).OuterBoundaryCount; }
        /// <summary>
        /// Advances a non-generic IEnumerator and returns false once it passes the last element. A
        /// fresh enumerator must be moved once before Current is valid, and an enumerator whose
        /// collection has changed may throw.
        /// </summary>
        internal static bool MoveNext(object enumerator) { return ((System.Collections.IEnumerator)enumerator).MoveNext(); }
        /// <summary>
        /// Replaces the whole Items array of the parcel geometry rather than adding to it, so every
        /// element must be collected before this call. Calling it twice keeps only the second
        /// array.
        /// </summary>
        internal static void SetParcelCoordGeomItems(object coordGeom, object items) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelCoordGeom)coordGeom).Items = (object[])items; }
        internal static object GetArcMid(object arc) { return ((Alrinor.Sprout.Geometry.Shapes.Arc)arc).Mid; }
        /// <summary>
        /// Assigns a V12 Chain to a parcel spline. The same object reference is stored, so changes
        /// made to that chain afterwards still show in the export.
        /// </summary>
        internal static void SetParcelSplineChain(object spline, object chain) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelCoordGeomSpline)spline).Chain = (Alrinor.Sprout.Data.LandXml.V12.Chain)chain; }
        /// <summary>
        /// The plan-feature setters mirror the parcel ones: values cast to string, plus bool
        /// Specified flags that decide whether each value is written. The flags for line color,
        /// line style and line width are set separately from their values.
        /// </summary>
        internal static void SetPlanFeatureName(object planFeature, object name) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeature)planFeature).name = (string)name; }
        internal static void SetPlanFeatureLineColor(object planFeature, object color) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeature)planFeature).lineColor = (string)color; }
        internal static void SetPlanFeatureLineColorSpecified(object planFeature, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeature)planFeature).lineColorSpecified = value; }
        internal static void SetPlanFeatureLineStyleSpecified(object planFeature, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeature)planFeature).lineStyleSpecified = value; }
        /// <summary>
        /// Line width is stored as a string, so a number must be formatted first; a boxed double or
        /// int passed here throws InvalidCastException rather than being converted.
        /// </summary>
        internal static void SetPlanFeatureLineWidth(object planFeature, object width) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeature)planFeature).lineWidth = (string)width; }
        internal static void SetPlanFeatureLineWidthSpecified(object planFeature, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeature)planFeature).lineWidthSpecified = value; }
        internal static void SetPlanFeatureOnboardImages(object planFeature, object images) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeature)planFeature).OnboardImages = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef[])images; }
        internal static void SetPlanFeatureBestFitCurveItemElementName(object bestFitCurve, Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemChoiceType1 value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeatureCoordGeomBestFitCurve)bestFitCurve).ItemElementName = value; }
        /// <summary>
        /// Item is typed object, so any value is accepted here. Under the choice pattern, the
        /// element name set by SetPlanFeatureBestFitCurveItemElementName must match the item's real
        /// type or serialization fails.
        /// </summary>
        internal static void SetPlanFeatureBestFitCurveItem(object bestFitCurve, object item) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeatureCoordGeomBestFitCurve)bestFitCurve).Item = item; }
        internal static void SetPlanFeatureCoordGeomItems(object coordGeom, object items) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeatureCoordGeom)coordGeom).Items = (object[])items; }
        /// <summary>
        /// With the array form of the choice pattern, ItemsElementName[i] names Items[i], so this
        /// array and the one given to SetPlanFeatureCoordGeomItems must have the same length and
        /// order. For three items, for example line, arc and line, it needs three matching entries.
        /// </summary>
        internal static void SetPlanFeatureCurveItemsElementName(object curve, object itemsElementName) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeatureCoordGeomCurve)curve).ItemsElementName = (Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemsChoiceType1[])itemsElementName; }
        /// <summary>
        /// Counts the baselines in a concrete List of GNSSBaseline; an empty list gives 0, and any
        /// other collection type throws at the cast.
        /// </summary>
        internal static int GetBaselineCount(object baselines) { return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Gnss.GNSSBaseline>)baselines).Count; }
        /// <summary>
        /// Calls the IdNoThrow extension method directly as a static method on the
        /// IMetadataProvider cast, and returns whatever it yields as object.
        /// </summary>
        internal static object GetIdNoThrow(object metadataProvider) { return Alrinor.Sprout.Model.MetadataProviderExtensions.IdNoThrow((Alrinor.Sprout.Model.IMetadataProvider)metadataProvider); }
        internal static void SetGpsSetupUniqueId(object gpsSetup, object uniqueId) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetup)gpsSetup).uniqueID = (string)uniqueId; }
        internal static void SetGpsSetupPosition(object gpsSetup, object gpsPosition) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetup)gpsSetup).GPSPosition = (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPosition)gpsPosition; }
        internal static void SetSurveyName(object survey, object name) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurvey)survey).name = (string)name; }
        /// <summary>
        /// List.ToArray copies the elements into a new array, so setups added to the list after
        /// this call are not in the returned array. An empty list gives an empty array, not null.
        /// </summary>
        internal static object GpsSetupsToArray(object gpsSetups) { return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetup>)gpsSetups).ToArray(); }
        /// <summary>
        /// Stores the array as given, so it should be the result of GpsSetupsToArray once every
        /// setup has been collected.
        /// </summary>
        internal static void SetSurveyGpsSetup(object survey, object gpsSetups) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurvey)survey).GPSSetup = (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetup[])gpsSetups; }
        internal static void SetSurveyCreator(object survey, object creator) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurvey)survey).Creator = (string)creator; }
        internal static void SetSurveyDescription1(object survey, object description) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurvey)survey).Description1 = (string)description; }
        internal static void SetSurveyDescription2(object survey, object description) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurvey)survey).Description2 = (string)description; }
        /// <summary>
        /// GetBaselineDop returns the DOP object, and the five getters below read GDOP, HDOP, PDOP,
        /// TDOP and VDOP from it through IGNSSDOP. A null DOP throws NullReferenceException in
        /// those getters.
        /// </summary>
        internal static object GetBaselineDop(object baseline) { return ((Alrinor.Sprout.Dom.Gnss.GNSSBaseline)baseline).DOP; }
        internal static double GetGdop(object dop) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)dop).GDOP; }
        /// <summary>
        /// Only the GDOP flag is settable here. HDOP, PDOP, TDOP and VDOP have value setters, and
        /// HDOP and VDOP also have their own Specified setters, so each written value needs its
        /// flag set separately for serialization.
        /// </summary>
        internal static void SetGdopSpecified(object gpsQuality, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)gpsQuality).GDOPSpecified = value; }
        internal static double GetHdop(object dop) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)dop).HDOP; }
        internal static void SetHdop(object gpsQuality, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)gpsQuality).HDOP = value; }
        internal static void SetHdopSpecified(object gpsQuality, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)gpsQuality).HDOPSpecified = value; }
        internal static double GetPdop(object dop) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)dop).PDOP; }
        internal static void SetPdop(object gpsQuality, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)gpsQuality).PDOP = value; }
        internal static double GetTdop(object dop) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)dop).TDOP; }
        internal static void SetTdop(object gpsQuality, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)gpsQuality).TDOP = value; }
        internal static double GetVdop(object dop) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSDOP)dop).VDOP; }
        internal static void SetVdop(object gpsQuality, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)gpsQuality).VDOP = value; }
        internal static void SetVdopSpecified(object gpsQuality, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)gpsQuality).VDOPSpecified = value; }
        /// <summary>
        /// The source and target GNSS instrument setups come from the MeasurementExtensions
        /// helpers, called directly as static methods, and the setup's TechnicalPoint is read
        /// through ISetup on the next lines.
        /// </summary>
        internal static object GetSourceGnssInstrumentSetup(object measurement) { return Alrinor.Sprout.Dom.MeasurementExtensions.SourceGNSSInstrumentSetup((Alrinor.Sprout.Dom.IMeasurement)measurement); }
        internal static object GetTargetGnssInstrumentSetup(object measurement) { return Alrinor.Sprout.Dom.MeasurementExtensions.TargetGNSSInstrumentSetup((Alrinor.Sprout.Dom.IMeasurement)measurement); }
        internal static object GetSetupTechnicalPoint(object setup) { return ((Alrinor.Sprout.Dom.ISetup)setup).TechnicalPoint; }
        internal static void SetRtkInfoReferenceRef(object rtkInfo, object referenceRef) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).referenceRef = (string)referenceRef; }
        internal static object GetRtkRoverInfo(object instrumentSetup) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup)instrumentSetup).RtkRoverInfo; }
        /// <summary>
        /// PositionCount and ReferenceStationCount are ints, and numRTKPositionUsed and
        /// numRefStationUsed take ints, so they copy without conversion. Each needs its Specified
        /// flag set to true before it is serialized.
        /// </summary>
        internal static int GetRtkPositionCount(object rtkRoverInfo) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo)rtkRoverInfo).PositionCount; }
        internal static void SetNumRtkPositionUsedSpecified(object rtkInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).numRTKPositionUsedSpecified = value; }
        internal static void SetNumRtkPositionUsed(object rtkInfo, int value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).numRTKPositionUsed = value; }
        internal static void SetNumRefStationUsedSpecified(object rtkInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).numRefStationUsedSpecified = value; }
        internal static int GetReferenceStationCount(object rtkRoverInfo) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo)rtkRoverInfo).ReferenceStationCount; }
        internal static void SetNumRefStationUsed(object rtkInfo, int value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).numRefStationUsed = value; }
        /// <summary>
        /// The domain message format is a CorrectionMessageFormat enum. It is passed to
        /// ConvertToGnssRtkFormat, which forwards it unchanged to ToGNSSRTKFormat and returns that
        /// method's result.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat GetMessageFormat(object rtkRoverInfo) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo)rtkRoverInfo).MessageFormat; }
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.GNSSRTKFormat ConvertToGnssRtkFormat(Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat correctionMessageFormat) { return ToGNSSRTKFormat(correctionMessageFormat); }
        internal static object GetNetworkConnection(object rtkRoverInfo) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo)rtkRoverInfo).NetworkConnection; }
        /// <summary>
        /// GPUID, IP address and mount point are read through IGNSSNetworkConnection and copied
        /// into RTKInfo by (string) casts, so they must be strings or null. A null connection
        /// throws in each getter.
        /// </summary>
        internal static object GetNetworkGpuid(object networkConnection) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)networkConnection).GPUID; }
        internal static void SetRtkInfoGpuid(object rtkInfo, object gpuid) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).GPUID = (string)gpuid; }
        internal static object GetNetworkIpAddress(object networkConnection) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)networkConnection).IPAddress; }
        internal static void SetRtkInfoIpAddress(object rtkInfo, object ipAddress) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).ipAddress = (string)ipAddress; }
        internal static object GetNetworkMountPoint(object networkConnection) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)networkConnection).MountPoint; }
        internal static void SetRtkInfoMountpoint(object rtkInfo, object mountpoint) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).mountpoint = (string)mountpoint; }
        /// <summary>
        /// The port is read as an int, but SetRtkInfoPort takes a long. An int widens to long
        /// implicitly and without loss, so port 2101, for example, is stored as 2101 with no cast
        /// needed.
        /// </summary>
        internal static int GetNetworkPort(object networkConnection) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)networkConnection).Port; }
        internal static void SetRtkInfoPort(object rtkInfo, long value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).port = value; }
        internal static Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind GetNetworkCorrection(object networkConnection) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)networkConnection).NetworkCorrection; }
        /// <summary>
        /// Adds nothing of its own: it passes the NetworkCorrectionKind value straight to
        /// ToGNSSNetworkType and returns that result.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.GNSSNetworkType ConvertToGnssNetworkType(Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind networkCorrectionKind) { return ToGNSSNetworkType(networkCorrectionKind); }
        /// <summary>
        /// Returns the GNSSBaselineFlags of a GNSSMeasurementEntity. The networkSolution and
        /// insideRTKNetwork setters below take a bool and a GNSSInsideNetwork value, so the flags
        /// must be turned into those values between these calls.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Gnss.GNSSBaselineFlags GetBaselineFlags(object measurementEntity) { return ((Alrinor.Sprout.Dom.Gnss.GNSSMeasurementEntity)measurementEntity).BaselineFlags; }
        internal static void SetNetworkSolutionSpecified(object rtkInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).networkSolutionSpecified = value; }
        internal static void SetNetworkSolution(object rtkInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).networkSolution = value; }
        internal static void SetInsideRtkNetworkSpecified(object rtkInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).insideRTKNetworkSpecified = value; }
        internal static void SetInsideRtkNetwork(object rtkInfo, Alrinor.Sprout.Data.LandXml.HeXml.V17.GNSSInsideNetwork value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).insideRTKNetwork = value; }
        internal static object GetGpsSvInfo(object baseline) { return ((Alrinor.Sprout.Dom.Gnss.GNSSBaseline)baseline).GpsSvInfo; }
        /// <summary>
        /// SvAvailableCount and SvUsedCount are ints, but the satellite fields are ulong, so an
        /// explicit conversion is needed. In an unchecked context a count of -1 would become
        /// 18446744073709551615, and in a checked context it throws OverflowException.
        /// </summary>
        internal static int GetSvAvailableCount(object svInfo) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo)svInfo).SvAvailableCount; }
        /// <summary>
        /// Separate getters return the GPS, GLONASS, BeiDou and Galileo SV info of a baseline, and
        /// each constellation writes into its own tracked and used fields on the same SatelliteInfo
        /// object. The tracked and used values have their own Specified flags for GLONASS and
        /// Galileo.
        /// </summary>
        internal static void SetGpsSatUsed(object satelliteInfo, ulong value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GPSSatUsed = value; }
        internal static object GetGlonassSvInfo(object baseline) { return ((Alrinor.Sprout.Dom.Gnss.GNSSBaseline)baseline).GlonassSvInfo; }
        internal static void SetGlonassSatTracked(object satelliteInfo, ulong value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GLONASSSatTracked = value; }
        internal static void SetGlonassSatUsed(object satelliteInfo, ulong value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GLONASSSatUsed = value; }
        internal static void SetGlonassSatTrackedSpecified(object satelliteInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GLONASSSatTrackedSpecified = value; }
        internal static void SetGlonassSatUsedSpecified(object satelliteInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GLONASSSatUsedSpecified = value; }
        internal static object GetBeidouSvInfo(object baseline) { return ((Alrinor.Sprout.Dom.Gnss.GNSSBaseline)baseline).BeidouSvInfo; }
        internal static void SetBeidouSatTracked(object satelliteInfo, ulong value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).BEIDOUSatTracked = value; }
        internal static int GetSvUsedCount(object svInfo) { return ((Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo)svInfo).SvUsedCount; }
        internal static void SetBeidouSatUsedSpecified(object satelliteInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).BEIDOUSatUsedSpecified = value; }
        internal static object GetGalileoSvInfo(object baseline) { return ((Alrinor.Sprout.Dom.Gnss.GNSSBaseline)baseline).GalileoSvInfo; }
        internal static void SetGalileoSatUsed(object satelliteInfo, ulong value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GALILEOSatUsed = value; }
        internal static void SetGalileoSatTrackedSpecified(object satelliteInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GALILEOSatTrackedSpecified = value; }
        internal static void SetGalileoSatUsedSpecified(object satelliteInfo, bool value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GALILEOSatUsedSpecified = value; }
        /// <summary>
        /// The target technical point comes from the TargetTechnicalPoint extension.
        /// SetGpsPositionTargetPntRef stores only a string reference, so the caller must turn the
        /// point into its reference text first.
        /// </summary>
        internal static object GetTargetTechnicalPoint(object measurement) { return Alrinor.Sprout.Dom.MeasurementExtensions.TargetTechnicalPoint((Alrinor.Sprout.Dom.IMeasurement)measurement); }
        internal static void SetGpsPositionTargetPntRef(object gpsPosition, object targetPntRef) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPosition)gpsPosition).targetPntRef = (string)targetPntRef; }
        /// <summary>
        /// Quality, satellite info and RTK info are attached to the GPS position by reference, so
        /// those objects can still be filled in after they are attached.
        /// </summary>
        internal static void SetGpsPositionQuality(object gpsPosition, object gpsQuality) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPosition)gpsPosition).GPSQuality = (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)gpsQuality; }
        internal static void SetGpsPositionSatelliteInfo(object gpsPosition, object satelliteInfo) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPosition)gpsPosition).SatelliteInfo = (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo; }
        internal static void SetGpsPositionRtkInfo(object gpsPosition, object rtkInfo) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPosition)gpsPosition).RTKInfo = (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo; }
        /// <summary>
        /// Camera values are read through ICameraCalibration and written to the V17 TPS camera
        /// info. The getters return double for pixel scale and size but int for height and width.
        /// </summary>
        internal static void SetCameraInfoUniqueId(object cameraInfo, object uniqueId) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).uniqueID = (string)uniqueId; }
        internal static double GetCameraYPixelScale(object cameraCalibration) { return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)cameraCalibration).YPixelScale; }
        internal static double GetCameraXPixelSize(object cameraCalibration) { return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)cameraCalibration).XPixelSize; }
        internal static void SetCameraInfoPixelSize(object cameraInfo, double value) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).PixelSize = value; }
        internal static int GetCameraHeight(object cameraCalibration) { return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)cameraCalibration).Height; }
        /// <summary>
        /// ChipDimensionHeight is a string, while GetCameraHeight returns an int, so the caller
        /// must format it, for example 1080 as "1080". Passing the boxed int straight in throws
        /// InvalidCastException at the (string) cast.
        /// </summary>
        internal static void SetCameraInfoChipDimensionHeight(object cameraInfo, object height) { ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).ChipDimensionHeight = (string)height; }
        /// <summary>
        /// Width is read as an int like height. This file has no setter for a chip width, so any
        /// use of the value happens in the caller.
        /// </summary>
        internal static int GetCameraWidth(object cameraCalibration) { return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)cameraCalibration).Width; }
    }
}
