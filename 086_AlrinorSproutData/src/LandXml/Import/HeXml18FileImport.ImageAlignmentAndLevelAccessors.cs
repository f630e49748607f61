/*
 * Static adapter functions let the HeXml 1.8 importer reach into source schema records and domain
 * objects through untyped object parameters, each casting its argument to one fixed schema or
 * domain type and reading or writing one member or calling one library routine. They cover TPS
 * images and camera calibration, alignment string-line layers and cross-section surfaces, level
 * line setups and corrections, stakeout results and generic application results. No fields or
 * shared state are kept, so the calls can run in any order. Where a schema value has a companion
 * Specified flag, the flag getter is meant to be checked before the value getter. A mismatched
 * argument type only surfaces at run time as an InvalidCastException.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;

    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Like the other getters here, this casts directly, so an argument of another type throws
        /// InvalidCastException and a null argument throws NullReferenceException when uniqueID is
        /// read; the id comes back boxed as object.
        /// </summary>
        internal static object GetCameraInfoUniqueId(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCalibrationCameraInfo)item).uniqueID;
        }
        internal static object GetChipWindowUniqueId(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCalibrationChipWindow)item).uniqueID;
        }
        internal static object GetImageUniqueId(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).uniqueID;
        }
        /// <summary>
        /// Returns the image's document file reference untyped; GetFileNameWithoutExtension and
        /// PathHasExtension below both cast their argument back to String, so a reference used with
        /// them must be a string.
        /// </summary>
        internal static object GetImageDocFileRef(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).DocFileRef;
        }
        /// <summary>
        /// Path.GetFileNameWithoutExtension drops the directory and only the last extension, so
        /// "scan/img_01.tar.jpg" gives "img_01.tar"; a null string comes back as null.
        /// </summary>
        internal static object GetFileNameWithoutExtension(object item)
        {
            return Path.GetFileNameWithoutExtension((String)item);
        }
        internal static object GetInteriorOrientationUniqueId(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)item).uniqueID;
        }
        /// <summary>
        /// The three calibration getters read sibling members of the same calibration record, so
        /// camera info, interior orientation and chip window all come from one element; whatever
        /// the record holds, null included, is returned as is.
        /// </summary>
        internal static object GetCalibrationCameraInfo(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCalibration)item).CameraInfo;
        }
        internal static object GetCalibrationInteriorOrientation(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCalibration)item).InteriorOrientation;
        }
        internal static object GetCalibrationChipWindow(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCalibration)item).ChipWindow;
        }
        /// <summary>
        /// Reads the interior orientation reference on the source schema image, not the domain
        /// value; GetImageInteriorOrientation and SetImageInteriorOrientation below work on the
        /// domain Image instead.
        /// </summary>
        internal static object GetImageInteriorOrient(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).InteriorOrient;
        }
        /// <summary>
        /// Value must implement IInteriorOrientation or the cast throws; a null value passes the
        /// cast and is assigned as null.
        /// </summary>
        internal static void SetImageInteriorOrientation(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).InteriorOrientation = (Alrinor.Sprout.Dom.Imaging.IInteriorOrientation)value;
        }
        internal static object GetImageInteriorOrientation(object target)
        {
            return ((Alrinor.Sprout.Dom.Imaging.Image)target).InteriorOrientation;
        }
        internal static object GetImageCameraCalib(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).CameraCalib;
        }
        /// <summary>
        /// Together with GetExteriorOrientation and SetExteriorOrientation this walks domain image
        /// orientation to camera calibration to exterior orientation; every hop casts, so a null at
        /// one step fails when the next member is read.
        /// </summary>
        internal static object GetInteriorOrientationCameraCalibration(object orientation)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IInteriorOrientation)orientation).CameraCalibration;
        }
        internal static object GetExteriorOrientation(object calibration)
        {
            return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)calibration).ExteriorOrientation;
        }
        internal static void SetExteriorOrientation(object calibration, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)calibration).ExteriorOrientation = (Alrinor.Sprout.Dom.Imaging.IExteriorOrientation)value;
        }
        /// <summary>
        /// Reads the chip window reference from the source image; SetImageChipWindow stores a
        /// domain IChipWindow on the domain Image, and the cast rejects any other type.
        /// </summary>
        internal static object GetImageChipWindowRef(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).ChipWindow;
        }
        internal static void SetImageChipWindow(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).ChipWindow = (Alrinor.Sprout.Dom.Imaging.IChipWindow)value;
        }
        /// <summary>
        /// Inclination components are returned as plain double with no boxing, and the two
        /// Inclination setters below assign Length and Cross independently, so each component needs
        /// its own get and set call.
        /// </summary>
        internal static double GetImageInclinationLength(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).InclinationLength;
        }
        internal static double GetImageInclinationCross(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).InclinationCross;
        }
        internal static void SetInclinationCross(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Inclination)target).Cross = value;
        }
        internal static void SetInclinationLength(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Inclination)target).Length = value;
        }
        /// <summary>
        /// Width comes back boxed as object while SetImageWidth takes int, so the caller converts
        /// between them; a boxed value of another numeric type cannot be unboxed straight to int.
        /// </summary>
        internal static object GetImageWidth(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).Width;
        }
        internal static void SetImageWidth(object target, int value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).Width = value;
        }
        /// <summary>
        /// Following the XmlSerializer Specified convention, this flag tells whether horizAngle was
        /// present; without checking it, an absent angle reads as the field's default and looks
        /// like a real zero.
        /// </summary>
        internal static bool IsHorizAngleSpecified(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).horizAngleSpecified;
        }
        internal static double GetHorizAngle(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).horizAngle;
        }
        /// <summary>
        /// horizAngle maps to HorizontalAngle and, below, zenithAngle maps to VerticalAngle; no
        /// unit conversion happens in either setter.
        /// </summary>
        internal static void SetHorizontalAngle(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).HorizontalAngle = value;
        }
        internal static bool IsZenithAngleSpecified(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).zenithAngleSpecified;
        }
        internal static double GetZenithAngle(object item)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.TPSImage)item).zenithAngle;
        }
        internal static void SetVerticalAngle(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).VerticalAngle = value;
        }
        /// <summary>
        /// Path.HasExtension is true only when a dot after the last directory separator is followed
        /// by at least one character: "a.jpg" gives true, "a." and "a" give false, and null gives
        /// false.
        /// </summary>
        internal static bool PathHasExtension(object path)
        {
            return Path.HasExtension((String)path);
        }
        /// <summary>
        /// The alignment getters return the raw schema members boxed as object, so collections keep
        /// their schema collection type and the caller casts them back before iterating.
        /// </summary>
        internal static object GetStringLineLayers(object alignments)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignments)alignments).RRStringLineLayers;
        }
        internal static object GetLayerCentreLine(object layer)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsRRStringLineLayer)layer).centreLine;
        }
        /// <summary>
        /// Cross-section surfaces are read from a CrossSect element; each surface then yields a
        /// name, a vertex name and a vertex connections element through the getters below.
        /// </summary>
        internal static object GetCrossSectSurfaces(object crossSect)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsAlignmentCrossSect)crossSect).CrossSectSurf;
        }
        internal static object GetSurfaceVertexName(object surface)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)surface).RRVertexName;
        }
        internal static object GetSurfaceVertexConnections(object surface)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)surface).RRVertexConnections;
        }
        internal static object GetSurfaceName(object surface)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)surface).name;
        }
        /// <summary>
        /// Interpolate and continue entries come from the same RRVertexConnections element but are
        /// returned separately, so each is read with its own call.
        /// </summary>
        internal static object GetVertexInterpolate(object connections)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)connections).RRVertexInterpolate;
        }
        internal static object GetVertexContinue(object connections)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)connections).RRVertexContinue;
        }
        /// <summary>
        /// Name, display attributes and cross section are all read from one Alignment record, so
        /// they stay consistent with each other.
        /// </summary>
        internal static object GetAlignmentName(object alignment)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsAlignment)alignment).name;
        }
        internal static object GetAlignmentDisplayAttributes(object alignment)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsAlignment)alignment).DisplayAttributes;
        }
        internal static object GetAlignmentCrossSect(object alignment)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsAlignment)alignment).CrossSect;
        }
        internal static object GetLayerName(object layer)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsRRStringLineLayer)layer).name;
        }
        /// <summary>
        /// The excluded and included string-line members come back untyped; SplitString and
        /// TrimString below cast their argument to String, so values passed to them must be
        /// strings.
        /// </summary>
        internal static object GetLayerExcluded(object layer)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsRRStringLineLayer)layer).excluded;
        }
        /// <summary>
        /// String.Split keeps empty entries: "a,,b" split on ',' gives "a", "", "b", and a leading
        /// or trailing separator adds an empty first or last element; a null or empty separator
        /// array splits on whitespace.
        /// </summary>
        internal static object SplitString(object text, object separators)
        {
            return ((String)text).Split((Char[])separators);
        }
        internal static object GetLayerIncludedStringLines(object layer)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsRRStringLineLayer)layer).inclStringlines;
        }
        /// <summary>
        /// Trim removes only leading and trailing whitespace, so "  L1 " becomes "L1" and inner
        /// spaces stay; a null text throws NullReferenceException.
        /// </summary>
        internal static object TrimString(object text)
        {
            return ((String)text).Trim();
        }
        /// <summary>
        /// The count helpers cast to the exact generic List or Dictionary type, so an array or
        /// other collection holding the same element type fails the cast.
        /// </summary>
        internal static int GetFacilityPartCount(object list)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.FacilityPart>)list).Count;
        }
        internal static object GetAlignments(object alignments)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignments)alignments).Alignment;
        }
        internal static int GetLevelSetupCount(object list)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Level.ILevelSetup>)list).Count;
        }
        /// <summary>
        /// Whether a measurement counts as a backsight is decided by
        /// LevelMeasurementExtensions.IsBacksightMeasurement, not here.
        /// </summary>
        internal static bool IsBacksight(object measurement)
        {
            return Alrinor.Sprout.Dom.LevelMeasurementExtensions.IsBacksightMeasurement((Alrinor.Sprout.Dom.Level.ILevelMeasurement)measurement);
        }
        internal static object GetLineStartPoint(object application)
        {
            return ((Alrinor.Sprout.Dom.Level.Applications.ILevelLineApplication)application).StartPoint;
        }
        /// <summary>
        /// Clear empties the list in place, so every other holder of the same list reference sees
        /// it empty as well.
        /// </summary>
        internal static void ClearMeasurements(object list)
        {
            ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Level.ILevelMeasurement>)list).Clear();
        }
        internal static object GetLineEndPoint(object application)
        {
            return ((Alrinor.Sprout.Dom.Level.Applications.ILevelLineApplication)application).EndPoint;
        }
        /// <summary>
        /// The level method comes back as the domain LevelMethod enum, ready for
        /// MethodHasMultipleSights, which defers to LevelMethodExtensions.HasMultipleSights.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Level.LevelMethod GetLineMethod(object application)
        {
            return ((Alrinor.Sprout.Dom.Level.Applications.ILevelLineApplication)application).Method;
        }
        internal static bool MethodHasMultipleSights(Alrinor.Sprout.Dom.Level.LevelMethod method)
        {
            return Alrinor.Sprout.Dom.LevelMethodExtensions.HasMultipleSights(method);
        }
        /// <summary>
        /// Forwards the setup, cast to ILevelSetup, to the base importer's
        /// LandXmlFileImport.CalculateLevelSequentialHeightDifference; what it computes and writes
        /// is defined there.
        /// </summary>
        internal static void CalculateSequentialHeightDifference(object setup)
        {
            LandXmlFileImport.CalculateLevelSequentialHeightDifference((Alrinor.Sprout.Dom.Level.ILevelSetup)setup);
        }
        internal static object GetInstrumentDetailsId(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection)correction).instrumentDetailsID;
        }
        internal static bool IsCollimationErrorSpecified(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection)correction).collimationErrorSpecified;
        }
        /// <summary>
        /// Collimation error is read through the ILevelInstrumentInfo interface;
        /// SetCollimationError also accepts any implementation, whereas
        /// SetInstrumentInfoCollimationError below requires the concrete LevelInstrumentInfo and
        /// throws for other types.
        /// </summary>
        internal static double GetCollimationError(object info)
        {
            return ((Alrinor.Sprout.Dom.Level.ILevelInstrumentInfo)info).CollimationError;
        }
        internal static void SetCollimationError(object info, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelInstrumentInfo)info).CollimationError = value;
        }
        /// <summary>
        /// Tolerance and NaN handling come from MathPrecision.AlmostEqualNaNAware; a plain == would
        /// report NaN as unequal to itself.
        /// </summary>
        internal static bool AlmostEqual(double first, double second)
        {
            return Alrinor.Sprout.Math.MathPrecision.AlmostEqualNaNAware(first, second);
        }
        internal static void SetInstrumentInfoCollimationError(object info, double value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelInstrumentInfo)info).CollimationError = value;
        }
        internal static bool IsExpansionCoeffSpecified(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection)correction).expansionCoeffSpecified;
        }
        internal static bool IsCalibrationTemperatureSpecified(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection)correction).calibrationTemperatureSpecified;
        }
        internal static bool IsEarthCurvatureSpecified(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection)correction).earthCurvatureSpecified;
        }
        /// <summary>
        /// earthCurvature is a bool, so an absent attribute and an explicit false read the same
        /// unless IsEarthCurvatureSpecified is checked first.
        /// </summary>
        internal static bool GetEarthCurvature(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection)correction).earthCurvature;
        }
        internal static object GetLevelSetupsName(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups)setups).name;
        }
        /// <summary>
        /// The line setters cast to the concrete LevelLineApplication, unlike the line getters
        /// above, which accept any ILevelLineApplication; a value that is not a String throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetLineId(object application, object value)
        {
            ((LevelLineApplication)application).LineId = (String)value;
        }
        /// <summary>
        /// Converts the schema LevelMethodType to the domain LevelMethod through ToLevelMethod; the
        /// result pairs with SetLineMethod.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Level.LevelMethod ConvertLevelMethod(Alrinor.Sprout.Data.LandXml.HeXml.V18.LevelMethodType levelMethod)
        {
            return (ToLevelMethod(levelMethod));
        }
        internal static void SetLineMethod(object application, Alrinor.Sprout.Dom.Level.LevelMethod value)
        {
            ((LevelLineApplication)application).Method = value;
        }
        internal static object GetStaffTwo(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups)setups).staff2;
        }
        internal static void SetStaffTwoId(object application, object value)
        {
            ((LevelLineApplication)application).StaffTwoId = (String)value;
        }
        /// <summary>
        /// Builds a new line parameter from the settings through
        /// LevelSettings.CreateLevelLineParameter; settings must be LevelSettings or the cast
        /// throws.
        /// </summary>
        internal static object CreateLineParameter(object settings)
        {
            return LevelSettings.CreateLevelLineParameter((LevelSettings)settings);
        }
        internal static int GetInstrumentDetailCount(object details)
        {
            return ((System.Collections.Generic.Dictionary<System.String, LandXmlFileImport.LevelInstrumentDetail>)details).Count;
        }
        /// <summary>
        /// Staff correction is assigned through the ILevelLineParameter interface, so any parameter
        /// implementation works; value must implement ILevelStaffCorrection.
        /// </summary>
        internal static void SetLevelStaffCorrection(object parameter, object value)
        {
            ((ILevelLineParameter)parameter).LevelStaffCorrection = (ILevelStaffCorrection)value;
        }
        internal static bool IsLevelSetupsTimeStampSpecified(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups)setups).timeStampSpecified;
        }
        /// <summary>
        /// Returns timeStamp with whatever Kind deserialization gave it; check
        /// IsLevelSetupsTimeStampSpecified first, because an absent stamp reads as the field's
        /// default.
        /// </summary>
        internal static System.DateTime GetLevelSetupsTimeStamp(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups)setups).timeStamp;
        }
        /// <summary>
        /// DateTime.SpecifyKind only relabels Kind and leaves the ticks unchanged: 10:00
        /// Unspecified marked Utc stays 10:00, now Utc, with no time zone shift.
        /// </summary>
        internal static System.DateTime SpecifyDateTimeKind(System.DateTime value, System.DateTimeKind kind)
        {
            return System.DateTime.SpecifyKind(value, kind);
        }
        /// <summary>
        /// dHeightTotal is returned as stored; SetLineHeightDifference writes a height difference
        /// onto a concrete LevelLineApplication.
        /// </summary>
        internal static double GetHeightDifferenceTotal(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups)setups).dHeightTotal;
        }
        internal static void SetLineHeightDifference(object application, double value)
        {
            ((LevelLineApplication)application).HeightDifference = value;
        }
        internal static double GetLevelSetupsDistanceBalance(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups)setups).distanceBalance;
        }
        /// <summary>
        /// The setups-level distanceTotal flag is read here; SetLineDistance assigns a distance on
        /// the concrete LevelLineApplication.
        /// </summary>
        internal static bool IsLevelSetupsDistanceTotalSpecified(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups)setups).distanceTotalSpecified;
        }
        internal static void SetLineDistance(object application, double value)
        {
            ((LevelLineApplication)application).Distance = value;
        }
        /// <summary>
        /// Items holds the setups' child entries and comes back untyped, so the caller tests each
        /// entry's type before using the per-setup getters below.
        /// </summary>
        internal static object GetLevelSetupsItems(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups)setups).Items;
        }
        internal static void SetLineStartPoint(object application, object value)
        {
            ((LevelLineApplication)application).StartPoint = (Alrinor.Sprout.Dom.ITechnicalPoint)value;
        }
        /// <summary>
        /// Reads pntRef from a LandXML 1.2 PointType, a V12 schema type rather than a version 18
        /// one.
        /// </summary>
        internal static object GetPointReference(object point)
        {
            return ((Alrinor.Sprout.Data.LandXml.V12.PointType)point).pntRef;
        }
        /// <summary>
        /// Forwards the application unchanged to ProcessLevelLineApplication.
        /// </summary>
        internal static void ProcessLineApplication(object application)
        {
            ProcessLevelLineApplication(application);
        }
        internal static object GetLevelSetupsUniqueId(object setups)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups)setups).uniqueID;
        }
        /// <summary>
        /// Plain stakeout results and level stakeout results are distinct schema types, each with
        /// its own StakedPointID getter; passing one kind to the other's getter throws
        /// InvalidCastException.
        /// </summary>
        internal static object GetStakeoutResults(object results)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResults)results).ApplicationStakeout;
        }
        internal static object GetStakeoutPointId(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakedPointID;
        }
        internal static object GetLevelStakeoutResults(object results)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResults)results).ApplicationLevelStakeout;
        }
        internal static object GetLevelStakeoutPointId(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedPointID;
        }
        /// <summary>
        /// The setout result setters cast to the concrete LevelSetoutResult and assign DeltaHeight,
        /// DeltaHeightDifference and DeltaKind one at a time.
        /// </summary>
        internal static void SetDeltaHeight(object result, double value)
        {
            ((LevelSetoutResult)result).DeltaHeight = value;
        }
        internal static void SetDeltaHeightDifference(object result, double value)
        {
            ((LevelSetoutResult)result).DeltaHeightDifference = value;
        }
        /// <summary>
        /// Each staked value below has its own Specified flag, so distance, height and delta-height
        /// differences can be present or absent independently.
        /// </summary>
        internal static bool IsStakedDistDiffSpecified(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedDistDiffSpecified;
        }
        internal static void SetDeltaKind(object result, Alrinor.Sprout.Dom.Level.SetoutResultDeltaKind value)
        {
            ((LevelSetoutResult)result).DeltaKind = value;
        }
        internal static double GetStakedDistDiff(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedDistDiff;
        }
        internal static bool IsStakedHeightDiffSpecified(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedHeightDiffSpecified;
        }
        internal static double GetStakedHeightDiff(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedHeightDiff;
        }
        internal static bool IsStakedDeltaHeightDiffSpecified(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedDeltaHeightDiffSpecified;
        }
        internal static double GetStakedDeltaHeightDiff(object stakeout)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationLevelStakeout)stakeout).StakedDeltaHeightDiff;
        }
        /// <summary>
        /// The per-setup getters cast to the single LevelSetupsLevelSetup type, not the LevelSetups
        /// container used above; passing the container throws.
        /// </summary>
        internal static object GetLevelSetupUniqueId(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).uniqueID;
        }
        internal static bool IsLevelSetupTimeStampSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).timeStampSpecified;
        }
        /// <summary>
        /// Result is read from the concrete LevelSetup, while the result setters below accept any
        /// ILevelSetupResult.
        /// </summary>
        internal static object GetLevelSetupResult(object setup)
        {
            return ((Alrinor.Sprout.Dom.Level.LevelSetup)setup).Result;
        }
        internal static bool IsInstrumentHorizonSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).instrumentHorizonSpecified;
        }
        internal static void SetInstrumentHorizon(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).InstrumentHorizon = value;
        }
        /// <summary>
        /// Source to domain mapping: distanceBalance goes to TotalDistanceBalance, distanceTotal to
        /// TotalDistance, checkB1B2 to StationBacksigthsDifference, checkF1F2 to
        /// StationForesigthsDifference, checkStation to StationDifference and checkAllStations to
        /// TotalStationDifference.
        /// </summary>
        internal static bool IsDistanceBalanceSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceBalanceSpecified;
        }
        internal static double GetDistanceBalance(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceBalance;
        }
        internal static void SetTotalDistanceBalance(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).TotalDistanceBalance = value;
        }
        internal static bool IsDistanceStationSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceStationSpecified;
        }
        internal static double GetDistanceStation(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceStation;
        }
        internal static bool IsDistanceTotalSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceTotalSpecified;
        }
        internal static double GetDistanceTotal(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceTotal;
        }
        internal static void SetTotalDistance(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).TotalDistance = value;
        }
        internal static bool IsDistanceBalanceStnSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceBalanceStnSpecified;
        }
        internal static double GetDistanceBalanceStn(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).distanceBalanceStn;
        }
        internal static bool IsCheckB1B2Specified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkB1B2Specified;
        }
        internal static double GetCheckB1B2(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkB1B2;
        }
        internal static void SetStationBacksightsDifference(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).StationBacksigthsDifference = value;
        }
        internal static bool IsCheckF1F2Specified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkF1F2Specified;
        }
        internal static double GetCheckF1F2(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkF1F2;
        }
        internal static void SetStationForesightsDifference(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).StationForesigthsDifference = value;
        }
        internal static bool IsCheckStationSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkStationSpecified;
        }
        internal static double GetCheckStation(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkStation;
        }
        internal static void SetStationDifference(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).StationDifference = value;
        }
        internal static bool IsCheckAllStationsSpecified(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkAllStationsSpecified;
        }
        internal static double GetCheckAllStations(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).checkAllStations;
        }
        internal static void SetTotalStationDifference(object result, double value)
        {
            ((Alrinor.Sprout.Dom.Level.ILevelSetupResult)result).TotalStationDifference = value;
        }
        internal static object GetInstrumentPoint(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).InstrumentPoint;
        }
        /// <summary>
        /// TechnicalPoint is set on the base Setup type, so any Setup subtype works, whereas
        /// SetStationId below requires a LevelSetup.
        /// </summary>
        internal static void SetSetupTechnicalPoint(object setup, object value)
        {
            ((Alrinor.Sprout.Dom.Setup)setup).TechnicalPoint = (Alrinor.Sprout.Dom.ITechnicalPoint)value;
        }
        internal static object GetSetupTechnicalPoint(object setup)
        {
            return ((Alrinor.Sprout.Dom.Setup)setup).TechnicalPoint;
        }
        internal static void SetStationId(object setup, object value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelSetup)setup).StationId = (String)value;
        }
        /// <summary>
        /// Returns the setup's LevelRawObservation member untyped for the caller to iterate.
        /// </summary>
        internal static object GetLevelRawObservations(object setup)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetupsLevelSetup)setup).LevelRawObservation;
        }
        /// <summary>
        /// Instrument info is read from and written to the concrete LevelSetup; the value must
        /// implement ILevelInstrumentInfo.
        /// </summary>
        internal static object GetInstrumentInfo(object setup)
        {
            return ((Alrinor.Sprout.Dom.Level.LevelSetup)setup).InstrumentInfo;
        }
        internal static void SetInstrumentInfo(object setup, object value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelSetup)setup).InstrumentInfo = (Alrinor.Sprout.Dom.Level.ILevelInstrumentInfo)value;
        }
        /// <summary>
        /// Pair with IsExpansionCoeffSpecified; SetExpansionCoefficient writes onto the concrete
        /// LevelStaffCorrection, not the ILevelStaffCorrection interface.
        /// </summary>
        internal static double GetExpansionCoeff(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection)correction).expansionCoeff;
        }
        internal static void SetExpansionCoefficient(object correction, double value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelStaffCorrection)correction).ExpansionCoefficient = value;
        }
        internal static double GetCalibrationTemperature(object correction)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection)correction).calibrationTemperature;
        }
        /// <summary>
        /// Temperature conversion is done by UnitExtensions.ToTemperature with the given unit;
        /// which way it converts is defined there.
        /// </summary>
        internal static double ConvertTemperature(double value, Alrinor.Sprout.Math.Units.TemperatureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToTemperature(value, unit);
        }
        internal static void SetCalibrationTemperature(object correction, double value)
        {
            ((Alrinor.Sprout.Dom.Level.LevelStaffCorrection)correction).CalibrationTemperature = value;
        }
        internal static object GetGenericApplicationResults(object application)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationGeneric)application).GenericApplResult;
        }
        /// <summary>
        /// Generic results are name and value pairs; callers pick a result by comparing its name
        /// with StringEquals and then read its value.
        /// </summary>
        internal static object GetGenericResultName(object result)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult)result).name;
        }
        /// <summary>
        /// Static String.Equals is ordinal and case-sensitive and handles nulls: two nulls give
        /// true, one null gives false, and "Foo" against "foo" gives false.
        /// </summary>
        internal static bool StringEquals(object first, object second)
        {
            return String.Equals((String)first, (String)second);
        }
        internal static object GetGenericResultValue(object result)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult)result).value;
        }
        /// <summary>
        /// Parameter and Result are read from the concrete LevelLineApplication, while
        /// SetBalanceMethod accepts any ILevelLineParameter.
        /// </summary>
        internal static object GetLineParameter(object application)
        {
            return ((LevelLineApplication)application).Parameter;
        }
        internal static object GetLineResult(object application)
        {
            return ((LevelLineApplication)application).Result;
        }
        internal static void SetBalanceMethod(object parameter, Alrinor.Sprout.Dom.Level.LevelLineBalanceMethod value)
        {
            ((ILevelLineParameter)parameter).BalanceMethod = value;
        }
    }
}
