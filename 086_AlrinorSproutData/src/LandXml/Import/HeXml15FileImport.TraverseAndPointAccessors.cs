/*
 * Static internal accessors that let the HeXml 1.5 import reach into parsed XML objects and into
 * domain objects through plain object parameters. Most methods cast their argument to one concrete
 * or interface type and read or write a single member. A few forward to conversion or helper
 * routines instead. Getters read from the deserialized V15 types: traverse results, points, point
 * quality, coordinates, survey and instrument setup. Setters write into domain objects such as
 * ITPSTraverseResult, IPosition, IQuality, IPointInfo, Image and DataSource. Where a value has a
 * matching Specified flag, the value getter never checks it, so callers must read the flag first.
 */
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// The argument must be a V15 ApplicationTraverse. Any other type throws
        /// InvalidCastException, and null throws NullReferenceException on the member read; every
        /// traverse getter below behaves the same way.
        /// </summary>
        internal static bool GetTravUnadjustDircErrorSpecified(object traverse)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustDircErrorSpecified;
        }

        /// <summary>
        /// This flag guards GetTravUnadjustLgthError. That getter returns the stored number whether
        /// or not this flag is set.
        /// </summary>
        internal static bool GetTravUnadjustLgthErrorSpecified(object traverse)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustLgthErrorSpecified;
        }

        internal static double GetTravUnadjustLgthError(object traverse)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustLgthError;
        }

        /// <summary>
        /// Traverse-result setters cast to the ITPSTraverseResult interface, so any implementation
        /// is accepted. Each stores the value as given, with no range check or unit conversion.
        /// </summary>
        internal static void SetLengthOfError(object traverseResult, double value)
        {
            ((ITPSTraverseResult)traverseResult).LengthOfError = value;
        }

        /// <summary>
        /// Each traverse error component (length, east, north, height) is written by its own call.
        /// A caller that fills only some of them leaves the rest at whatever the result already
        /// held.
        /// </summary>
        internal static void SetEastError(object traverseResult, double value)
        {
            ((ITPSTraverseResult)traverseResult).EastError = value;
        }

        /// <summary>
        /// This flag gates the north component. The north value getter is not among these
        /// accessors.
        /// </summary>
        internal static bool GetTravUnadjustNorthErrorSpecified(object traverse)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustNorthErrorSpecified;
        }

        internal static void SetNorthError(object traverseResult, double value)
        {
            ((ITPSTraverseResult)traverseResult).NorthError = value;
        }

        internal static bool GetTravUnadjustHgtErrorSpecified(object traverse)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustHgtErrorSpecified;
        }

        /// <summary>
        /// Read this only after GetTravUnadjustHgtErrorSpecified returns true, since the field is
        /// returned regardless of the flag.
        /// </summary>
        internal static double GetTravUnadjustHgtError(object traverse)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustHgtError;
        }

        internal static void SetHeightError(object traverseResult, double value)
        {
            ((ITPSTraverseResult)traverseResult).HeightError = value;
        }

        /// <summary>
        /// The 1D accuracy comes back as object, while SetAccuracy1D takes a double. The caller
        /// must convert it, and unboxing anything other than a boxed double throws.
        /// </summary>
        internal static object GetTravUnadjust1DAcc(object traverse)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjust1DAcc;
        }

        internal static void SetAccuracy1D(object traverseResult, double value)
        {
            ((ITPSTraverseResult)traverseResult).Accuracy1D = value;
        }

        /// <summary>
        /// The 2D accuracy has the same object-versus-double split as the 1D pair, so it needs the
        /// same conversion before SetAccuracy2D.
        /// </summary>
        internal static object GetTravUnadjust2DAcc(object traverse)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjust2DAcc;
        }

        internal static void SetAccuracy2D(object traverseResult, double value)
        {
            ((ITPSTraverseResult)traverseResult).Accuracy2D = value;
        }

        /// <summary>
        /// The backsight is read through the ITPSTraverseSetup interface and returned untyped, so
        /// the caller casts it to whatever it expects.
        /// </summary>
        internal static object GetBacksight(object traverseSetup)
        {
            return ((ITPSTraverseSetup)traverseSetup).Backsight;
        }

        /// <summary>
        /// The cast needs an actual List&lt;IMeasurement&gt;. An array or another IList
        /// implementation throws InvalidCastException, and an empty list yields 0.
        /// </summary>
        internal static int GetMeasurementCount(object measurements)
        {
            return ((List<IMeasurement>)measurements).Count;
        }

        internal static object GetForesight(object traverseSetup)
        {
            return ((ITPSTraverseSetup)traverseSetup).Foresight;
        }

        /// <summary>
        /// Uses Path.GetDirectoryName. For example, "D:\\jobs\\site.xml" yields "D:\\jobs", while a
        /// root path or a null string yields null. A non-string argument throws on the cast.
        /// </summary>
        internal static object GetDirectoryName(object path)
        {
            return Path.GetDirectoryName((string)path);
        }

        /// <summary>
        /// The format is cast to string, so null passes through and clears DataFormat. The data
        /// source must be the concrete DataSource class.
        /// </summary>
        internal static void SetDataFormat(object dataSource, object dataFormat)
        {
            ((DataSource)dataSource).DataFormat = (string)dataFormat;
        }

        internal static void SetVersion(object dataSource, VersionInfo version)
        {
            ((DataSource)dataSource).Version = version;
        }

        /// <summary>
        /// Forwards directly to ICatalogOperationUnit.Flush and does nothing else around the call.
        /// </summary>
        internal static void Flush(object operationUnit)
        {
            ((ICatalogOperationUnit)operationUnit).Flush();
        }

        /// <summary>
        /// Requires the concrete DataContext class, not an interface.
        /// </summary>
        internal static object GetTransformationSetProvider(object dataContext)
        {
            return ((DataContext)dataContext).TransformationSetProvider;
        }

        /// <summary>
        /// Reads the original coordinate-system enum directly. No presence flag is consulted here.
        /// </summary>
        internal static HeXml.V15.CoordSysKind GetOriginalCoordSysKind(object coordinates)
        {
            return ((HeXml.V15.CoordinateTypeCoordinates)coordinates).originalCoordSysKind;
        }

        /// <summary>
        /// The result of ToCoordinateSystemKind is meant for SetCoordinateSystem or
        /// SetCrsCoordinateSystem.
        /// </summary>
        internal static CoordinateSystemKind ConvertCoordSysKind(HeXml.V15.CoordSysKind hexagonCoordinatesSystemKind)
        {
            return ToCoordinateSystemKind(hexagonCoordinatesSystemKind);
        }

        /// <summary>
        /// This casts to the concrete CoordinateReferenceSystem class, whereas
        /// SetCrsCoordinateSystem casts to ICoordinateReferenceSystem. An object that only
        /// implements the interface works only with the latter.
        /// </summary>
        internal static void SetCoordinateSystem(object coordinateReferenceSystem, CoordinateSystemKind coordinateSystem)
        {
            ((CoordinateReferenceSystem)coordinateReferenceSystem).CoordinateSystem = coordinateSystem;
        }

        internal static HeXml.V15.GeodeticDatumKind GetOriginalGeodeticDatumKind(object coordinates)
        {
            return ((HeXml.V15.CoordinateTypeCoordinates)coordinates).originalGeodeticDatumKind;
        }

        /// <summary>
        /// Maps the V15 datum enum to the domain GeodeticDatumKind. The full namespace keeps it
        /// apart from the V15 type of the same name.
        /// </summary>
        internal static Alrinor.Sprout.Dom.GeodeticDatumKind ConvertGeodeticDatumKind(HeXml.V15.GeodeticDatumKind hexagonGeodeticDatumKind)
        {
            return ToGeodeticDatumKind(hexagonGeodeticDatumKind);
        }

        internal static void SetHeightKind(object coordinateReferenceSystem, HeightKind heightKind)
        {
            ((CoordinateReferenceSystem)coordinateReferenceSystem).HeightKind = heightKind;
        }

        /// <summary>
        /// Calls the same converter name on a CoordinateKindType value. The compiler picks the
        /// method from the argument type, so this path is independent of ConvertCoordSysKind.
        /// </summary>
        internal static CoordinateSystemKind ConvertCoordinateKindType(HeXml.V15.CoordinateKindType hexagonCoordinatesSystemKind)
        {
            return ToCoordinateSystemKind(hexagonCoordinatesSystemKind);
        }

        internal static void SetGeodeticDatum(object coordinateReferenceSystem, Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatum)
        {
            ((CoordinateReferenceSystem)coordinateReferenceSystem).GeodeticDatum = geodeticDatum;
        }

        /// <summary>
        /// Annotation slots come in four getter and setter pairs. Getters return the raw XML value
        /// as object.
        /// </summary>
        internal static object GetAnnotation1(object pointAnnotations)
        {
            return ((HeXml.V15.HexagonLandXMLPointAnnotations)pointAnnotations).annotation1;
        }

        /// <summary>
        /// The annotation is cast to string: null clears the slot, and any non-string throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetAnnotation1(object pointInfo, object annotation)
        {
            ((IPointInfo)pointInfo).Annotation1 = (string)annotation;
        }

        internal static object GetAnnotation2(object pointAnnotations)
        {
            return ((HeXml.V15.HexagonLandXMLPointAnnotations)pointAnnotations).annotation2;
        }

        internal static void SetAnnotation2(object pointInfo, object annotation)
        {
            ((IPointInfo)pointInfo).Annotation2 = (string)annotation;
        }

        internal static object GetAnnotation3(object pointAnnotations)
        {
            return ((HeXml.V15.HexagonLandXMLPointAnnotations)pointAnnotations).annotation3;
        }

        internal static void SetAnnotation3(object pointInfo, object annotation)
        {
            ((IPointInfo)pointInfo).Annotation3 = (string)annotation;
        }

        internal static object GetAnnotation4(object pointAnnotations)
        {
            return ((HeXml.V15.HexagonLandXMLPointAnnotations)pointAnnotations).annotation4;
        }

        internal static void SetAnnotation4(object pointInfo, object annotation)
        {
            ((IPointInfo)pointInfo).Annotation4 = (string)annotation;
        }

        /// <summary>
        /// Quality flags exist for Qxx, Qxy, Qxz, Qyy, Qzz and Qyz. Each pairs with a value getter
        /// that never checks it.
        /// </summary>
        internal static bool GetQxxSpecified(object pointQuality)
        {
            return ((HeXml.V15.HexagonLandXMLPointPointQuality)pointQuality).QxxSpecified;
        }

        internal static bool GetQxySpecified(object pointQuality)
        {
            return ((HeXml.V15.HexagonLandXMLPointPointQuality)pointQuality).QxySpecified;
        }

        internal static bool GetQxzSpecified(object pointQuality)
        {
            return ((HeXml.V15.HexagonLandXMLPointPointQuality)pointQuality).QxzSpecified;
        }

        internal static bool GetQyySpecified(object pointQuality)
        {
            return ((HeXml.V15.HexagonLandXMLPointPointQuality)pointQuality).QyySpecified;
        }

        internal static bool GetQzzSpecified(object pointQuality)
        {
            return ((HeXml.V15.HexagonLandXMLPointPointQuality)pointQuality).QzzSpecified;
        }

        /// <summary>
        /// MeanError needs the concrete Quality class, while the Q12 to Q33 setters accept any
        /// IQuality.
        /// </summary>
        internal static void SetMeanError(object quality, double meanError)
        {
            ((Quality)quality).MeanError = meanError;
        }

        /// <summary>
        /// Attaches the quality to the position. A null quality is stored as null, and a
        /// non-IQuality object throws.
        /// </summary>
        internal static void SetPositionQuality(object position, object quality)
        {
            ((IPosition)position).Quality = (IQuality)quality;
        }

        /// <summary>
        /// Returns the raw Qxx value without consulting QxxSpecified.
        /// </summary>
        internal static double GetQxx(object pointQuality)
        {
            return ((HeXml.V15.HexagonLandXMLPointPointQuality)pointQuality).Qxx;
        }

        /// <summary>
        /// Q12, Q13, Q23 and Q33 are each written by a separate call. Which source value reaches
        /// which target is decided by the caller, not here.
        /// </summary>
        internal static void SetQ12(object quality, double value)
        {
            ((IQuality)quality).Q12 = value;
        }

        internal static double GetQxz(object pointQuality)
        {
            return ((HeXml.V15.HexagonLandXMLPointPointQuality)pointQuality).Qxz;
        }

        internal static void SetQ13(object quality, double value)
        {
            ((IQuality)quality).Q13 = value;
        }

        internal static double GetQyy(object pointQuality)
        {
            return ((HeXml.V15.HexagonLandXMLPointPointQuality)pointQuality).Qyy;
        }

        internal static bool GetQyzSpecified(object pointQuality)
        {
            return ((HeXml.V15.HexagonLandXMLPointPointQuality)pointQuality).QyzSpecified;
        }

        internal static void SetQ23(object quality, double value)
        {
            ((IQuality)quality).Q23 = value;
        }

        internal static void SetQ33(object quality, double value)
        {
            ((IQuality)quality).Q33 = value;
        }

        /// <summary>
        /// Converts the V15 point class into the domain PointRole.
        /// </summary>
        internal static PointRole ConvertPointClass(HeXml.V15.PointClassType hexagonPointClass)
        {
            return ToPointRole(hexagonPointClass);
        }

        /// <summary>
        /// The unique ID is returned untyped, exactly as deserialized.
        /// </summary>
        internal static object GetUniqueId(object point)
        {
            return ((HeXml.V15.HexagonLandXMLPoint)point).uniqueID;
        }

        /// <summary>
        /// GetAbstractPoint and GetPointId form a chain from TechnicalPoint to AbstractPoint to
        /// PointId. A null AbstractPoint makes GetPointId throw NullReferenceException.
        /// </summary>
        internal static object GetAbstractPoint(object technicalPoint)
        {
            return ((TechnicalPoint)technicalPoint).AbstractPoint;
        }

        internal static object GetPointId(object abstractPoint)
        {
            return ((IAbstractPoint)abstractPoint).PointId;
        }

        /// <summary>
        /// The class member name is a C# keyword, hence the @ escape.
        /// </summary>
        internal static HeXml.V15.PointClassType GetPointClass(object point)
        {
            return ((HeXml.V15.HexagonLandXMLPoint)point).@class;
        }

        /// <summary>
        /// The CRS returned here is the object the SetCrsCoordinateSystem and SetCrsHeightKind
        /// setters expect.
        /// </summary>
        internal static object GetCrs(object position)
        {
            return ((IPosition)position).CRS;
        }

        internal static void SetCrsCoordinateSystem(object coordinateReferenceSystem, CoordinateSystemKind coordinateSystem)
        {
            ((ICoordinateReferenceSystem)coordinateReferenceSystem).CoordinateSystem = coordinateSystem;
        }

        internal static void SetCrsHeightKind(object coordinateReferenceSystem, HeightKind heightKind)
        {
            ((ICoordinateReferenceSystem)coordinateReferenceSystem).HeightKind = heightKind;
        }

        /// <summary>
        /// Cartesian x, y and z have no presence flags among these accessors, unlike the geodetic
        /// and grid ordinates.
        /// </summary>
        internal static double GetCartesianX(object cartesian)
        {
            return ((HeXml.V15.CartesianCoordinateType)cartesian).x;
        }

        /// <summary>
        /// X, Y and Z are set by separate calls, so a position keeps any ordinate the caller does
        /// not write.
        /// </summary>
        internal static void SetPositionX(object position, double x)
        {
            ((IPosition)position).X = x;
        }

        internal static double GetCartesianY(object cartesian)
        {
            return ((HeXml.V15.CartesianCoordinateType)cartesian).y;
        }

        internal static double GetCartesianZ(object cartesian)
        {
            return ((HeXml.V15.CartesianCoordinateType)cartesian).z;
        }

        /// <summary>
        /// Geodetic coordinates carry two heights, hghthO and hghtE, each with its own flag. Check
        /// the flag before reading the matching getter.
        /// </summary>
        internal static bool GetGeodeticHghthOSpecified(object geodetic)
        {
            return ((HeXml.V15.GeodeticCoordinateType)geodetic).hghthOSpecified;
        }

        internal static bool GetLatSpecified(object geodetic)
        {
            return ((HeXml.V15.GeodeticCoordinateType)geodetic).latSpecified;
        }

        /// <summary>
        /// Latitude is returned regardless of latSpecified.
        /// </summary>
        internal static double GetLat(object geodetic)
        {
            return ((HeXml.V15.GeodeticCoordinateType)geodetic).lat;
        }

        internal static bool GetLonSpecified(object geodetic)
        {
            return ((HeXml.V15.GeodeticCoordinateType)geodetic).lonSpecified;
        }

        /// <summary>
        /// Longitude is returned regardless of lonSpecified.
        /// </summary>
        internal static double GetLon(object geodetic)
        {
            return ((HeXml.V15.GeodeticCoordinateType)geodetic).lon;
        }

        internal static bool GetGeodeticHghtESpecified(object geodetic)
        {
            return ((HeXml.V15.GeodeticCoordinateType)geodetic).hghtESpecified;
        }

        internal static double GetGeodeticHghtE(object geodetic)
        {
            return ((HeXml.V15.GeodeticCoordinateType)geodetic).hghtE;
        }

        /// <summary>
        /// This is the only Z setter for positions. Point3 has its own SetPointZ.
        /// </summary>
        internal static void SetPositionZ(object position, double z)
        {
            ((IPosition)position).Z = z;
        }

        internal static double GetGeodeticHghthO(object geodetic)
        {
            return ((HeXml.V15.GeodeticCoordinateType)geodetic).hghthO;
        }

        /// <summary>
        /// Grid coordinates mirror the geodetic layout, with flags for n, e and the two heights.
        /// </summary>
        internal static bool GetGridHghthOSpecified(object grid)
        {
            return ((HeXml.V15.GridCoordinateType)grid).hghthOSpecified;
        }

        internal static bool GetGridHghtESpecified(object grid)
        {
            return ((HeXml.V15.GridCoordinateType)grid).hghtESpecified;
        }

        internal static bool GetGridNSpecified(object grid)
        {
            return ((HeXml.V15.GridCoordinateType)grid).nSpecified;
        }

        /// <summary>
        /// Northing is read without checking nSpecified.
        /// </summary>
        internal static double GetGridN(object grid)
        {
            return ((HeXml.V15.GridCoordinateType)grid).n;
        }

        /// <summary>
        /// Easting is read without checking eSpecified.
        /// </summary>
        internal static double GetGridE(object grid)
        {
            return ((HeXml.V15.GridCoordinateType)grid).e;
        }

        /// <summary>
        /// Y is the position's second ordinate.
        /// </summary>
        internal static void SetPositionY(object position, double y)
        {
            ((IPosition)position).Y = y;
        }

        internal static double GetGridHghtE(object grid)
        {
            return ((HeXml.V15.GridCoordinateType)grid).hghtE;
        }

        internal static bool GetGridESpecified(object grid)
        {
            return ((HeXml.V15.GridCoordinateType)grid).eSpecified;
        }

        /// <summary>
        /// The two presence results are handed to LandXmlFileImport.ProcessUndefinedOrdinates. For
        /// example, a caller that found n and e but neither height would pass true and false.
        /// </summary>
        internal static void ProcessUndefinedOrdinatesOfPosition(object position, bool hasXYSpecified, bool hasZSpecified)
        {
            LandXmlFileImport.ProcessUndefinedOrdinates((IPosition)position, hasXYSpecified, hasZSpecified);
        }

        internal static HeXml.V15.SubClassType GetSubclass(object point)
        {
            return ((HeXml.V15.HexagonLandXMLPoint)point).subclass;
        }

        /// <summary>
        /// This is the root of the coordinate tree. GetWgs84 and GetLocal descend from the object
        /// it returns.
        /// </summary>
        internal static object GetCoordinates(object coordinateType)
        {
            return ((HeXml.V15.CoordinateType)coordinateType).Coordinates;
        }

        /// <summary>
        /// Forwards to CreateCoordinateReferenceSystem with the same untyped argument.
        /// </summary>
        internal static object CreateCrs(object coordinateSystem)
        {
            return CreateCoordinateReferenceSystem(coordinateSystem);
        }

        /// <summary>
        /// A WGS84 block exposes both Geodetic and Cartesian children.
        /// </summary>
        internal static object GetWgs84Geodetic(object wgs84)
        {
            return ((HeXml.V15.CoordinateTypeCoordinatesWGS84)wgs84).Geodetic;
        }

        internal static object GetWgs84(object coordinates)
        {
            return ((HeXml.V15.CoordinateTypeCoordinates)coordinates).WGS84;
        }

        internal static object GetWgs84Cartesian(object wgs84)
        {
            return ((HeXml.V15.CoordinateTypeCoordinatesWGS84)wgs84).Cartesian;
        }

        /// <summary>
        /// A Local block is reached here only through its Cartesian child.
        /// </summary>
        internal static object GetLocal(object coordinates)
        {
            return ((HeXml.V15.CoordinateTypeCoordinates)coordinates).Local;
        }

        internal static object GetLocalCartesian(object local)
        {
            return ((HeXml.V15.CoordinateTypeCoordinatesLocal)local).Cartesian;
        }

        internal static bool GetSubclassSpecified(object point)
        {
            return ((HeXml.V15.HexagonLandXMLPoint)point).subclassSpecified;
        }

        /// <summary>
        /// Point3 is the Geometry.Shapes type named by the using alias. Its X is written in place.
        /// </summary>
        internal static void SetPointX(object point, double x)
        {
            ((Point3)point).X = x;
        }

        /// <summary>
        /// Delegates to PositionExtensions.HasZ on the IPosition cast.
        /// </summary>
        internal static bool HasZ(object position)
        {
            return PositionExtensions.HasZ((IPosition)position);
        }

        internal static void SetPointZ(object point, double z)
        {
            ((Point3)point).Z = z;
        }

        /// <summary>
        /// Sets the dimension on the Shape base class, so any Shape subclass is accepted.
        /// </summary>
        internal static void SetShapeDimension(object shape, DimensionKind dimension)
        {
            ((Shape)shape).Dimension = dimension;
        }

        internal static object GetPointQuality(object point)
        {
            return ((HeXml.V15.HexagonLandXMLPoint)point).PointQuality;
        }

        /// <summary>
        /// Passes both points unchanged to ProcessPointQuality.
        /// </summary>
        internal static void InvokeProcessPointQuality(object point, object newPoint)
        {
            ProcessPointQuality(point, newPoint);
        }

        internal static object GetPointCode(object point)
        {
            return ((HeXml.V15.HexagonLandXMLPoint)point).PointCode;
        }

        internal static object GetAnnotations(object point)
        {
            return ((HeXml.V15.HexagonLandXMLPoint)point).Annotations;
        }

        /// <summary>
        /// Passes both points unchanged to ProcessAnnotations.
        /// </summary>
        internal static void InvokeProcessAnnotations(object point, object newPoint)
        {
            ProcessAnnotations(point, newPoint);
        }

        internal static object GetOnboardImages(object point)
        {
            return ((HeXml.V15.HexagonLandXMLPoint)point).OnboardImages;
        }

        /// <summary>
        /// TPS correction and calibration hang off the survey. instrumentDetailsID is read from the
        /// correction object.
        /// </summary>
        internal static object GetTpsCorrection(object survey)
        {
            return ((HeXml.V15.HexagonLandXMLSurvey)survey).TPSCorrection;
        }

        internal static object GetInstrumentDetailsId(object tpsCorrection)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)tpsCorrection).instrumentDetailsID;
        }

        internal static object GetTpsCalibration(object survey)
        {
            return ((HeXml.V15.HexagonLandXMLSurvey)survey).TPSCalibration;
        }

        /// <summary>
        /// The instrument-setup getters return the RawObservation, PanoramaImage and Scan children
        /// untyped.
        /// </summary>
        internal static object GetRawObservation(object instrumentSetup)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyInstrumentSetup)instrumentSetup).RawObservation;
        }

        /// <summary>
        /// The setup is cast to ISetup, so null clears it and any other type throws.
        /// </summary>
        internal static void SetImageInstrumentSetup(object image, object setup)
        {
            ((Image)image).InstrumentSetup = (ISetup)setup;
        }

        internal static object GetCameraType(object cameraInfo)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).CameraType;
        }

        /// <summary>
        /// Takes the whole camera-info object rather than the value from GetCameraType and hands it
        /// to ToCameraKind.
        /// </summary>
        internal static CameraKind ConvertCameraKind(object cameraInfo)
        {
            return ToCameraKind(cameraInfo);
        }

        internal static void SetCameraKind(object image, CameraKind cameraKind)
        {
            ((Image)image).CameraKind = cameraKind;
        }

        internal static object GetPanoramaImage(object instrumentSetup)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyInstrumentSetup)instrumentSetup).PanoramaImage;
        }

        /// <summary>
        /// Reads the image held by a domain Panorama object.
        /// </summary>
        internal static object GetImage(object panorama)
        {
            return ((Panorama)panorama).Image;
        }

        internal static object GetScan(object instrumentSetup)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyInstrumentSetup)instrumentSetup).Scan;
        }

        /// <summary>
        /// Returns the traverse block that the traverse getters at the top of this class cast and
        /// read.
        /// </summary>
        internal static object GetApplicationTraverse(object applicationResults)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResults)applicationResults).ApplicationTraverse;
        }

        /// <summary>
        /// Returns the transformation set's name as object.
        /// </summary>
        internal static object GetTransformationSetName(object transformationSet)
        {
            return ((TransformationSet)transformationSet).Name;
        }
    }
}
