using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using ATRMode = Alrinor.Sprout.Data.LandXml.HeXml.V17.ATRMode;
using EDMMode = Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMMode;
using EDMType = Alrinor.Sprout.Data.LandXml.HeXml.V17.EDMType;
using TpsAtrMode = Alrinor.Sprout.Dom.Tps.ATRMode;
using TpsEdmMode = Alrinor.Sprout.Dom.Tps.EDMMode;
using FaceKind = Alrinor.Sprout.Dom.Tps.FaceKind;
using BacksightResultsType =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.BacksightResultsType;
using HexagonLandXMLApplicationResultsApplicationTraverse =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationTraverse;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.
        HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.
        HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.
        HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.
        HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
using HexagonLandXMLSurveyInstrumentSetupRawObservation =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.
        HexagonLandXMLSurveyInstrumentSetupRawObservation;
using HexagonLandXMLSurveyInstrumentSetupScan =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.
        HexagonLandXMLSurveyInstrumentSetupScan;
using HexagonLandXMLSurveyInstrumentSetupScanScanDefinition =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.
        HexagonLandXMLSurveyInstrumentSetupScanScanDefinition;
using HexagonLandXMLSurveyTPSCorrection =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyTPSCorrection;
using ItemChoiceType =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemChoiceType;
using PointCloud = Alrinor.Sprout.Pcl.Shapes.PointCloud;
using Scan3DTransformationType =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.Scan3DTransformationType;
using ScanArea =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea;
using ScanAreaScanDefPoints =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanAreaScanDefPoints;
using ScanDirection =
    Alrinor.Sprout.Dom.Scanning.ScanDirection;
using ScanDirectionType =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanDirectionType;
using ScanMode =
    Alrinor.Sprout.Dom.Scanning.ScanMode;
using ScanModeType =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanModeType;
using ScanRate =
    Alrinor.Sprout.Dom.Scanning.ScanRate;
