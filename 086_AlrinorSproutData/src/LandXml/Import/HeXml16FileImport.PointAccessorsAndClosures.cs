namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Averaging;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Persistence.Contracts;
    using System;
    using System.Linq;
    using System.Xml.Linq;

    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies the covariance term from the file's point quality to the model's Q23 slot. The
        /// caller must pass a point quality object, or the cast throws.
        /// </summary>
        internal static double GetQualityQyz(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).Qyz;
        }

        internal static void SetQualityQ23(object a, double b)
        {
            ((Alrinor.Sprout.Dom.IQuality)a).Q23 = b;
        }

        /// <summary>
        /// Supplies the Qzz term, which the caller stores in the Q33 slot.
        /// </summary>
        internal static double GetQualityQzz(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).Qzz;
        }

        internal static void SetQualityQ33(object a, double b)
        {
            ((Alrinor.Sprout.Dom.IQuality)a).Q33 = b;
        }

        internal static void SetCoordinateSystem(object a, Alrinor.Sprout.Dom.CoordinateSystemKind b)
        {
            ((Alrinor.Sprout.Dom.ICoordinateReferenceSystem)a).CoordinateSystem = b;
        }

        internal static double GetCartesianX(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CartesianCoordinateType)a).x;
        }

        internal static double GetCartesianY(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CartesianCoordinateType)a).y;
        }

        internal static void SetPositionY(object a, double b)
        {
            ((Alrinor.Sprout.Dom.IPosition)a).Y = b;
        }

        internal static double GetCartesianZ(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CartesianCoordinateType)a).z;
        }

        internal static void SetPositionZ(object a, double b)
        {
            ((Alrinor.Sprout.Dom.IPosition)a).Z = b;
        }

        /// <summary>
        /// The Specified flags mirror the optional XML attributes. A false flag means the paired
        /// value holds the type default, zero, and not data from the file.
        /// </summary>
        internal static bool IsGeodeticHeightESpecified(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticCoordinateType)a).hghtESpecified;
        }

        internal static bool IsGeodeticHeightOSpecified(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticCoordinateType)a).hghthOSpecified;
        }

        internal static bool IsGeodeticLatitudeSpecified(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticCoordinateType)a).latSpecified;
        }

        internal static double GetGeodeticLatitude(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticCoordinateType)a).lat;
        }

        internal static bool IsGeodeticLongitudeSpecified(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticCoordinateType)a).lonSpecified;
        }

        internal static double GetGeodeticLongitude(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticCoordinateType)a).lon;
        }

        internal static double GetGeodeticHeightE(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticCoordinateType)a).hghtE;
        }

        internal static double GetGeodeticHeightO(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticCoordinateType)a).hghthO;
        }

        /// <summary>
        /// The grid height and planar flags must be checked before the values are read, for the
        /// same reason.
        /// </summary>
        internal static bool IsGridHeightOSpecified(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GridCoordinateType)a).hghthOSpecified;
        }

        internal static bool IsGridHeightESpecified(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GridCoordinateType)a).hghtESpecified;
        }

        internal static bool IsGridNorthingSpecified(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GridCoordinateType)a).nSpecified;
        }

        internal static double GetGridNorthing(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GridCoordinateType)a).n;
        }

        internal static void SetPositionX(object a, double b)
        {
            ((Alrinor.Sprout.Dom.IPosition)a).X = b;
        }

        internal static double GetGridEasting(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GridCoordinateType)a).e;
        }

        internal static double GetGridHeightO(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GridCoordinateType)a).hghthO;
        }

        internal static double GetGridHeightE(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GridCoordinateType)a).hghtE;
        }

        internal static bool IsGridEastingSpecified(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.GridCoordinateType)a).eSpecified;
        }

        internal static void ProcessUndefinedOrdinatesOf(object a, bool hasXYSpecified, bool hasZSpecified)
        {
            // Delegates to the shared base routine. The flags tell it whether the file gave planar
            // and height values, so that absent ordinates are handled and not left as zeros.
            LandXmlFileImport.ProcessUndefinedOrdinates((Alrinor.Sprout.Dom.IPosition)a, hasXYSpecified, hasZSpecified);
        }

        internal static bool IsPointSubclassSpecified(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPoint)a).subclassSpecified;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V16.SubClassType GetPointSubclass(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPoint)a).subclass;
        }

        internal static object GetTechnicalPointPosition(object a)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)a).Position;
        }

        internal static object GetCoordinates(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateType)a).Coordinates;
        }

        /// <summary>
        /// Wraps the base factory so callers passing untyped objects can use it.
        /// </summary>
        internal static object CreateCoordinateReferenceSystemOf(object a)
        {
            return CreateCoordinateReferenceSystem(a);
        }

        /// <summary>
        /// The cast needs a concrete Position, not just IPosition, because CRS is assigned on that
        /// type.
        /// </summary>
        internal static void SetPositionCrs(object a, object b)
        {
            ((Alrinor.Sprout.Dom.Position)a).CRS = (Alrinor.Sprout.Dom.ICoordinateReferenceSystem)b;
        }

        internal static object GetWgs84Coordinates(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateTypeCoordinates)a).WGS84;
        }

        internal static object GetWgs84Geodetic(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateTypeCoordinatesWGS84)a).Geodetic;
        }

        internal static object GetWgs84Cartesian(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateTypeCoordinatesWGS84)a).Cartesian;
        }

        internal static object GetLocalCoordinates(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateTypeCoordinates)a).Local;
        }

        internal static object GetLocalGrid(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateTypeCoordinatesLocal)a).Grid;
        }

        internal static object GetLocalGeodetic(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateTypeCoordinatesLocal)a).Geodetic;
        }

        internal static object GetLocalCartesian(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateTypeCoordinatesLocal)a).Cartesian;
        }

        /// <summary>
        /// Checks for planar values through the extension method. The rule it applies for an absent
        /// X or Y belongs to that method.
        /// </summary>
        internal static bool HasPositionXY(object a)
        {
            return PositionExtensions.HasXY((Alrinor.Sprout.Dom.IPosition)a);
        }

        internal static void SetPoint3Y(object a, double b)
        {
            ((Alrinor.Sprout.Geometry.Shapes.Point3)a).Y = b;
        }

        internal static void SetShapeDimension(object a, Alrinor.Sprout.Geometry.Contracts.DimensionKind b)
        {
            ((Alrinor.Sprout.Geometry.Shapes.Shape)a).Dimension = b;
        }

        internal static void SetPoint3Z(object a, double b)
        {
            ((Alrinor.Sprout.Geometry.Shapes.Point3)a).Z = b;
        }

        internal static object GetPointQuality(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPoint)a).PointQuality;
        }

        internal static object GetPointCode(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPoint)a).PointCode;
        }

        internal static object GetPointAnnotations(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPoint)a).Annotations;
        }

        internal static void ProcessAnnotationsOf(object a, object b)
        {
            ProcessAnnotations(a, b);
        }

        internal static object GetPointOnboardImages(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPoint)a).OnboardImages;
        }

        /// <summary>
        /// The boolean from the file is mapped to the model's AveragingUsage by the caller. This
        /// accessor returns the raw flag only.
        /// </summary>
        internal static bool GetPointAverageUsage(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPoint)a).averageUsage;
        }

        internal static void SetAveragingUsage(object a, Alrinor.Sprout.Dom.Averaging.AveragingUsage b)
        {
            ((Alrinor.Sprout.Dom.ITechnicalPoint)a).AveragingUsage = b;
        }

        internal static object GetSurveyTpsCorrection(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurvey)a).TPSCorrection;
        }

        internal static object GetSurveyTpsCalibration(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurvey)a).TPSCalibration;
        }

        internal static object GetSetupRawObservation(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetup)a).RawObservation;
        }

        internal static object GetSetupTpsImage(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetup)a).TPSImage;
        }

        /// <summary>
        /// Links an image to the setup that took it. The value must be an ISetup, or the cast
        /// throws.
        /// </summary>
        internal static void SetImageInstrumentSetup(object a, object b)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)a).InstrumentSetup = (Alrinor.Sprout.Dom.ISetup)b;
        }

        internal static void SetImageCameraKind(object a, Alrinor.Sprout.Dom.Imaging.CameraKind b)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)a).CameraKind = b;
        }

        internal static object GetSetupPanoramaImage(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetup)a).PanoramaImage;
        }

        internal static object GetSetupScan(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetup)a).Scan;
        }

        /// <summary>
        /// Links a scan to its setup in the same way.
        /// </summary>
        internal static void SetScanSetup(object a, object b)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)a).Setup = (Alrinor.Sprout.Dom.ISetup)b;
        }

        internal static object GetApplicationTraverse(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResults)a).ApplicationTraverse;
        }

        internal static object GetTransformationSetName(object a)
        {
            // Reads the name of the transformation set. A null is passed on unchanged.
            return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)a).Name;
        }

        [System.Serializable]
        private sealed class LambdaCache
        {
            public static readonly HeXml16FileImport.LambdaCache Instance;

            public static System.Func<Alrinor.Sprout.Dom.Coding.ICode, bool> IsCodeNotNullFunc;

            public static System.Func<Alrinor.Sprout.Dom.Features.FeatureStyle> CreateCodeFeatureStyleFunc;

            public static System.Func<Alrinor.Sprout.Data.LandXml.HeXml.V16.CodeAttributesTypeRealRealChoiceListRealList, bool> IsRealListValueSpecifiedFunc;

            public static System.Func<Alrinor.Sprout.Dom.Features.FeatureStyle> CreateAttributeFeatureStyleFunc;

            public static System.Func<Alrinor.Sprout.Dom.Coding.CodeGroup, bool> IsCodeGroupNotNullFunc;

            public static System.Func<Alrinor.Sprout.Dom.Features.FeatureStyle> CreateCodeGroupFeatureStyleFunc;

            public static System.Func<Alrinor.Sprout.Data.LandXml.V12.Parcels, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Data.LandXml.V12.Parcel>> GetParcelsFunc;

            public static System.Func<Alrinor.Sprout.Data.LandXml.V12.Parcel, bool> HasParcelItemsFunc;

            public static System.Func<LandXmlFileImport.CurveInfo, Alrinor.Sprout.Geometry.Contracts.ICurve> GetParcelCurveFunc;

            public static System.Func<Alrinor.Sprout.Data.LandXml.V12.Feature, bool> IsFirstFeatureCodeFunc;

            public static System.Func<Alrinor.Sprout.Data.LandXml.V12.PlanFeatures, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Data.LandXml.V12.PlanFeature>> GetPlanFeaturesFunc;

            public static System.Func<Alrinor.Sprout.Data.LandXml.V12.PlanFeature, bool> HasPlanFeatureItemsFunc;

            public static System.Func<LandXmlFileImport.CurveInfo, Alrinor.Sprout.Geometry.Contracts.ICurve> GetPlanFeatureCurveFunc;

            public static System.Func<Alrinor.Sprout.Data.LandXml.V12.Feature, bool> IsSecondFeatureCodeFunc;

            public static System.Func<Alrinor.Sprout.Dom.Gnss.GNSSSvInfo> CreateFirstSvInfoFunc;

            public static System.Func<Alrinor.Sprout.Dom.Gnss.GNSSSvInfo> CreateSecondSvInfoFunc;

            public static System.Func<Alrinor.Sprout.Dom.Gnss.GNSSSvInfo> CreateThirdSvInfoFunc;

            public static System.Func<Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection> CreateNetworkConnectionFunc;

            public static System.Func<Alrinor.Sprout.Data.LandXml.V12.GPSSetup, double> GetStopTimeFunc;

            public static System.Func<Alrinor.Sprout.Dom.ISetup, System.DateTime> GetSetupDateTimeFunc;

            public static System.Func<Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignment, string> GetAlignmentNameFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadCrownSurveyResult> CreateRoadCrownSurveyResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadCrownSurveyResult> CreateRoadCrownStakeoutResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerSurveyResult> CreateRoadLayerSurveyResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerSurveyResult> CreateRoadLayerStakeoutResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSlopmiviLorResult> CreateRoadSlopmiviLorResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSlopmiviLorResult> CreateRoadSlopeStakeoutResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlinmiviLorResult> CreateRoadStringlinmiviLorResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlinmiviLorResult> CreateRoadStringlineStakeoutResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult> CreateRoadXSlopmiviLorResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult> CreateRoadXSlopeStakeoutResultFunc;

            public static System.Func<Alrinor.Sprout.Dom.Stakeout.Applications.IRoadDTMSurveyResult> CreateRoadDTMSurveyResultFunc;

            public static System.Func<System.Collections.Generic.KeyValuePair<string, LandXmlFileImport.TPSInstrumentDetail>, string> GetInstrumentKeyFunc;

            public static System.Func<Alrinor.Sprout.Dom.IMeasurement, Alrinor.Sprout.Dom.ISetup> GetMeasurementSourceFunc;

            public static System.Func<System.Linq.IGrouping<Alrinor.Sprout.Dom.ISetup, Alrinor.Sprout.Dom.IMeasurement>, Alrinor.Sprout.Dom.ISetup> GetGroupKeyFunc;

            public static System.Func<System.Linq.IGrouping<Alrinor.Sprout.Dom.ISetup, Alrinor.Sprout.Dom.IMeasurement>, System.Collections.Generic.List<Alrinor.Sprout.Dom.IMeasurement>> GetGroupListFunc;

            static LambdaCache()
            {
                // This runs before Instance is assigned, so any work it does is complete before
                // the shared instance and the cached delegates built from it can be used.
                InitializeRuntime();
                Instance = new HeXml16FileImport.LambdaCache();
            }

            /// <summary>
            /// The instance constructor repeats the call, so instances made outside the static
            /// constructor get the same preparation.
            /// </summary>
            public LambdaCache()
            {
                InitializeRuntime();
            }

            internal bool IsCodeNotNull(Alrinor.Sprout.Dom.Coding.ICode code)
            {
                // The object cast forces a reference comparison, so any overloaded == on the code
                // type is bypassed.
                return (object)code != null;
            }

            internal Alrinor.Sprout.Dom.Features.FeatureStyle CreateCodeFeatureStyle()
            {
                return new Alrinor.Sprout.Dom.Features.FeatureStyle();
            }

            internal bool IsRealListValueSpecified(Alrinor.Sprout.Data.LandXml.HeXml.V16.CodeAttributesTypeRealRealChoiceListRealList value)
            {
                return GetRealListValueSpecified(value);
            }

            internal Alrinor.Sprout.Dom.Features.FeatureStyle CreateAttributeFeatureStyle()
            {
                return new Alrinor.Sprout.Dom.Features.FeatureStyle();
            }

            internal bool IsCodeGroupNotNull(Alrinor.Sprout.Dom.Coding.CodeGroup codeGroup)
            {
                // The object cast forces a reference comparison, so any overloaded == on the code
                // group type is bypassed.
                return (object)codeGroup != null;
            }

            internal Alrinor.Sprout.Dom.Features.FeatureStyle CreateCodeGroupFeatureStyle()
            {
                return new Alrinor.Sprout.Dom.Features.FeatureStyle();
            }

            internal System.Collections.Generic.IEnumerable<Alrinor.Sprout.Data.LandXml.V12.Parcel> GetParcels(
                Alrinor.Sprout.Data.LandXml.V12.Parcels p)
            {
                return p.Parcel;
            }

            internal bool HasParcelItems(Alrinor.Sprout.Data.LandXml.V12.Parcel p)
            {
                // Parcels without items are filtered out here so that later geometry building sees
                // only parcels that have content.
                return GetParcelItems(p) != null;
            }

            internal Alrinor.Sprout.Geometry.Contracts.ICurve GetParcelCurve(LandXmlFileImport.CurveInfo c)
            {
                return c.Curve;
            }

#if OTHER_DOMAIN_VERSION // returns only through guarded statements
            internal bool IsFirstFeatureCode(Alrinor.Sprout.Data.LandXml.V12.Feature f)
            {
                // Compares the feature code with a fixed text taken from the string table. A null
                // code matches only if that text is null too.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                return StringEquals(f.code, DecryptString(13646));
#endif
            }
#endif

            internal System.Collections.Generic.IEnumerable<Alrinor.Sprout.Data.LandXml.V12.PlanFeature> GetPlanFeatures(
                Alrinor.Sprout.Data.LandXml.V12.PlanFeatures p)
            {
                return p.PlanFeature;
            }

            internal bool HasPlanFeatureItems(Alrinor.Sprout.Data.LandXml.V12.PlanFeature p)
            {
                // Plan features without items are filtered out the same way as parcels.
                return p.Items != null;
            }

            internal Alrinor.Sprout.Geometry.Contracts.ICurve GetPlanFeatureCurve(LandXmlFileImport.CurveInfo c)
            {
                return c.Curve;
            }

#if OTHER_DOMAIN_VERSION // returns only through guarded statements
            internal bool IsSecondFeatureCode(Alrinor.Sprout.Data.LandXml.V12.Feature f)
            {
                // Performs the same kind of check with a second table entry, but reads the code
                // through a helper instead of directly.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                return (string)GetFeatureCode(f) == (string)DecryptString(13684);
#endif
            }
#endif

            internal Alrinor.Sprout.Dom.Gnss.GNSSSvInfo CreateFirstSvInfo()
            {
                return new Alrinor.Sprout.Dom.Gnss.GNSSSvInfo();
            }

            internal Alrinor.Sprout.Dom.Gnss.GNSSSvInfo CreateSecondSvInfo()
            {
                return new Alrinor.Sprout.Dom.Gnss.GNSSSvInfo();
            }

            internal Alrinor.Sprout.Dom.Gnss.GNSSSvInfo CreateThirdSvInfo()
            {
                return new Alrinor.Sprout.Dom.Gnss.GNSSSvInfo();
            }

            internal Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection CreateNetworkConnection()
            {
                return new Alrinor.Sprout.Dom.Gnss.GNSSNetworkConnection();
            }

            /// <summary>
            /// Returns stopTime as stored in the file, with no unit conversion.
            /// </summary>
            internal double GetStopTime(Alrinor.Sprout.Data.LandXml.V12.GPSSetup landXmlGPSSetup)
            {
                return landXmlGPSSetup.stopTime;
            }

            /// <summary>
            /// Used as a sort or selection key for GNSS setups, so setups with equal DateTime
            /// values are ordered by the surrounding query.
            /// </summary>
            internal System.DateTime GetSetupDateTime(Alrinor.Sprout.Dom.ISetup gnssInstrumentSetupEntity)
            {
                return GetDateTime(gnssInstrumentSetupEntity);
            }

            internal string GetAlignmentName(
                Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignment a)
            {
                // The name comes back as stored. A null name is returned as null.
                return (string)GetName(a);
            }

            /// <summary>
            /// Survey and stakeout variants are separate concrete types behind one interface, and
            /// the caller picks the factory to decide which is created.
            /// </summary>
            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadCrownSurveyResult CreateRoadCrownSurveyResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadCrownSurveyResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadCrownSurveyResult CreateRoadCrownStakeoutResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadCrownStakeoutResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerSurveyResult CreateRoadLayerSurveyResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerSurveyResult CreateRoadLayerStakeoutResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerStakeoutResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSlopmiviLorResult CreateRoadSlopmiviLorResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadSlopmiviLorResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSlopmiviLorResult CreateRoadSlopeStakeoutResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadSlopeStakeoutResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlinmiviLorResult CreateRoadStringlinmiviLorResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadStringlinmiviLorResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlinmiviLorResult CreateRoadStringlineStakeoutResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadStringlineStakeoutResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult CreateRoadXSlopmiviLorResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopmiviLorResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult CreateRoadXSlopeStakeoutResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadXSlopeStakeoutResult();
            }

            internal Alrinor.Sprout.Dom.Stakeout.Applications.IRoadDTMSurveyResult CreateRoadDTMSurveyResult()
            {
                return new Alrinor.Sprout.Dom.Stakeout.Applications.RoadDTMSurveyResult();
            }

            internal string GetInstrumentKey(System.Collections.Generic.KeyValuePair<string, LandXmlFileImport.TPSInstrumentDetail> kv)
            {
                // Projects instrument detail entries to their dictionary key, which is unique
                // within the source dictionary.
                return kv.Key;
            }

            internal Alrinor.Sprout.Dom.ISetup GetMeasurementSource(
                Alrinor.Sprout.Dom.IMeasurement m)
            {
                // The source is cast straight to ISetup, so a measurement whose source is not a
                // setup throws InvalidCastException here.
                return (Alrinor.Sprout.Dom.ISetup)GetSource(m);
            }

            internal Alrinor.Sprout.Dom.ISetup GetGroupKey(
                System.Linq.IGrouping<Alrinor.Sprout.Dom.ISetup, Alrinor.Sprout.Dom.IMeasurement> g)
            {
                // The key is the setup that owns the grouped measurements.
                return g.Key;
            }

            internal System.Collections.Generic.List<Alrinor.Sprout.Dom.IMeasurement> GetGroupList(
                System.Linq.IGrouping<Alrinor.Sprout.Dom.ISetup, Alrinor.Sprout.Dom.IMeasurement> g)
            {
                // Copies the group into a new list, so later changes to the list do not affect the
                // grouping or its source.
                return System.Linq.Enumerable.ToList<Alrinor.Sprout.Dom.IMeasurement>(g);
            }

            internal static void InitializeRuntime()
            {
#if OTHER_DOMAIN_VERSION // hidden-string table of the obfuscator, which stands nowhere in 086
                CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.lhwhbdezvo8WQ();
#endif
            }

            internal static bool GetRealListValueSpecified(object a)
            {
                return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.CodeAttributesTypeRealRealChoiceListRealList)a).realListValueSpecified;
            }

            internal static object GetParcelItems(object a)
            {
                return ((Alrinor.Sprout.Data.LandXml.V12.Parcel)a).Items;
            }

