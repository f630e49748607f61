namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Persistence.Contracts;
    using System;
    using System.Collections.Generic;

    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// These accessors take object and cast inside. A target of another type throws
        /// InvalidCastException. A null target passes the cast and then throws
        /// NullReferenceException when the member is read.
        /// </summary>
        internal static object GetTwostepOriginalProjectionName(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)target).OriginalProjectionName;
        }

        internal static object GetTwostepProjection(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)target).Projection;
        }

        internal static object GetTwostepDatumTransformation(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)target).DatumTransformation;
        }

        internal static object GetTwostepOriginalDatumTransformationName(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep)target).OriginalDatumTransformationName;
        }

        /// <summary>
        /// The name must be a string or null. Any other boxed type throws InvalidCastException.
        /// </summary>
        internal static void SetTransformationName(
            object target,
            object name)
        {
            ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)target).Name = (string)name;
        }

        internal static object GetGeoidModel(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)target).GeoidModel;
        }

        internal static object GetCscsModel(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)target).CscsModel;
        }

        /// <summary>
        /// This wraps the enum mapping so it can be called with the same static shape as the other
        /// accessors. Values the mapping does not handle follow ToResidualDistrKindType.
        /// </summary>
        internal static ResidualDistrKindType ConvertResidualDistributionKind(
            Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind)
        {
            return ToResidualDistrKindType(residualDistributionKind);
        }

        /// <summary>
        /// The false easting is read from the domain projection and written to the exchange
        /// projection without conversion, so both must use the same unit.
        /// </summary>
        internal static double GetTransverseMercatorFalseEasting(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)target).FalseE;
        }

        internal static void SetProjectionFalseEasting(
            object target,
            double value)
        {
            ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)target).falseE = value;
        }

        internal static double GetTransverseMercatorFalseNorthing(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)target).FalseN;
        }

        internal static void SetProjectionFalseNorthing(
            object target,
            double value)
        {
            ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)target).falseN = value;
        }

        /// <summary>
        /// Lambda0 is only read here. Phi0, the false offsets, the zone width and scale0 are the
        /// values written to the projection element.
        /// </summary>
        internal static double GetTransverseMercatorLambda0(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)target).Lambda0;
        }

        internal static double GetTransverseMercatorPhi0(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)target).Phi0;
        }

        internal static void SetProjectionPhi0(
            object target,
            double value)
        {
            ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)target).phi0 = value;
        }

        internal static double GetTransverseMercatorZoneWidth(object target)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ITransverseMercator)target).ZoneWidth;
        }

        internal static void SetProjectionZoneWidth(
            object target,
            double value)
        {
            ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)target).zoneWidth = value;
        }

        internal static void SetProjectionScale0(
            object target,
            double value)
        {
            ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)target).scale0 = value;
        }

        /// <summary>
        /// This returns a shared singleton, so every caller compares with the same instance.
        /// </summary>
        internal static object GetChipWindowComparer()
        {
            return Alrinor.Sprout.Dom.Imaging.ChipWindowComparer.Instance;
        }

        internal static object GetInteriorOrientationComparer()
        {
            return Alrinor.Sprout.Dom.Imaging.InteriorOrientationComparer.Instance;
        }

        internal static object GetLandXmlFileName()
        {
            return LandXmlFile.LandXmlFileName;
        }

        /// <summary>
        /// Path.GetDirectoryName returns null for a root path or a null path, so callers must
        /// handle a null directory. On .NET Framework, invalid path characters throw
        /// ArgumentException.
        /// </summary>
        internal static object GetDirectoryName(object path)
        {
            return System.IO.Path.GetDirectoryName((string)path);
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// This delegates to the base export, so version 1.2 and this extended export build the
        /// project the same way.
        /// </summary>
        internal static object CreateProjectFromCatalog(object catalog)
        {
            return LandXml12FileExport.CreateProject((Alrinor.Sprout.Workspace.IPersistenceCatalog)catalog);
        }
#endif

        internal static object CreateApplicationFromContext(object context)
        {
            return LandXml12FileExport.CreateApplication((DataContext)context);
        }

        internal static object GetContextOptions(object context)
        {
            return ((DataContext)context).Options;
        }

        /// <summary>
        /// The array replaces any plan features already assigned. It does not append.
        /// </summary>
        internal static void SetPlanFeatureArray(
            object target,
            object planFeatures)
        {
            ((Alrinor.Sprout.Data.LandXml.V12.PlanFeatures)target).PlanFeature = (Alrinor.Sprout.Data.LandXml.V12.PlanFeature[])planFeatures;
        }

        /// <summary>
        /// Only a List of V12 Alignments passes the cast. Any other IList or enumerable throws
        /// instead of reporting a count.
        /// </summary>
        internal static int GetAlignmentsCount(object list)
        {
            return ((List<Alrinor.Sprout.Data.LandXml.V12.Alignments>)list).Count;
        }

        /// <summary>
        /// The base export builds the surfaces. The export object must be a HeXml18FileExport, since
        /// the protected base method is reached through it.
        /// </summary>
        internal static void CreateSurfacesOf(
            object export,
            object operationUnit)
        {
            ((HeXml18FileExport)export).CreateSurfaces((ICatalogOperationUnit)operationUnit);
        }

        internal static int GetSurfaceCount(object dictionary)
        {
            return ((Dictionary<string, Alrinor.Sprout.Data.LandXml.V12.Surface>)dictionary).Count;
        }

        internal static void SetSurfaceArray(
            object target,
            object surfaces)
        {
            ((Alrinor.Sprout.Data.LandXml.V12.Surfaces)target).Surface = (Alrinor.Sprout.Data.LandXml.V12.Surface[])surfaces;
        }

        /// <summary>
        /// Assigning the array replaces any plan features already assigned.
        /// </summary>
        internal static void SetHexagonPlanFeatures(
            object target,
            object planFeatures)
        {
            ((HexagonLandXML)target).PlanFeature = (HexagonLandXMLPlanFeature[])planFeatures;
        }

        /// <summary>
        /// ToArray copies the list at this moment. Items added to the list after the array is
        /// assigned to the document do not show up in the output. An empty list gives an empty
        /// array, not null.
        /// </summary>
        internal static object ParcelsToArray(object list)
        {
            return ((List<HexagonLandXMLParcel>)list).ToArray();
        }

        internal static void SetHexagonParcels(
            object target,
            object parcels)
        {
            ((HexagonLandXML)target).Parcel = (HexagonLandXMLParcel[])parcels;
        }

        /// <summary>
        /// The copy is a snapshot, like ParcelsToArray: later changes to the list do not reach the
        /// assigned Alignments array.
        /// </summary>
        internal static object AlignmentsToArray(object list)
        {
            return ((List<HexagonLandXMLAlignments>)list).ToArray();
        }

        internal static void SetHexagonAlignments(
            object target,
            object alignments)
        {
            ((HexagonLandXML)target).Alignments = (HexagonLandXMLAlignments[])alignments;
        }

        /// <summary>
        /// The copy is a snapshot; surveys added afterwards are not serialized unless this runs
        /// again.
        /// </summary>
        internal static object SurveysToArray(object list)
        {
            return ((List<HexagonLandXMLSurvey>)list).ToArray();
        }

        internal static void SetHexagonSurveys(
            object target,
            object surveys)
        {
            ((HexagonLandXML)target).Survey = (HexagonLandXMLSurvey[])surveys;
        }

        /// <summary>
        /// The copy is a snapshot of the traverse list, taken when this is called.
        /// </summary>
        internal static object TraversesToArray(object list)
        {
            return ((List<HexagonLandXMLApplicationResultsApplicationTraverse>)list).ToArray();
        }

        internal static void SetApplicationTraverses(
            object target,
            object traverses)
        {
            ((HexagonLandXMLApplicationResults)target).ApplicationTraverse = (HexagonLandXMLApplicationResultsApplicationTraverse[])traverses;
        }

        /// <summary>
        /// The copy is a snapshot of the point list. Run it after every point has been added, or
        /// the late points are lost from the file.
        /// </summary>
        internal static object PointsToArray(object list)
        {
            return ((List<HexagonLandXMLPoint>)list).ToArray();
        }

        internal static void SetHexagonPoints(
            object target,
            object points)
        {
            ((HexagonLandXML)target).Point = (HexagonLandXMLPoint[])points;
        }

        /// <summary>
        /// The cast needs exactly List&lt;object&gt;. Class generics are not variant, so a
        /// List&lt;string&gt; or an array throws InvalidCastException here even though each element
        /// is an object.
        /// </summary>
        internal static int GetObjectListCount(object list)
        {
            return ((List<object>)list).Count;
        }

        /// <summary>
        /// This records the height kind the coordinates had before export, beside the exported
        /// values.
        /// </summary>
        internal static void SetOriginalHeightKind(
            object target,
            HeightKindType value)
        {
            ((CoordinateTypeCoordinates)target).originalHeightKind = value;
        }

        internal static object GetAnnotation1(object pointInfo)
        {
            return ((Alrinor.Sprout.Dom.IPointInfo)pointInfo).Annotation1;
        }

        internal static object GetAnnotation2(object pointInfo)
        {
            return ((Alrinor.Sprout.Dom.IPointInfo)pointInfo).Annotation2;
        }

        internal static void SetAnnotation2(
            object target,
            object text)
        {
            ((HexagonLandXMLPointAnnotations)target).annotation2 = (string)text;
        }

        internal static object GetAnnotation3(object pointInfo)
        {
            return ((Alrinor.Sprout.Dom.IPointInfo)pointInfo).Annotation3;
        }

        internal static void SetAnnotation3(
            object target,
            object text)
        {
            ((HexagonLandXMLPointAnnotations)target).annotation3 = (string)text;
        }

        internal static object GetAnnotation4(object pointInfo)
        {
            return ((Alrinor.Sprout.Dom.IPointInfo)pointInfo).Annotation4;
        }

        internal static void SetAnnotation4(
            object target,
            object text)
        {
            ((HexagonLandXMLPointAnnotations)target).annotation4 = (string)text;
        }

        internal static void SetCartesianX(
            object target,
            double value)
        {
            ((CartesianCoordinateType)target).x = value;
        }

        internal static void SetCartesianY(
            object target,
            double value)
        {
            ((CartesianCoordinateType)target).y = value;
        }

        internal static void SetGeodeticLatitude(
            object target,
            double value)
        {
            ((GeodeticCoordinateType)target).lat = value;
        }

        /// <summary>
        /// XmlSerializer omits lon unless this flag is true. Latitude has no flag here and is
        /// always written.
        /// </summary>
        internal static void SetGeodeticLongitudeSpecified(
            object target,
            bool value)
        {
            ((GeodeticCoordinateType)target).lonSpecified = value;
        }

        internal static void SetGeodeticLongitude(
            object target,
            double value)
        {
            ((GeodeticCoordinateType)target).lon = value;
        }

        /// <summary>
        /// The ellipsoid height is written only when this flag is true. Leave it false when no
        /// ellipsoid height is known, rather than writing zero.
        /// </summary>
        internal static void SetGeodeticEllipsoidHeightSpecified(
            object target,
            bool value)
        {
            ((GeodeticCoordinateType)target).hghtESpecified = value;
        }

        internal static void SetGeodeticEllipsoidHeight(
            object target,
            double value)
        {
            ((GeodeticCoordinateType)target).hghtE = value;
        }

        /// <summary>
        /// The orthometric height is written only when this flag is true. It is independent of the
        /// ellipsoid height flag, so either height, both or neither may appear.
        /// </summary>
        internal static void SetGeodeticOrthometricHeightSpecified(
            object target,
            bool value)
        {
            ((GeodeticCoordinateType)target).hghthOSpecified = value;
        }

        internal static void SetGeodeticOrthometricHeight(
            object target,
            double value)
        {
            ((GeodeticCoordinateType)target).hghthO = value;
        }

        /// <summary>
        /// Northing is emitted only when this flag is true. Easting has its own flag, so set both
        /// for a full grid position.
        /// </summary>
        internal static void SetGridNorthingSpecified(
            object target,
            bool value)
        {
            ((GridCoordinateType)target).nSpecified = value;
        }

        internal static void SetGridNorthing(
            object target,
            double value)
        {
            ((GridCoordinateType)target).n = value;
        }

        internal static void SetGridEastingSpecified(
            object target,
            bool value)
        {
            ((GridCoordinateType)target).eSpecified = value;
        }

        internal static void SetGridEasting(
            object target,
            double value)
        {
            ((GridCoordinateType)target).e = value;
        }

        /// <summary>
        /// This flag controls only the grid ellipsoid height attribute.
        /// </summary>
        internal static void SetGridEllipsoidHeightSpecified(
            object target,
            bool value)
        {
            ((GridCoordinateType)target).hghtESpecified = value;
        }

        internal static void SetGridOrthometricHeight(
            object target,
            double value)
        {
            ((GridCoordinateType)target).hghthO = value;
        }

        /// <summary>
        /// The point role is mapped twice: once to the class and once, through ConvertSubClass, to
        /// the subclass. Keep the two mappings consistent.
        /// </summary>
        internal static PointClassType ConvertPointClass(
            Alrinor.Sprout.Dom.PointRole pointRole)
        {
            return ToPointClassType(pointRole);
        }

        internal static void SetPointClass(
            object target,
            PointClassType value)
        {
            ((HexagonLandXMLPoint)target).@class = value;
        }

        /// <summary>
        /// Points forced out of averaging are identified by the domain extension. The result is
        /// meant for averageUsage.
        /// </summary>
        internal static bool IsAveragingForceExcluded(object point)
        {
            return Alrinor.Sprout.Dom.TechnicalPointExtensions.IsAveragingUsageForceExclude((Alrinor.Sprout.Dom.ITechnicalPoint)point);
        }

        internal static void SetAverageUsage(
            object target,
            bool value)
        {
            ((HexagonLandXMLPoint)target).averageUsage = value;
        }

        /// <summary>
        /// XmlSerializer writes averageState only when this flag is true.
        /// </summary>
        internal static void SetAverageStateSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPoint)target).averageStateSpecified = value;
        }

        internal static void SetLineworkFlag(
            object target,
            object flag)
        {
            ((HexagonLandXMLPoint)target).lineworkFlag = (string)flag;
        }

        internal static SubClassType ConvertSubClass(
            Alrinor.Sprout.Dom.PointRole pointRole)
        {
            return ToSubClassType(pointRole);
        }

        /// <summary>
        /// A null code is allowed and removes the PointCode element from the point.
        /// </summary>
        internal static void SetPointCode(
            object target,
            object pointCode)
        {
            ((HexagonLandXMLPoint)target).PointCode = (HexagonLandXMLPointPointCode)pointCode;
        }

        internal static object GetPointInfo(object point)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)point).Info;
        }

        /// <summary>
        /// This reads back from the exchange point, not the domain point, so the code must already
        /// be set.
        /// </summary>
        internal static object GetPointCode(object point)
        {
            return ((HexagonLandXMLPoint)point).PointCode;
        }

        internal static object GetPointNote(object pointInfo)
        {
            return ((Alrinor.Sprout.Dom.IPointInfo)pointInfo).Note;
        }

        internal static void SetCodeInformation(
            object target,
            object text)
        {
            ((HexagonLandXMLPointPointCode)target).codeInformation = (string)text;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Annotations are created only when the point info reports any. Calling
        /// CreateAnnotationsFor without this check may produce an empty element.
        /// </summary>
        internal static bool HasPointAnnotations(object pointInfo)
        {
            return Alrinor.Sprout.Dom.Extensions.PointInfoExtensions.HasAnnotations((Alrinor.Sprout.Dom.IPointInfo)pointInfo);
        }
#endif

        internal static object CreateAnnotationsFor(object pointInfo)
        {
            return CreatePointAnnotations(pointInfo);
        }

        internal static bool IsControlPoint(object point)
        {
            return Alrinor.Sprout.Dom.TechnicalPointExtensions.IsControl((Alrinor.Sprout.Dom.ITechnicalPoint)point);
        }

        /// <summary>
        /// The dimension of the shape decides how a feature is written. The value comes straight
        /// from IShape.
        /// </summary>
        internal static Alrinor.Sprout.Geometry.Contracts.DimensionKind GetShapeDimension(object shape)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.IShape)shape).GetDimension();
        }

        internal static void SetCoordinates(
            object target,
            object coordinates)
        {
            ((CoordinateType)target).Coordinates = (CoordinateTypeCoordinates)coordinates;
        }

        internal static object GetCoordinates(object target)
        {
            return ((CoordinateType)target).Coordinates;
        }

        internal static void SetWgs84Cartesian(
            object target,
            object cartesian)
        {
            ((CoordinateTypeCoordinatesWGS84)target).Cartesian = (CartesianCoordinateType)cartesian;
        }

        /// <summary>
        /// The conversion result is returned as a bool; a false result means the position could not
        /// be converted, and callers should not trust the converted ordinates in that case.
        /// </summary>
        internal static bool ConvertWgs84CartesianToEllipsoidal(object position)
        {
            return Alrinor.Sprout.Dom.PositionExtensions.ConvertWGS84CartesianToEllipsoidal((Alrinor.Sprout.Dom.IPosition)position);
        }

        internal static void SetWgs84Geodetic(
            object target,
            object geodetic)
        {
            ((CoordinateTypeCoordinatesWGS84)target).Geodetic = (CoordinateTypeCoordinatesWGS84Geodetic)geodetic;
        }

        /// <summary>
        /// The conversion result is returned as a bool, in the same way as the
        /// cartesian-to-ellipsoidal conversion.
        /// </summary>
        internal static bool ConvertWgs84EllipsoidalToCartesian(object position)
        {
            return Alrinor.Sprout.Dom.PositionExtensions.ConvertWGS84EllipsoidalToCartesian((Alrinor.Sprout.Dom.IPosition)position);
        }

        internal static void SetLocalCartesian(
            object target,
            object cartesian)
        {
            ((CoordinateTypeCoordinatesLocal)target).Cartesian = (CartesianCoordinateType)cartesian;
        }

        internal static void SetLocalGrid(
            object target,
            object grid)
        {
            ((CoordinateTypeCoordinatesLocal)target).Grid = (GridCoordinateType)grid;
        }

        /// <summary>
        /// string.Format throws FormatException when the format names an index beyond the argument
        /// array, for example "{2}" with only two arguments. A null format throws
        /// ArgumentNullException. The provider decides decimal separators, so pass an invariant
        /// culture when the text must read the same on every machine.
        /// </summary>
        internal static object FormatString(
            object provider,
            object format,
            object arguments)
        {
            return string.Format((IFormatProvider)provider, (string)format, (object[])arguments);
        }

        internal static void SetWgs84Coordinates(
            object target,
            object wgs84)
        {
            ((CoordinateTypeCoordinates)target).WGS84 = (CoordinateTypeCoordinatesWGS84)wgs84;
        }

        internal static void SetLocalCoordinates(
            object target,
            object local)
        {
            ((CoordinateTypeCoordinates)target).Local = (CoordinateTypeCoordinatesLocal)local;
        }

        internal static void SetPointQuality(
            object target,
            object quality)
        {
            ((HexagonLandXMLPoint)target).PointQuality = (HexagonLandXMLPointPointQuality)quality;
        }

        internal static void SetPointSubClass(
            object target,
            SubClassType value)
        {
            ((HexagonLandXMLPoint)target).subclass = value;
        }

        /// <summary>
        /// This cast accepts any ICollection of images, so arrays, lists and sets all work. An
        /// empty collection returns zero, which callers can use to skip the OnboardImages element.
        /// </summary>
        internal static int GetImageCount(object images)
        {
            return ((ICollection<Alrinor.Sprout.Dom.Imaging.Image>)images).Count;
        }

        /// <summary>
        /// The copy is a snapshot. The same array may be assigned to both points and parcels, and
        /// later changes to the list do not affect it.
        /// </summary>
        internal static object DocFileRefsToArray(object list)
        {
            return ((List<Alrinor.Sprout.Data.LandXml.V12.DocFileRef>)list).ToArray();
        }

        internal static void SetPointOnboardImages(
            object target,
            object images)
        {
            ((HexagonLandXMLPoint)target).OnboardImages = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef[])images;
        }

        internal static object GetTransformationSetProvider(object context)
        {
            return ((DataContext)context).TransformationSetProvider;
        }

        internal static object GetLocalGrid(object target)
        {
            return ((CoordinateTypeCoordinatesLocal)target).Grid;
        }

        /// <summary>
        /// Extended positions carry separate grid, ellipsoidal and cartesian local positions. A
        /// plain position fails this cast.
        /// </summary>
        internal static object GetLocalGridPosition(object position)
        {
            return ((Alrinor.Sprout.Dom.Extended.ExtendedPosition)position).LocalGridPosition;
        }

        internal static object GetLocalGeodetic(object target)
        {
            return ((CoordinateTypeCoordinatesLocal)target).Geodetic;
        }

        internal static object GetLocalEllipsoidalPosition(object position)
        {
            return ((Alrinor.Sprout.Dom.Extended.ExtendedPosition)position).LocalEllipsoidalPosition;
        }

        internal static void SetLocalGeodetic(
            object target,
            object geodetic)
        {
            ((CoordinateTypeCoordinatesLocal)target).Geodetic = (GeodeticCoordinateType)geodetic;
        }

        internal static object GetLocalCartesian(object target)
        {
            return ((CoordinateTypeCoordinatesLocal)target).Cartesian;
        }

        internal static object GetLocalCartesianPosition(object position)
        {
            return ((Alrinor.Sprout.Dom.Extended.ExtendedPosition)position).LocalCartesianPosition;
        }

        internal static object GetOrdinateProvider(object context)
        {
            return ((DataContext)context).OrdinateProvider;
        }

        internal static object GetPointPosition(object point)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)point).Position;
        }

        internal static double GetMeanError(object quality)
        {
            return ((Alrinor.Sprout.Dom.IQuality)quality).MeanError;
        }

        /// <summary>
        /// XmlSerializer emits MeanError only while this flag is true.
        /// </summary>
        internal static void SetMeanErrorSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).MeanErrorSpecified = value;
        }

        /// <summary>
        /// Indices 1, 2 and 3 of the quality matrix map to x, y and z. So Q11 becomes Qxx, Q12
        /// becomes Qxy, Q23 becomes Qyz and Q33 becomes Qzz.
        /// </summary>
        internal static double GetQ11(object quality)
        {
            return ((Alrinor.Sprout.Dom.IQuality)quality).Q11;
        }

        /// <summary>
        /// XmlSerializer writes Qxx only when QxxSpecified is true, so setting the value alone
        /// leaves the attribute out of the file.
        /// </summary>
        internal static void SetQxx(
            object target,
            double value)
        {
            ((HexagonLandXMLPointPointQuality)target).Qxx = value;
        }

        /// <summary>
        /// Set this together with SetQxx. A false flag drops the value even if it is nonzero.
        /// </summary>
        internal static void SetQxxSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).QxxSpecified = value;
        }

        internal static double GetQ12(object quality)
        {
            return ((Alrinor.Sprout.Dom.IQuality)quality).Q12;
        }

        internal static void SetQxy(
            object target,
            double value)
        {
            ((HexagonLandXMLPointPointQuality)target).Qxy = value;
        }

        internal static void SetQxySpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).QxySpecified = value;
        }

        internal static double GetQ13(object quality)
        {
            return ((Alrinor.Sprout.Dom.IQuality)quality).Q13;
        }

        internal static void SetQxz(
            object target,
            double value)
        {
            ((HexagonLandXMLPointPointQuality)target).Qxz = value;
        }

        internal static void SetQxzSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).QxzSpecified = value;
        }

        internal static double GetQ22(object quality)
        {
            return ((Alrinor.Sprout.Dom.IQuality)quality).Q22;
        }

        internal static void SetQyySpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).QyySpecified = value;
        }

        internal static double GetQ23(object quality)
        {
            return ((Alrinor.Sprout.Dom.IQuality)quality).Q23;
        }

        internal static void SetQyz(
            object target,
            double value)
        {
            ((HexagonLandXMLPointPointQuality)target).Qyz = value;
        }

        internal static void SetQyzSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).QyzSpecified = value;
        }

        internal static double GetQ33(object quality)
        {
            return ((Alrinor.Sprout.Dom.IQuality)quality).Q33;
        }

        internal static void SetQzz(
            object target,
            double value)
        {
            ((HexagonLandXMLPointPointQuality)target).Qzz = value;
        }

        internal static void SetQzzSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).QzzSpecified = value;
        }

        /// <summary>
        /// CQPos is written only when this flag is true. Set the flag and the value together.
        /// </summary>
        internal static void SetCQPosSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).CQPosSpecified = value;
        }

        internal static void SetCQPos(
            object target,
            double value)
        {
            ((HexagonLandXMLPointPointQuality)target).CQPos = value;
        }

        /// <summary>
        /// CQHeight is written only when this flag is true. The same rule applies to CQ3D.
        /// </summary>
        internal static void SetCQHeightSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).CQHeightSpecified = value;
        }

        internal static void SetCQHeight(
            object target,
            double value)
        {
            ((HexagonLandXMLPointPointQuality)target).CQHeight = value;
        }

        internal static void SetCQ3DSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLPointPointQuality)target).CQ3DSpecified = value;
        }

        internal static object GetAbstractPoint(object point)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)point).AbstractPoint;
        }

        /// <summary>
        /// This reads the name attribute of the V12 point type, which parcels and features use to
        /// refer to points.
        /// </summary>
        internal static object GetPointTypeName(object point)
        {
            return ((Alrinor.Sprout.Data.LandXml.V12.PointType)point).name;
        }

        internal static void SetParcelName(
            object target,
            object name)
        {
            ((Alrinor.Sprout.Data.LandXml.V12.Parcel)target).name = (string)name;
        }

        internal static object GetFeatureShape(object feature)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeature)feature).Shape;
        }

        /// <summary>
        /// Items is an untyped array. The serializer accepts only the element types the schema
        /// class declares, and another type fails when written.
        /// </summary>
        internal static void SetParcelItems(
            object target,
            object items)
        {
            ((Alrinor.Sprout.Data.LandXml.V12.Parcel)target).Items = (object[])items;
        }

        internal static void SetPlanFeatureName(
            object target,
            object name)
        {
            ((Alrinor.Sprout.Data.LandXml.V12.PlanFeature)target).name = (string)name;
        }

        internal static void SetHexagonParcelName(
            object target,
            object name)
        {
            ((HexagonLandXMLParcel)target).name = (string)name;
        }