using ScanRateType =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanRateType;
using UseKind =
    Alrinor.Sprout.Data.LandXml.HeXml.V17.UseKind;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Accessor for the scan element's maximum easting. It takes an untyped object and casts it
        /// to the schema scan type, so any other argument throws InvalidCastException at the cast
        /// instead of being ignored.
        /// </summary>
        internal static void SetScanMaxEasting(object a,
            double                                      value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupScan) a).MaxEasting = value;
        }

        /// <summary>
        /// The serializer writes MaxEasting only when this flag is true. Setting the value without
        /// the flag leaves the attribute out of the file, so callers must set both.
        /// </summary>
        internal static void SetScanMaxEastingSpecified(object a,
            bool                                         value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupScan) a)
            .MaxEastingSpecified = value;
        }

        /// <summary>
        /// Writes the northing bound straight to the schema field. Unlike easting there is no
        /// paired Specified flag here, so the value is always serialized.
        /// </summary>
        internal static void SetScanMaxNorthing(object a,
            double                                       value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupScan) a).MaxNorthing = value;
        }

        /// <summary>
        /// Elevation bound for the scan extent. Like northing, it is written with no Specified
        /// flag.
        /// </summary>
        internal static void SetScanMaxElevation(object a,
            double                                       value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupScan) a).MaxElevation = value;
        }

        /// <summary>
        /// The argument must be a point cloud shape. The raw transform comes back as stored, with
        /// no axis swap applied.
        /// </summary>
        internal static Matrix4D GetPointCloudRawTransform(object a)
        {
            return ((PointCloud) a).RawTransform;
        }

        /// <summary>
        /// Matrix product in the operand order given. Matrix multiplication is not commutative, so
        /// swapping a and b gives a different placement for the scan.
        /// </summary>
        internal static Matrix4D MultiplyMatrices(Matrix4D a, Matrix4D b)
        {
            return a * b;
        }

        /// <summary>
        /// Swaps the X and Y axes of the matrix. Easting/northing order in survey exports can
        /// differ from the x/y order of the point cloud. Applying the swap twice restores the
        /// input.
        /// </summary>
        internal static Matrix4D SwapMatrixXY(Matrix4D a)
        {
            return Matrix4D.SwapXY(a);
        }

        /// <summary>
        /// Wraps the matrix in the schema transformation element. The result is returned as object
        /// so it can be passed into the untyped setter below.
        /// </summary>
        internal static object CreateScanTransformation(
            Matrix4D transformationMatrix)
        {
            return CreateTranformationMatrix(transformationMatrix);
        }

        /// <summary>
        /// The second argument must be the element built by CreateScanTransformation. Any other
        /// type fails the cast.
        /// </summary>
        internal static void SetScan3DTransformation(object a, object b)
        {
            ((HexagonLandXMLSurveyInstrumentSetupScan) a)
            .Scan3DTransformation = (Scan3DTransformationType) b;
        }

        /// <summary>
        /// Item holds a choice element. ItemElementName must also be set to the matching choice, or
        /// the serializer cannot tell which element name to write.
        /// </summary>
        internal static void SetScanDefinitionItem(object a, object b)
        {
            ((HexagonLandXMLSurveyInstrumentSetupScanScanDefinition) a).Item =
                (ScanArea) b;
        }

        /// <summary>
        /// The scan kind decides which definition element is emitted. Because of that it should be
        /// read before the ScanDefinition item is chosen.
        /// </summary>
        internal static ScanKind GetScanParametersKind(object a)
        {
            return ((IScanParameters) a).ScanKind;
        }

        /// <summary>
        /// This must agree with the runtime type stored in Item. XmlSerializer rejects a choice
        /// identifier that does not match the item.
        /// </summary>
        internal static void SetScanDefinitionItemElementName(object a,
            ItemChoiceType                               value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupScanScanDefinition) a)
                .ItemElementName = value;
        }

        /// <summary>
        /// Read from the scan parameters as stored. No unit conversion happens here, so the caller
        /// is responsible for units.
        /// </summary>
        internal static double GetScanHorizontalResolution(object a)
        {
            return ((IScanParameters) a).HorizontalResolution;
        }

        /// <summary>
        /// Horizontal angular step of the scan area. It is written unchanged.
        /// </summary>
        internal static void SetScanAreaAngleResolutionHz(object a, double value)
        {
            ((ScanArea) a).AngleResolutionHz = value;
        }

        internal static double GetScanVerticalResolution(object a)
        {
            return ((IScanParameters) a).VerticalResolution;
        }

        /// <summary>
        /// Vertical angular step. It pairs with the horizontal resolution above.
        /// </summary>
        internal static void SetScanAreaAngleResolutionV(object a, double value)
        {
            ((ScanArea) a).AngleResolutionV = value;
        }

        internal static ScanDirection GetScanParametersDirection(object a)
        {
            return ((IScanParameters) a).ScanDirection;
        }

        /// <summary>
        /// Maps the domain direction enum onto the schema enum through the shared helper. A value
        /// the helper does not know is handled there, not here.
        /// </summary>
        internal static ScanDirectionType ConvertScanDirection(
            ScanDirection scanDirection)
        {
            return ToScanDirection(scanDirection);
        }

        internal static void SetScanAreaScanDirection(object a,
            ScanDirectionType                          value)
        {
            ((ScanArea) a).ScanDirection = value;
        }

        internal static ScanMode GetScanParametersMode(object a)
        {
            return ((IScanParameters) a).ScanMode;
        }

        /// <summary>
        /// Schema counterpart of the domain scan mode. The mapping lives in ToScanMode.
        /// </summary>
        internal static ScanModeType ConvertScanMode(ScanMode scanMode)
        {
            return ToScanMode(scanMode);
        }

        /// <summary>
        /// Rate mapping is delegated in the same way as mode and direction.
        /// </summary>
        internal static ScanRateType ConvertScanRate(ScanRate scanRate)
        {
            return ToScanRate(scanRate);
        }

        internal static void SetScanAreaScanRate(object a,
            ScanRateType                                value)
        {
            ((ScanArea) a).ScanRate = value;
        }

        internal static double GetScanParametersVelocity(object a)
        {
            return ((IScanParameters) a).ScanVelocity;
        }

        internal static void SetScanAreaScanVelocity(object a, double value)
        {
            ((ScanArea) a).ScanVelocity = value;
        }

        /// <summary>
        /// X and Y of the vector are the filter's lower and upper distance. They are meant to be
        /// split into MinDistance and MaxDistance.
        /// </summary>
        internal static Vector2D GetScanFilterDistanceRange(object a)
        {
            return ((IScanParameters) a).FilterDistanceRange;
        }

        internal static void SetScanAreaMinDistance(object a, double value)
        {
            ((ScanArea) a).MinDistance = value;
        }

        internal static void SetScanAreaMaxDistance(object a, double value)
        {
            ((ScanArea) a).MaxDistance = value;
        }

        /// <summary>
        /// The argument must be a List of definition points, not just any IEnumerable, because the
        /// cast is to the concrete List type. An empty list gives 0.
        /// </summary>
        internal static int GetScanDefinitionPointCount(object a)
        {
            return ((List<IScanDefinitionPoint>) a).Count;
        }

        /// <summary>
        /// Replaces the whole array on the scan area. Any earlier definition points are dropped
        /// rather than merged.
        /// </summary>
        internal static void SetScanAreaDefPoints(object a, object b)
        {
            ((ScanArea) a).ScanDefPoints = (ScanAreaScanDefPoints[]) b;
        }

        /// <summary>
        /// Returns the same array instance that is stored, so writes into its elements change the
        /// scan area in place.
        /// </summary>
        internal static object GetScanAreaDefPoints(object a)
        {
            return ((ScanArea) a).ScanDefPoints;
        }

        /// <summary>
        /// Uses Path.Combine semantics. If b is rooted, a is discarded. A null argument throws
        /// ArgumentNullException.
        /// </summary>
        internal static object CombinePaths(object a, object b)
        {
            return System.IO.Path.Combine((string) a, (string) b);
        }

        /// <summary>
        /// Returns the ambient service provider. It can be null if nothing has been registered.
        /// </summary>
        internal static object GetCurrentServiceProvider()
        {
            return ServiceProvider.Current;
        }

        /// <summary>
        /// Works for both files and directories through FileSystemInfo. Exists reflects the state
        /// when the info object was last refreshed, not a live check.
        /// </summary>
        internal static bool FileSystemEntryExists(object a)
        {
            return ((FileSystemInfo) a).Exists;
        }

        /// <summary>
        /// DirectoryInfo.Create also creates any missing parent directories, and does nothing if
        /// the directory already exists.
        /// </summary>
        internal static void CreateDirectoryEntry(object a)
        {
            ((DirectoryInfo) a).Create();
        }

        /// <summary>
        /// The format call takes exactly one argument, c. A format string that references {1} or
        /// higher throws FormatException.
        /// </summary>
        internal static object FormatWithProvider(object a, object b, object c)
        {
            return string.Format((IFormatProvider) a, (string) b, c);
        }

        /// <summary>
        /// Delegates the scan file write to the utilities service. The three strings are passed in
        /// the order given, so mixing them up silently writes to the wrong location or name.
        /// </summary>
        internal static object ExportScanWithUtils(
            object a,
            object b,
            object c,
            object d,
            object e,
            object f)
        {
            return ((IScanUtils) a).ExportScan((string) b,
                                               (string) c,
                                               (string) d,
                                               (ICatalogOperationUnit) e,
                                               (IScan) f);
        }

        /// <summary>
        /// A non-null Exception marks a failed export. The export result itself is still returned
        /// when it fails.
        /// </summary>
        internal static object GetExportResultException(object a)
        {
            return ((ExportResult) a).Exception;
        }

        /// <summary>
        /// Logs at Warn level with the exception attached, so a failed scan export is recorded
        /// instead of being thrown.
        /// </summary>
        internal static void LogWarningWithException(object a, object b, object c)
        {
            ((Logger) a).Warn((Exception) b, (string) c);
        }

        internal static double GetDefinitionPointDistance(object a)
        {
            return ((IScanDefinitionPoint) a).Distance;
        }

        /// <summary>
        /// The lowercase field name follows the schema's generated class.
        /// </summary>
        internal static void SetDefPointHorizDistance(object a, double value)
        {
            ((ScanAreaScanDefPoints) a).horizDistance = value;
        }

        internal static double GetDefinitionPointHorizontalAngle(object a)
        {
            return ((IScanDefinitionPoint) a).HorizontalAngle;
        }

        internal static void SetDefPointHorizAngle(object a, double value)
        {
            ((ScanAreaScanDefPoints) a).horizAngle = value;
        }

        internal static double GetDefinitionPointVerticalAngle(object a)
        {
            return ((IScanDefinitionPoint) a).VerticalAngle;
        }

        /// <summary>
        /// The traverse closing values below each pair with a Specified flag. Without that flag the
        /// value is left out of the XML.
        /// </summary>
        internal static double GetTraverseAngularMisclosure(object a)
        {
            return ((ITPSTraverseResult) a).AngularMisclosure;
        }

        internal static void SetTravClosedAngMiscSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLApplicationResultsApplicationTraverse) a)
                .TravClosedAngMiscSpecified = value;
        }

        internal static void SetTravClosedAngMisc(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationTraverse) a)
            .TravClosedAngMisc = value;
        }

        internal static double GetTraverseDirectionOfError(object a)
        {
            return ((ITPSTraverseResult) a).DirectionOfError;
        }

        internal static void SetTravClosedDircErrorSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLApplicationResultsApplicationTraverse) a)
                .TravClosedDircErrorSpecified = value;
        }

        internal static double GetTraverseLengthOfError(object a)
        {
            return ((ITPSTraverseResult) a).LengthOfError;
        }

        internal static double GetTraverseEastError(object a)
        {
            return ((ITPSTraverseResult) a).EastError;
        }

        internal static void SetTravClosedEastErrorSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLApplicationResultsApplicationTraverse) a)
                .TravClosedEastErrorSpecified = value;
        }

        internal static void SetTravClosedEastError(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationTraverse) a)
            .TravClosedEastError = value;
        }

        internal static double GetTraverseNorthError(object a)
        {
            return ((ITPSTraverseResult) a).NorthError;
        }

        internal static void SetTravClosedNorthError(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationTraverse) a)
            .TravClosedNorthError = value;
        }

        internal static double GetTraverseHeightError(object a)
        {
            return ((ITPSTraverseResult) a).HeightError;
        }

        internal static void SetTravClosedHeightError(object a, double value)
        {
            (
                    (HexagonLandXMLApplicationResultsApplicationTraverse) a)
                .TravClosedHeightError = value;
        }

        internal static double GetTraverseAccuracy1D(object a)
        {
            return ((ITPSTraverseResult) a).Accuracy1D;
        }

        internal static double GetTraverseAccuracy2D(object a)
        {
            return ((ITPSTraverseResult) a).Accuracy2D;
        }

        /// <summary>
        /// The 2D accuracy is stored as a string in the schema, so the caller must format the
        /// number, usually with an invariant provider.
        /// </summary>
        internal static void SetTravClosed2DAcc(object a, object b)
        {
            ((HexagonLandXMLApplicationResultsApplicationTraverse) a)
            .TravClosed2DAcc = (string) b;
        }

        internal static object GetTraverseTransformation(object a)
        {
            return ((ITPSTraverseResult) a).Transformation;
        }

        /// <summary>
        /// Adjustment method is free text. Null leaves the attribute out.
        /// </summary>
        internal static void SetTravHzAdjustMethod(object a, object b)
        {
            (
                    (HexagonLandXMLApplicationResultsApplicationTraverse) a)
                .TravHzAdjustMethod = (string) b;
        }

        /// <summary>
        /// The Helmert rotation, shifts and scale each have their own Specified flag and are
        /// written only when it is set.
        /// </summary>
        internal static void SetTrav2DHlmrtRotAngleSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLApplicationResultsApplicationTraverse) a)
                .Trav2DHlmrtRotAngleSpecified = value;
        }

        internal static void SetTrav2DHlmrtRotAngle(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationTraverse) a)
            .Trav2DHlmrtRotAngle = value;
        }

        internal static void SetTrav2DHlmrtNorthShftSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLApplicationResultsApplicationTraverse) a)
                .Trav2DHlmrtNorthShftSpecified = value;
        }

        internal static void SetTrav2DHlmrtNorthShft(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationTraverse) a)
            .Trav2DHlmrtNorthShft = value;
        }

        internal static void SetTrav2DHlmrtEastShft(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationTraverse) a)
            .Trav2DHlmrtEastShft = value;
        }

        internal static void SetTrav2DHlmrtScaleFactSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLApplicationResultsApplicationTraverse) a)
                .Trav2DHlmrtScaleFactSpecified = value;
        }

        internal static void SetTrav2DHlmrtScaleFact(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationTraverse) a)
            .Trav2DHlmrtScaleFact = value;
        }

        internal static object GetObservationTargetSource(object a)
        {
            return ((ITPSSetupObservation) a).TargetSource;
        }

        internal static double GetObservationDeltaHorizontalDistance(object a)
        {
            return ((ITPSSetupObservation) a).DeltaHorizontalDistance;
        }

        /// <summary>
        /// In this backsight type deltaHzDist is a string, while the known-backsight result stores
        /// it as a double. The caller formats it accordingly.
        /// </summary>
        internal static void SetBacksightDeltaHzDist(object a, object b)
        {
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0029)
            ((BacksightResultsType) a).deltaHzDist = (string) b;
