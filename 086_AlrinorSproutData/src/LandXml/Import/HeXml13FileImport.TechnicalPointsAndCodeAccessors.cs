using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using HexagonGeodeticDatumKind = Alrinor.Sprout.Data.LandXml.HeXml.V13.GeodeticDatumKind;
using HexagonCustomizedProjectionKind = Alrinor.Sprout.Data.LandXml.HeXml.V13.CustomizedProjectionKind;
using DomGeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;
using DomCustomizedProjectionKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies one file point onto a domain technical point: role, coordinates, height-only or
        /// position-only subtype, point codes, annotations and the first attached image. Each step
        /// is skipped when its source element is absent.
        /// </summary>
        void ProcessTechnicalPoint(ITechnicalPoint technicalPoint, HexagonLandXMLPoint hexagonPoint)
        {
            PointRole pointRole = default;
            Position position = default;
            HexagonGeodeticDatumKind geodeticDatumKind = default;
            CoordSysKind coordSysKind = default;
            SubClassType subClassType = default;
            CoordinateTypeCoordinates coordinateTypeCoordinates = default;
            if (hexagonPoint.subClassSpecified)
            {
                pointRole = ToPointRole(hexagonPoint.@class, hexagonPoint.subClass);
            }
            else
            {
                pointRole = ToPointRole(hexagonPoint.@class);
            }
            // The default role means no role could be derived, so the point keeps the role it
            // already has.
            if (pointRole != default(PointRole))
            {
#if OTHER_DOMAIN_VERSION
                technicalPoint.SetRole(pointRole);
#endif
            }
            if (hexagonPoint.Coordinates != null)
            {
                coordinateTypeCoordinates = (CoordinateTypeCoordinates)hexagonPoint.Coordinates;
                // Coordinates are written only when the point's geometry is a Position; for any
                // other geometry type, coordinates and subtype are both skipped.
#if OTHER_DOMAIN_VERSION
                position = technicalPoint.GetGeoSpatialObject() as Position;
#endif
                if (position != null)
                {
                    // The dimension is set from the file first; the subtype handling below may
                    // change it again.
                    position.Dimension = coordinateTypeCoordinates.dimension;
                    geodeticDatumKind = hexagonPoint.Coordinates.originalGeodeticDatumKind;
                    // Only WGS84 and local datums are handled; for any other datum kind, or a
                    // coordinate kind not matched below, the position keeps its existing values.
                    if (geodeticDatumKind == HexagonGeodeticDatumKind.WGS84)
                    {
                        coordSysKind = hexagonPoint.Coordinates.originalCoordSysKind;
                        if (coordSysKind == CoordSysKind.Cartesian)
                        {
                            ProcessPosition(position, coordinateTypeCoordinates.WGS84.Cartesian);
                        }
                        else if (coordSysKind == CoordSysKind.Ellipsoidal)
                        {
                            // The WGS84 geodetic element needs an explicit cast to pick the
                            // geodetic overload of ProcessPosition.
                            ProcessPosition(position, (GeodeticCoordinateType)coordinateTypeCoordinates.WGS84.Geodetic);
                        }
                    }
                    else if (geodeticDatumKind == HexagonGeodeticDatumKind.Local)
                    {
                        coordSysKind = hexagonPoint.Coordinates.originalCoordSysKind;
                        switch (coordSysKind)
                        {
                            case CoordSysKind.Cartesian:
                                ProcessPosition(position, coordinateTypeCoordinates.Local.Cartesian);
                                break;
                            case CoordSysKind.Ellipsoidal:
                                ProcessPosition(position, coordinateTypeCoordinates.Local.Geodetic);
                                break;
                            // Grid and vertical coordinates both come from the local grid element;
                            // the kind is passed on so the overload can tell them apart.
                            case CoordSysKind.Grid:
                            case CoordSysKind.Vertical:
                                ProcessPosition(position, coordinateTypeCoordinates.Local.Grid, coordSysKind);
                                break;
                        }
                    }
                    // The subtype is applied after the coordinates are read, so it overrides
                    // whatever the coordinate block filled in; this runs only when the position
                    // cast succeeded.
                    if (hexagonPoint.subClassSpecified)
                    {
                        subClassType = hexagonPoint.subClass;
                        if (subClassType == SubClassType.heightOnly)
                        {
                            // A height-only point keeps Z only: any X/Y read from the file are
                            // replaced with NaN so they are not taken as a real position.
#if OTHER_DOMAIN_VERSION
                            if (position.HasPosition)
                            {
                                ((Point3)position).X = double.NaN;
                                ((Point3)position).Y = double.NaN;
                                position.SetDimension(DimensionKind.D4);
                            }
#endif
                        }
                        else if (subClassType == SubClassType.positionOnly)
                        {
                            // A position-only point keeps X/Y only: any height read from the file
                            // is replaced with NaN so it is not taken as a real height.
#if OTHER_DOMAIN_VERSION
                            if (position.HasHeight)
                            {
                                ((Point3)position).Z = double.NaN;
                                position.SetDimension(DimensionKind.OneD);
                            }
#endif
                        }
                    }
                }
            }
            if (hexagonPoint.PointCode != null)
            {
                ProcessPointCodes(technicalPoint, hexagonPoint.PointCode);
            }
            if (hexagonPoint.Annotations != null)
            {
                ProcessAnnotations(technicalPoint, hexagonPoint.Annotations);
            }
            // Only the first document reference is used; any others on the point are ignored.
            DocFileRef docFileRef = default;
            var docFileReferences = hexagonPoint.DocFileRef;
            if (docFileReferences != null)
            {
                docFileRef = docFileReferences.FirstOrDefault();
            }
            if (docFileRef != null)
            {
                // The image gets the technical point as an owner, which requires the concrete
                // TechnicalPoint type behind the interface.
                var image = GetOrCreateImage(hexagonPoint.DocFileRef.FirstOrDefault());
                if (image != null)
                {
                    image.AddOwner((TechnicalPoint)technicalPoint);
                }
            }
        }

        /// <summary>
        /// Processes every point in the raw file in document order. Returns without work when there
        /// is no parsed file or it has no points.
        /// </summary>
        private void ProcessTechnicalPoints()
        {
            var rawPoints = default(HexagonLandXMLPoint[]);
            int i = default;
            var points = default(HexagonLandXMLPoint[]);
            if (rawHexagonLandXml != null)
            {
                rawPoints = rawHexagonLandXml.Point;
            }
            points = rawPoints;
            if (points == null)
            {
                return;
            }
            for (i = 0; i < points.Length; i++)
            {
                GetAndProcessTechnicalPoint(points[i]);
            }
        }

        bool sz(ITransformationSet transformationSet) => Equals(transformationSet.Name, TransformationSet.Name);