#if OTHER_VERSION // another version of SetParcelAreaCode; the fuller one is built from HeXml18FileExport.LayerCodeAndCsAccessors.cs
        internal static void SetParcelAreaCode(
            object target,
            object areaCode)
        {
            ((HexagonLandXMLParcel)target).AreaCode = (HexagonLandXMLParcelAreaCode)areaCode;
        }
#endif

        /// <summary>
        /// The border colour, style and width each have their own Specified flag. An attribute is
        /// serialized only while its flag is true.
        /// </summary>
        internal static void SetAreaBorderColorSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLParcel)target).areaBorderColorSpecified = value;
        }

        internal static void SetAreaBorderStyleSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLParcel)target).areaBorderStyleSpecified = value;
        }

#if OTHER_VERSION // another version of SetAreaBorderWidth; the fuller one is built from HeXml18FileExport.LayerCodeAndCsAccessors.cs
        internal static void SetAreaBorderWidth(
            object target,
            object width)
        {
            ((HexagonLandXMLParcel)target).areaBorderWidth = (string)width;
        }
#endif

        /// <summary>
        /// The width is a string. Its flag still decides whether XmlSerializer writes it.
        /// </summary>
        internal static void SetAreaBorderWidthSpecified(
            object target,
            bool value)
        {
            ((HexagonLandXMLParcel)target).areaBorderWidthSpecified = value;
        }

        internal static void SetParcelCoordGeom(
            object target,
            object coordGeom)
        {
            ((HexagonLandXMLParcel)target).CoordGeom = (HexagonLandXMLParcelCoordGeom)coordGeom;
        }

        internal static void SetParcelOnboardImages(
            object target,
            object images)
        {
            ((HexagonLandXMLParcel)target).OnboardImages = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef[])images;
        }
    }
}