#endif
        }

        internal static double GetObservationDeltaHeight(object a)
        {
            return ((ITPSSetupObservation) a).DeltaHeight;
        }

        internal static double GetObservationDeltaAzimuth(object a)
        {
            return ((ITPSSetupObservation) a).DeltaAzimuth;
        }

        internal static void SetBacksightDeltaHzSpecified(object a, bool value)
        {
            ((BacksightResultsType) a).deltaHzSpecified = value;
        }

        internal static void SetBacksightDeltaHz(object a, double value)
        {
            ((BacksightResultsType) a).deltaHz = value;
        }

        /// <summary>
        /// useKind has no Specified flag, so it is always written, defaulting to the enum's first
        /// value.
        /// </summary>
        internal static void SetBacksightUseKind(object a, UseKind value)
        {
            ((BacksightResultsType) a).useKind = value;
        }

        internal static void SetCorrectionUniqueId(object a, object b)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).uniqueID = (string) b;
        }

        internal static double GetCorrectionReferenceRadius(object a)
        {
            return ((ITPSCorrection) a).ReferenceRadius;
        }

        internal static void SetCorrectionReferenceRadiusSpecified(object a, bool value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).referenceRadiusSpecified =
                value;
        }

        internal static void SetCorrectionReferenceRadius(object a, double value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).referenceRadius = value;
        }

        internal static double GetCorrectionOffsetCentralMeridian(object a)
        {
            return ((ITPSCorrection) a).OffsetCentralMeridian;
        }

        internal static void SetCorrectionOffsetCentralMeridianSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLSurveyTPSCorrection) a)
                .offsetCentralMeridianSpecified = value;
        }

        internal static void SetCorrectionOffsetCentralMeridian(object a, double value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).offsetCentralMeridian =
                value;
        }

        internal static void SetCorrectionScaleFactorCentralMeridian(object a, double value)
        {
            (
                    (HexagonLandXMLSurveyTPSCorrection) a)
                .scaleFactorCentralMeridian = value;
        }

        internal static double GetCorrectionDryTemperature(object a)
        {
            return ((ITPSCorrection) a).DryTemperature;
        }

        internal static void SetCorrectionDryTemperatureSpecified(object a, bool value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).dryTemperatureSpecified =
                value;
        }

        internal static void SetCorrectionDryTemperature(object a, double value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).dryTemperature = value;
        }

        internal static double GetCorrectionWetTemperature(object a)
        {
            return ((ITPSCorrection) a).WetTemperature;
        }

        internal static void SetCorrectionWetTemperature(object a, double value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).wetTemperature = value;
        }

        internal static double GetCorrectionPressure(object a)
        {
            return ((ITPSCorrection) a).Pressure;
        }

        internal static void SetCorrectionPressureSpecified(object a, bool value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).pressureSpecified = value;
        }

        /// <summary>
        /// Converts from the stored pressure value into the requested unit before it is written.
        /// For example, 1013.25 hPa is 760 mmHg.
        /// </summary>
        internal static double ConvertPressureToUnit(double       a,
            PressureUnit                                            b)
        {
            return a.ToPressureInUnit(b);
        }

        internal static void SetCorrectionPressure(object a, double value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).pressure = value;
        }

        internal static double GetCorrectionRefractionCoefficient(object a)
        {
            return ((ITPSCorrection) a).RefractionCoefficient;
        }

        internal static void SetCorrectionRefractionCoefficientSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLSurveyTPSCorrection) a)
                .refractionCoefficientSpecified = value;
        }

        /// <summary>
        /// The explicit decimal cast throws OverflowException for NaN, infinity, or magnitudes
        /// above about 7.9e28. A refraction coefficient such as 0.13 converts normally.
        /// </summary>
        internal static decimal DoubleToDecimal(double a)
        {
            return (decimal) a;
        }

        /// <summary>
        /// The schema types the refraction coefficient as decimal. It must be set together with
        /// refractionCoefficientSpecified.
        /// </summary>
        internal static void SetCorrectionRefractionCoefficient(object a, decimal value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).refractionCoefficient =
                value;
        }

        internal static double GetCorrectionAtmosphericPpm(object a)
        {
            return ((ITPSCorrection) a).AtmosphericPPM;
        }

        internal static void SetCorrectionAtmosphericPpm(object a, double value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).atmosphericPPM = value;
        }

        internal static double GetCorrectionGeometricPpm(object a)
        {
            return ((ITPSCorrection) a).GeometricPPM;
        }

        /// <summary>
        /// The height reduction flag is set here with no value setter alongside it.
        /// </summary>
        internal static void SetCorrectionHeightReductionPpmSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLSurveyTPSCorrection) a)
                .heightReductionPPMSpecified = value;
        }

        internal static void SetCorrectionProjectionPpmSpecified(object a, bool value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).projectionPPMSpecified =
                value;
        }

        internal static void SetCorrectionProjectionPpm(object a, double value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).projectionPPM = value;
        }

        internal static void SetCorrectionIndividualPpm(object a, double value)
        {
            ((HexagonLandXMLSurveyTPSCorrection) a).individualPPM = value;
        }

        /// <summary>
        /// Structured warning with one string argument, formatted by the given provider.
        /// </summary>
        internal static void LogWarningFormatted(object a,
            object                                       b,
            object                                       c,
            object                                       d)
        {
            ((Logger) a).Warn((IFormatProvider) b, (string) c, (string) d);
        }

        internal static void SetObservationTargetPointRef(object a, object b)
        {
            ((HexagonLandXMLSurveyInstrumentSetupRawObservation) a)
            .targetPntRef = (string) b;
        }

        internal static object GetMeasurementCorrection(object a)
        {
            return ((ITPSMeasurement) a).Correction;
        }

        /// <summary>
        /// The EDM kind, mode and ATR values are read from TPSInstrumentMeasurement. That cast
        /// fails for any measurement of another type.
        /// </summary>
        internal static void SetObservationEdmKindSpecified(object a, bool value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupRawObservation) a)
            .edmKindSpecified = value;
        }

        internal static EDMKind GetInstrumentEdmKind(object a)
        {
            return ((TPSInstrumentMeasurement) a).EDMKind;
        }

        internal static EDMType ConvertEdmType(EDMKind edmKind)
        {
            return ToEdmType(edmKind);
        }

        internal static void SetObservationEdmKind(object a, EDMType value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupRawObservation) a).edmKind =
                value;
        }

        internal static TpsEdmMode GetInstrumentEdmMode(object a)
        {
            return ((TPSInstrumentMeasurement) a).EDMMode;
        }

        internal static EDMMode ConvertEdmMode(TpsEdmMode edmMode)
        {
            return ToEdmMode(edmMode);
        }

        internal static void SetObservationEdmMode(object a, EDMMode value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupRawObservation) a).edmMode =
                value;
        }

        internal static void SetObservationAtrModeSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupRawObservation) a)
                .atrModeSpecified = value;
        }

        internal static TpsAtrMode GetInstrumentAtrMode(object a)
        {
            return ((TPSInstrumentMeasurement) a).ATRMode;
        }

        internal static ATRMode ConvertAtrMode(TpsAtrMode atrMode)
        {
            return ToAtrMode(atrMode);
        }

        internal static void SetObservationAtrMode(object a, ATRMode value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupRawObservation) a).atrMode =
                value;
        }

        /// <summary>
        /// Returns the inclination object unchanged. Its cross and length components go into the
        /// two fields that follow.
        /// </summary>
        internal static object GetInstrumentInclination(object a)
        {
            return ((TPSInstrumentMeasurement) a).Inclination;
        }

        internal static void SetObservationInclinationCrossSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupRawObservation) a)
                .inclinationCrossSpecified = value;
        }

        internal static void SetObservationInclinationCross(object a, double value)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupRawObservation) a)
                .inclinationCross = value;
        }

        internal static void SetObservationInclinationLength(object a, double value)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupRawObservation) a)
                .inclinationLength = value;
        }

        internal static FaceKind GetInstrumentFaceKind(object a)
        {
            return ((TPSInstrumentMeasurement) a).FaceKind;
        }

        /// <summary>
        /// The face kind has to be reduced to this boolean by the caller. The schema only records
        /// whether the observation is a mean of faces.
        /// </summary>
        internal static void SetObservationMeanFace(object a, bool value)
        {
            ((HexagonLandXMLSurveyInstrumentSetupRawObservation) a).meanFace =
                value;
        }

        internal static object GetMeasurementTarget(object a)
        {
            return ((IMeasurement) a).Target;
        }

        /// <summary>
        /// The argument must be a TPSTarget. The reflector may be null when no prism was used.
        /// </summary>
        internal static object GetTargetReflector(object a)
        {
            return ((TPSTarget) a).Reflector;
        }

        internal static object GetReflectorName(object a)
        {
            return ((ITPSReflector) a).Name;
        }

        internal static void SetObservationReflectorName(object a, object b)
        {
            ((HexagonLandXMLSurveyInstrumentSetupRawObservation) a)
            .reflectorName = (string) b;
        }

        internal static double GetReflectorConstant(object a)
        {
            return ((ITPSReflector) a).Constant;
        }

        /// <summary>
        /// The reflector constant is included only when this flag is set.
        /// </summary>
        internal static void SetObservationReflectorConstantSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupRawObservation) a)
                .reflectorConstantSpecified = value;
        }

        /// <summary>
        /// SourcePosition is a method call, not a stored property, so every call evaluates it
        /// again.
        /// </summary>
        internal static object GetSetupSourcePosition(object a)
        {
            return ((ITPSSetupApplication) a).SourcePosition();
        }

        internal static double GetSetupSdHeight(object a)
        {
            return ((ITPSSetupApplication) a).SdHeight;
        }

        internal static void SetHeightTransferHeightResults(object a, object b)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults) a)
                .HeightResults =
                    (HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults) b;
        }

        /// <summary>
        /// Replaces the full backsight array on the height transfer result.
        /// </summary>
        internal static void SetHeightTransferBacksightResults(object a, object b)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults) a)
                .BacksightResults = (BacksightResultsType[]) b;
        }

        internal static void SetKnownBacksightDeltaHzDist(object a, double value)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults) a)
                .deltaHzDist = value;
        }

        internal static void SetKnownBacksightDeltaHgt(object a, double value)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults) a)
                .deltaHgt = value;
        }

        /// <summary>
        /// calcScale is written only when this flag is true. The value comes from GetSetupScale.
        /// </summary>
        internal static void SetMultipleBacksightCalcScaleSpecified(object a, bool value)
        {
            (
                    (HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults) a)
                .calcScaleSpecified = value;
        }

        internal static double GetSetupScale(object a)
        {
            return ((ITPSSetupApplication) a).Scale;
        }
    }
}