#if OTHER_DOMAIN_VERSION
        IEnumerable<LandXmlFileImport.CurveInfo> ta(CoordGeom c) => CreateCurves(c, Base.CoordGeomKind.Parcel);
#endif
#if OTHER_DOMAIN_VERSION
        IEnumerable<LandXmlFileImport.CurveInfo> tb(CoordGeom c) => CreateCurves(c, Base.CoordGeomKind.PlanFeature);
#endif

        /// <summary>
        /// The helpers below take untyped arguments and cast them to the expected file or domain
        /// type. Passing any other type throws InvalidCastException, and a null target throws
        /// NullReferenceException on set or get.
        /// </summary>
        internal static bool IsNullOrEmpty(object text)
        {
            // Throws InvalidCastException when the argument is not a string; null counts as empty.
            return string.IsNullOrEmpty((string)text);
        }

        internal static DateTime GetFreeCodeTimeStamp(object freeCode)
        {
            return ((HexagonLandXMLFreeCode)freeCode).timeStamp;
        }

        internal static void SetFreeCodeDateTime(object freeCode, DateTime value)
        {
            ((FreeCode)freeCode).DateTime = value;
        }

        internal static void SetGroupableDataSource(object groupable, object dataSource)
        {
            ((Groupable)groupable).DataSource = (IDataSource)dataSource;
        }

        internal static object GetFreeCodeCode(object freeCode)
        {
            return ((HexagonLandXMLFreeCode)freeCode).code;
        }

        internal static object GetFreeCodeAttribute(object freeCode)
        {
            return ((HexagonLandXMLFreeCode)freeCode).Attribute;
        }

        internal static object GetAttributeName(object attribute)
        {
            return ((AttributeType)attribute).name;
        }

        internal static object GetAttributeValue(object attribute)
        {
            return ((AttributeType)attribute).value;
        }

        internal static object GetFreeCodes(object landXml)
        {
            return ((HexagonLandXML)landXml).FreeCodes;
        }

        internal static bool IsValid(object domainObject)
        {
            return ((DomainObject)domainObject).IsValid;
        }

        internal static object GetParcelAreaCodeColor(object parcelAreaCode)
        {
            return ((HexagonLandXMLParcelAreaCode)parcelAreaCode).color;
        }

        internal static void SetStrokeColor(object featureStyle, Color value)
        {
            ((FeatureStyle)featureStyle).StrokeColor = value;
        }

        internal static LineStyleType GetParcelAreaCodeStyle(object parcelAreaCode)
        {
            return ((HexagonLandXMLParcelAreaCode)parcelAreaCode).style;
        }

        internal static int ConvertToStrokePattern(LineStyleType lineStyle)
        {
            return ToStrokePattern(lineStyle);
        }

        internal static void SetStrokePattern(object featureStyle, int value)
        {
            ((FeatureStyle)featureStyle).StrokePattern = value;
        }

        internal static object GetParcelAreaCodeCode(object parcelAreaCode)
        {
            return ((HexagonLandXMLParcelAreaCode)parcelAreaCode).code;
        }

        internal static object GetParcelAreaCodeDescription(object parcelAreaCode)
        {
            return ((HexagonLandXMLParcelAreaCode)parcelAreaCode).codeDesc;
        }

        internal static void SetCodeDescription(object code, object value)
        {
            ((Code)code).Description = (string)value;
        }

        internal static object GetParcelAreaCodeGroup(object parcelAreaCode)
        {
            return ((HexagonLandXMLParcelAreaCode)parcelAreaCode).codeGroup;
        }

        internal static object GetParcelAreaCodeAttribute(object parcelAreaCode)
        {
            return ((HexagonLandXMLParcelAreaCode)parcelAreaCode).Attribute;
        }

        internal static void SetCodeInstanceDataSource(object codeInstance, object dataSource)
        {
            ((CodeInstance)codeInstance).DataSource = (IDataSource)dataSource;
        }

        internal static void SetCodeKind(object code, CodeKind value)
        {
            ((Code)code).CodeKind = value;
        }

        internal static object GetCodeInstanceCodeId(object codeInstance)
        {
            return ((CodeInstance)codeInstance).CodeId;
        }

        internal static object GetOrAddFeatureCodeInstance(object feature, object codeInstance)
        {
            return FeatureExtensions.GetOrAddCodeInstance((IFeature)feature, (ICodeInstance)codeInstance);
        }

        internal static void AddCodeGroup(object codeTableBuilder, object codeGroup)
        {
            ((CodeTableBuilder)codeTableBuilder).AddCodeGroup((ICodeGroup)codeGroup);
        }

        /// <summary>
        /// Tells whether the lazy style has been built, so callers can avoid building a style that
        /// was never needed.
        /// </summary>
        internal static bool IsFeatureStyleCreated(object lazyFeatureStyle)
        {
            return ((Lazy<FeatureStyle>)lazyFeatureStyle).IsValueCreated;
        }

        internal static void SetFeatureStyle(object feature, object style)
        {
            ((IFeature)feature).Style = (IFeatureStyle)style;
        }

        internal static void SetCodeStyle(object code, object style)
        {
            ((Code)code).Style = (IFeatureStyle)style;
        }

        internal static object GetPlanFeatureLineCodeColor(object lineCode)
        {
            return ((HexagonLandXMLPlanFeatureLineCode)lineCode).color;
        }

        internal static LineStyleType GetPlanFeatureLineCodeStyle(object lineCode)
        {
            return ((HexagonLandXMLPlanFeatureLineCode)lineCode).style;
        }

        internal static object GetPlanFeatureLineCodeCode(object lineCode)
        {
            return ((HexagonLandXMLPlanFeatureLineCode)lineCode).code;
        }

        internal static object GetPlanFeatureLineCodeDescription(object lineCode)
        {
            return ((HexagonLandXMLPlanFeatureLineCode)lineCode).codeDesc;
        }

        internal static object GetPlanFeatureLineCodeGroup(object lineCode)
        {
            return ((HexagonLandXMLPlanFeatureLineCode)lineCode).codeGroup;
        }

        internal static object GetPlanFeatureLineCodeAttribute(object lineCode)
        {
            return ((HexagonLandXMLPlanFeatureLineCode)lineCode).Attribute;
        }

        internal static object GetPointCodeCode(object pointCode)
        {
            return ((HexagonLandXMLPointPointCode)pointCode).code;
        }

        internal static object GetPointCodeDescription(object pointCode)
        {
            return ((HexagonLandXMLPointPointCode)pointCode).codeDesc;
        }

        internal static object GetPointCodeGroup(object pointCode)
        {
            return ((HexagonLandXMLPointPointCode)pointCode).codeGroup;
        }

        internal static object GetPointCodeAttribute(object pointCode)
        {
            return ((HexagonLandXMLPointPointCode)pointCode).Attribute;
        }

        internal static CodeLineworkType GetPointCodeLinework(object pointCode)
        {
            return ((HexagonLandXMLPointPointCode)pointCode).codeLinework;
        }

        internal static StringableCode ConvertToStringableCode(CodeLineworkType codeLinework)
        {
            return ToStringableCode(codeLinework);
        }

        internal static object GetAbstractPoint(object technicalPoint)
        {
            return ((ITechnicalPoint)technicalPoint).AbstractPoint;
        }

        internal static object GetOrAddAbstractPointCodeInstance(object abstractPoint, object codeInstance)
        {
            return AbstractPointExtensions.GetOrAddCodeInstance((IAbstractPoint)abstractPoint, (ICodeInstance)codeInstance);
        }

        internal static bool IsTransient(object entity)
        {
            return Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransient((IEntity)entity);
        }

        internal static object GetPointCodeInformation(object pointCode)
        {
            return ((HexagonLandXMLPointPointCode)pointCode).codeInformation;
        }

        internal static object GetTechnicalPointInfo(object technicalPoint)
        {
            return ((ITechnicalPoint)technicalPoint).Info;
        }

        internal static void SetTechnicalPointInfo(object technicalPoint, object info)
        {
            ((ITechnicalPoint)technicalPoint).Info = (IPointInfo)info;
        }

        internal static void SetPointInfoNote(object pointInfo, object note)
        {
            ((IPointInfo)pointInfo).Note = (string)note;
        }

        internal static object GetCsModelDocFileRef(object csModel)
        {
            return ((HexagonLandXMLCoordinateSystemCsCsModel)csModel).DocFileRef;
        }

        internal static object GetDocFileRefName(object docFileRef)
        {
            return ((DocFileRef)docFileRef).name;
        }

        internal static object GetCsModelName(object csModel)
        {
            return ((HexagonLandXMLCoordinateSystemCsCsModel)csModel).name;
        }

        internal static void SetCscsModelName(object cscsModel, object name)
        {
            ((CscsModel)cscsModel).Name = (string)name;
        }

        internal static CscsModelKind ConvertToCscsModelKind(CscsModelKindType cscsModelKind)
        {
            return ToCscsModelKind(cscsModelKind);
        }

        internal static void SetCscsModelFileName(object cscsModel, object fileName)
        {
            ((CscsModel)cscsModel).FileName = (string)fileName;
        }

        internal static DomCustomizedProjectionKind ConvertToCustomizedProjectionKind(HexagonCustomizedProjectionKind haexagonCustomizedProjectionKind)
        {
            return ToCustomizedProjectionKind(haexagonCustomizedProjectionKind);
        }

        internal static void SetProjectionKind(object customized, DomCustomizedProjectionKind value)
        {
            ((Customized)customized).ProjectionKind = value;
        }

        internal static object GetGeoidModelName(object geoidModel)
        {
            return ((HexagonLandXMLCoordinateSystemGeoidModel)geoidModel).name;
        }

        internal static void SetGeoidModelName(object geoidModel, object name)
        {
            ((GeoidModel)geoidModel).Name = (string)name;
        }

        internal static CoordinateKindType GetGeoidModelCoordinateSystemKind(object geoidModel)
        {
            return ((HexagonLandXMLCoordinateSystemGeoidModel)geoidModel).coordinateSystemKind;
        }

        internal static CoordinateSystemKind ConvertToCoordinateSystemKind(CoordinateKindType hexagonCoordinatesSystemKind)
        {
            return ToCoordinateSystemKind(hexagonCoordinatesSystemKind);
        }

        internal static GeodeticDatumKindType GetGeoidModelGeodeticDatumKind(object geoidModel)
        {
            return ((HexagonLandXMLCoordinateSystemGeoidModel)geoidModel).geodeticDatumKind;
        }

        internal static DomGeodeticDatumKind ConvertToGeodeticDatumKind(GeodeticDatumKindType hexagonGeodeticDatumKind)
        {
            return ToGeodeticDatumKind(hexagonGeodeticDatumKind);
        }

        internal static void SetGeoidModelGeodeticDatum(object geoidModel, DomGeodeticDatumKind value)
        {
            ((GeoidModel)geoidModel).GeodeticDatum = value;
        }

        internal static HemisphereType GetUtmHemisphere(object utmProjection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionUTMProjection)utmProjection).hemisphere;
        }

        internal static Hemisphere ConvertToHemisphere(HemisphereType hemisphere)
        {
            return ToHemisphere(hemisphere);
        }

        internal static void SetUtmHemisphere(object utm, Hemisphere value)
        {
            ((Utm)utm).Hemisphere = value;
        }

        internal static object GetUtmZoneNumber(object utmProjection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionUTMProjection)utmProjection).zoneNumber;
        }

        /// <summary>
        /// Paired with ParseInt so that zone numbers are parsed independently of the current
        /// culture.
        /// </summary>
        internal static object GetInvariantCulture()
        {
            return CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Throws FormatException for non-numeric text, ArgumentNullException for null and
        /// OverflowException for values outside the int range.
        /// </summary>
        internal static int ParseInt(object text, object formatProvider)
        {
            return int.Parse((string)text, (IFormatProvider)formatProvider);
        }

        internal static void SetUtmZoneNumber(object utm, int value)
        {
            ((Utm)utm).ZoneNumber = value;
        }

        internal static double GetApprox1DParA(object approx1DTransformation)
        {
            return ((Approx1DTransformationType)approx1DTransformation).parA;
        }

        internal static void SetApprox1DA(object approx1D, double value)
        {
            ((Approx1D)approx1D).A = value;
        }

        internal static double GetApprox1DParB(object approx1DTransformation)
        {
            return ((Approx1DTransformationType)approx1DTransformation).parB;
        }

        internal static void SetApprox1DB(object approx1D, double value)
        {
            ((Approx1D)approx1D).B = value;
        }
    }
}