#if OTHER_DOMAIN_VERSION // returns only through guarded statements
            internal static object DecryptString(int a)
            {
#if OTHER_DOMAIN_VERSION // hidden-string table of the obfuscator, which stands nowhere in 086
                return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(a);
#endif
            }
#endif

            internal static bool StringEquals(object a, object b)
            {
                return (string)a == (string)b;
            }

            internal static object GetFeatureCode(object a)
            {
                return ((Alrinor.Sprout.Data.LandXml.V12.Feature)a).code;
            }

            internal static System.DateTime GetDateTime(object a)
            {
                return ((Alrinor.Sprout.Dom.ISetup)a).DateTime;
            }

            internal static object GetName(object a)
            {
                return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignment)a).name;
            }

            internal static object GetSource(object a)
            {
                return ((Alrinor.Sprout.Dom.IMeasurement)a).Source;
            }
        }

        /// <summary>
        /// Holds the state captured for the lambdas that pair an imported GNSS setup with a LandXML
        /// GPSSetup and with baselines. The fields must be set before either predicate runs,
        /// because both read them at call time.
        /// </summary>
        private sealed class GpsSetupMatchClosure
        {
            public string sourceLandXmlGPSSetupName;

            public Alrinor.Sprout.Dom.ISetup sourceGNSSInstrumentSetupEntity;

            public Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetup targetGNSSInstrumentSetup;

            public GpsSetupMatchClosure()
            {
#if OTHER_DOMAIN_VERSION // hidden-string table of the obfuscator, which stands nowhere in 086
                CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.lhwhbdezvo8WQ();
#endif
            }

            internal static object GetItems(object a)
            {
                return ((Alrinor.Sprout.Data.LandXml.V12.GPSSetup)a).Items;
            }

            internal static object GetStationName(object a)
            {
                return ((Alrinor.Sprout.Data.LandXml.V12.GPSSetup)a).stationName;
            }

            internal static bool AreEqual(
                object a,
                object b)
            {
                // string.Equals here is ordinal and case-sensitive, and two nulls compare equal. A
                // setup with no position reference and no station name therefore matches a null
                // captured name.
                return string.Equals((string)a, (string)b);
            }

            internal bool MatchesSetupName(
                Alrinor.Sprout.Data.LandXml.V12.GPSSetup landXmlGPSSetup)
            {
                string c = sourceLandXmlGPSSetupName;
                object d = GetItems(landXmlGPSSetup);
                // OfType skips items that are not GPSPosition, so a setup whose items hold only
                // other types falls back to the station name instead of failing the cast.
                object pointReference = d == null
                    ? null
                    : System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<Alrinor.Sprout.Data.LandXml.V12.GPSPosition>((System.Collections.IEnumerable)d))?.pntRef;
                // The position reference of the first GPSPosition among the setup's items wins.
                // The station name is compared only when there are no items, no GPSPosition among
                // them, or its pntRef is null. Example: items holding a GPSPosition with pntRef
                // "P1" on station "S1" match the name "P1", not "S1".
                return AreEqual(c, pointReference ?? GetStationName(landXmlGPSSetup));
            }

            internal bool MatchesBaseline(
                Alrinor.Sprout.Dom.Gnss.IGNSSBaseline gnssbaseline)
            {
                // A baseline matches only when both its Source and its Target equal the captured
                // setups. The Source check runs first and returns early. Both sides use the ISetup
                // IEquatable implementation, so the setups' own Equals decides the match, which
                // need not be reference identity.
                if (!((System.IEquatable<Alrinor.Sprout.Dom.ISetup>)((Alrinor.Sprout.Dom.IMeasurement)gnssbaseline).Source).Equals(
                    sourceGNSSInstrumentSetupEntity))
                {
                    return false;
                }

                // The target is cast to ISetup so the comparison uses the same
                // IEquatable<ISetup>.Equals overload as the source check.
                return ((System.IEquatable<Alrinor.Sprout.Dom.ISetup>)((Alrinor.Sprout.Dom.IMeasurement)gnssbaseline).Target).Equals(
                    (Alrinor.Sprout.Dom.ISetup)targetGNSSInstrumentSetup);
            }
        }

        private sealed class ImageNameClosure
        {
            /// <summary>
            /// Holds the name captured for the image lookup predicate. It must be set before
            /// MatchesImageName runs.
            /// </summary>
            public string imageName;

            internal static bool AreEqual(object a, object b)
            {
                return string.Equals((string)a, (string)b);
            }

            public ImageNameClosure()
            {
                InitializeRuntime();
            }

            internal bool MatchesImageName(Alrinor.Sprout.Dom.Imaging.Image image)
            {
                // The comparison is ordinal and case-sensitive, and a null image name matches a
                // null captured name. If several images share a name, which one is picked depends
                // on the caller's query.
                return AreEqual(image.Name, imageName);
            }

            internal static void InitializeRuntime()
            {
#if OTHER_DOMAIN_VERSION // hidden-string table of the obfuscator, which stands nowhere in 086
                CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.lhwhbdezvo8WQ();
#endif
            }
        }

        private sealed partial class CrossSectionClosure
        {
            /// <summary>
            /// The cross-section captured for the lambdas of the partial closure declared
            /// elsewhere.
            /// </summary>
            public Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignmentCrossSect hexagonCrossSection;
        }
    }
}
