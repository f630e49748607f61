/*
 * Bridges the V15 LandXML extension objects and the Sprout domain model through static accessors
 * that each handle one member. Most of them take their argument as object, cast it to one concrete
 * source or target type, and then read, write or convert a single member. Callers walk the parsed
 * tree with the getters, for example TPS image to interior orientation to camera calibration, or
 * scan to scan definition to scan area to definition points. They then push each value into domain
 * objects with the setters. Paired Is...Specified getters report whether an optional value was
 * present, and the converters forward to other members of the import class or to the framework.
 * The methods keep no state of their own.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using ICoordinateReferenceSystem = Alrinor.Sprout.Dom.ICoordinateReferenceSystem;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Reads the uniqueID of a calibration chip window. A null source passes the cast and then
        /// throws NullReferenceException on the member access, and any other runtime type throws
        /// InvalidCastException. The same holds for every accessor below that casts its argument.
        /// </summary>
        internal static object GetCalibrationChipWindowId(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)source).uniqueID;
        }

        /// <summary>
        /// Forwards to CreateChipWindow, giving chip-window creation the same object-in, object-out
        /// shape as the getters, so it can sit alongside them.
        /// </summary>
        internal static object InvokeCreateChipWindow(object source)
        {
            return CreateChipWindow(source);
        }

        /// <summary>
        /// The identifier getters for TPS images, calibration interior orientations and panorama
        /// images return uniqueID untyped, leaving the caller to decide how to compare or store it.
        /// </summary>
        internal static object GetTpsImageId(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).uniqueID;
        }

        internal static object GetCalibrationInteriorOrientationId(object source)
        {
            return
                ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)source).uniqueID;
        }

        internal static object GetPanoramaImageId(object source)
        {
            return
                ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupPanoramaImage)source).uniqueID;
        }

        /// <summary>
        /// The three calibration getters (CameraInfo, InteriorOrientation and ChipWindow) all read
        /// from one HexagonLandXMLSurveyTPSCalibration. Each returns its child untyped, and a
        /// missing child comes back as null rather than throwing.
        /// </summary>
        internal static object GetCalibrationCameraInfo(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibration)source).CameraInfo;
        }

        internal static object GetCalibrationInteriorOrientation(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibration)source).InteriorOrientation;
        }

        internal static object GetCalibrationChipWindow(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibration)source).ChipWindow;
        }

        /// <summary>
        /// The source member is named InteriorOrient on TPSImage, while the domain side uses
        /// InteriorOrientation, so the two names must not be swapped when mapping.
        /// </summary>
        internal static object GetTpsImageInteriorOrient(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).InteriorOrient;
        }

        /// <summary>
        /// The target must be a domain Image and the value an IInteriorOrientation. A value of any
        /// other type throws InvalidCastException, and a null value is stored as null.
        /// </summary>
        internal static void SetImageInteriorOrientation(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).InteriorOrientation = (Alrinor.Sprout.Dom.Imaging.IInteriorOrientation)value;
        }

        /// <summary>
        /// Reading the orientation back from the image gives the object that
        /// SetInteriorOrientationCameraCalibration then fills, so the calibration ends up on the
        /// same instance the image holds.
        /// </summary>
        internal static object GetImageInteriorOrientation(object source)
        {
            return ((Alrinor.Sprout.Dom.Imaging.Image)source).InteriorOrientation;
        }

        /// <summary>
        /// Source side of the camera calibration, taken from the TPS image itself rather than from
        /// its interior orientation element.
        /// </summary>
        internal static object GetTpsImageCameraCalib(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).CameraCalib;
        }

        /// <summary>
        /// Works on the interface, not the concrete Image, so it applies to whatever
        /// GetImageInteriorOrientation returned. Together these accessors form the chain Image to
        /// InteriorOrientation to CameraCalibration to ExteriorOrientation.
        /// </summary>
        internal static void SetInteriorOrientationCameraCalibration(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.IInteriorOrientation)target).CameraCalibration =
                (Alrinor.Sprout.Dom.Imaging.ICameraCalibration)value;
        }

        internal static object GetInteriorOrientationCameraCalibration(object source)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IInteriorOrientation)source).CameraCalibration;
        }

        /// <summary>
        /// Last link of the domain chain. It reads ExteriorOrientation from a calibration, so it
        /// throws NullReferenceException when the orientation has no calibration yet.
        /// </summary>
        internal static object GetCameraCalibrationExteriorOrientation(object source)
        {
            return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)source).ExteriorOrientation;
        }

        /// <summary>
        /// The TPS image carries its exterior orientation directly, while the domain model reaches
        /// it through the camera calibration.
        /// </summary>
        internal static object GetTpsImageExteriorOrientation(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).ExteriorOrientation;
        }

        internal static object GetTpsImageChipWindow(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).ChipWindow;
        }

        /// <summary>
        /// The chip window read from the TPS image is stored on the domain Image only when the
        /// value casts to IChipWindow.
        /// </summary>
        internal static void SetImageChipWindow(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).ChipWindow = (Alrinor.Sprout.Dom.Imaging.IChipWindow)value;
        }

        /// <summary>
        /// Inclination cross and length come back as plain doubles, so no unboxing is involved,
        /// unlike the object-returning getters.
        /// </summary>
        internal static double GetTpsImageInclinationCross(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).InclinationCross;
        }

        internal static double GetTpsImageInclinationLength(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).InclinationLength;
        }

        /// <summary>
        /// The inclination setters need the concrete Inclination class, whereas SetImageInclination
        /// accepts any IInclination. An Inclination filled with Cross and Length can therefore be
        /// handed to the image in one assignment.
        /// </summary>
        internal static void SetInclinationCross(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Inclination)target).Cross = value;
        }

        internal static void SetInclinationLength(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Inclination)target).Length = value;
        }

        internal static void SetImageInclination(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).Inclination = (Alrinor.Sprout.Dom.IInclination)value;
        }

        /// <summary>
        /// Height is returned untyped while SetImageHeight takes an int, so the caller turns the
        /// value into an int between the two calls.
        /// </summary>
        internal static object GetTpsImageHeight(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).Height;
        }

        internal static void SetImageHeight(object target, int value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).Height = value;
        }

        /// <summary>
        /// Width is read the same untyped way as Height.
        /// </summary>
        internal static object GetTpsImageWidth(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).Width;
        }

        /// <summary>
        /// horizAngle is a double and always holds a number, so its Specified flag is the only
        /// shown way to tell an omitted angle from a real zero. The zenith pair below works the
        /// same way.
        /// </summary>
        internal static bool IsTpsImageHorizAngleSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).horizAngleSpecified;
        }

        internal static double GetTpsImageHorizAngle(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).horizAngle;
        }

        /// <summary>
        /// Delegates to UnitExtensions.ToAngle with the unit the caller passes in. The conversion
        /// rule lives there, and this method only keeps the unit choice with the caller.
        /// </summary>
        internal static double ConvertToAngle(double value, Alrinor.Sprout.Math.Units.AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(value, unit);
        }

        /// <summary>
        /// Stores the double exactly as given, so any unit conversion has to happen before the
        /// call.
        /// </summary>
        internal static void SetImageHorizontalAngle(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)target).HorizontalAngle = value;
        }

        internal static bool IsTpsImageZenithAngleSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).zenithAngleSpecified;
        }

        internal static double GetTpsImageZenithAngle(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).zenithAngle;
        }

        /// <summary>
        /// The document file reference is returned untyped. Scans carry their own reference, which
        /// is read by GetScanDocFileRef.
        /// </summary>
        internal static object GetTpsImageDocFileRef(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)source).DocFileRef;
        }

        /// <summary>
        /// String-line layers hang off the alignments root and not off a single alignment, so one
        /// layer list serves every alignment in the file.
        /// </summary>
        internal static object GetStringLineLayers(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignments)source).RRStringLineLayers;
        }

        /// <summary>
        /// Each layer names its centre line separately from its included string lines.
        /// </summary>
        internal static object GetStringLineLayerCentreLine(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer)source).centreLine;
        }

        /// <summary>
        /// A cross section holds its surfaces in CrossSectSurf. Each surface then supplies vertex
        /// names and a vertex-connections block.
        /// </summary>
        internal static object GetCrossSectSurfaces(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentCrossSect)source).CrossSectSurf;
        }

        internal static object GetCrossSectSurfVertexNames(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)source).RRVertexName;
        }

        /// <summary>
        /// The name is cast with a reference cast, so a null object becomes a null string rather
        /// than throwing, while a non-string throws InvalidCastException. The bool from
        /// TryRenameCrossSectionPoints is passed through unchanged.
        /// </summary>
        internal static bool InvokeTryRenameCrossSectionPoints(object component, object name)
        {
            return LandXmlFileImport.TryRenameCrossSectionPoints(
                (Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionComponent)component, (string)name);
        }

        /// <summary>
        /// The connections block groups three kinds of vertex relation, which the next three
        /// getters read from the same object.
        /// </summary>
        internal static object GetCrossSectSurfVertexConnections(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)source).RRVertexConnections;
        }

        /// <summary>
        /// Interpolate, link and continue entries are each returned untyped. A block that lacks one
        /// of them yields null for that getter.
        /// </summary>
        internal static object GetVertexInterpolates(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)source).RRVertexInterpolate;
        }

        internal static object GetVertexLinks(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)source).RRVertexLink;
        }

        internal static object GetVertexContinues(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)source).RRVertexContinue;
        }

        /// <summary>
        /// Alignment name and display attributes are read from the same
        /// HexagonLandXMLAlignmentsAlignment element.
        /// </summary>
        internal static object GetAlignmentName(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignment)source).name;
        }

        internal static object GetAlignmentDisplayAttributes(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignment)source).DisplayAttributes;
        }

        /// <summary>
        /// Layer name and excluded value are returned untyped, so the caller decides how to read
        /// the excluded value.
        /// </summary>
        internal static object GetStringLineLayerName(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer)source).name;
        }

        internal static object GetStringLineLayerExcluded(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer)source).excluded;
        }

        /// <summary>
        /// A null text throws NullReferenceException after the cast. Otherwise leading and trailing
        /// white space is removed, so "  CL1 " becomes "CL1" and an all-blank string becomes empty.
        /// </summary>
        internal static object TrimString(object text)
        {
            return ((string)text).Trim();
        }

        /// <summary>
        /// The included string lines come as one text value, which the caller can break up with
        /// SplitString.
        /// </summary>
        internal static object GetStringLineLayerIncludedStringLines(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer)source).inclStringlines;
        }

        /// <summary>
        /// String.Split without options keeps empty entries, so "A,,B" split on ',' gives three
        /// items: "A", "" and "B". A null or empty separator array splits on white space instead,
        /// so "A B" gives "A" and "B".
        /// </summary>
        internal static object SplitString(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }

        /// <summary>
        /// The argument must be a List&lt;FacilityPart&gt; at runtime. An array or other collection
        /// of parts throws InvalidCastException, null throws NullReferenceException, and an empty
        /// list gives 0.
        /// </summary>
        internal static int GetFacilityPartCount(object parts)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.FacilityPart>)parts).Count;
        }

        /// <summary>
        /// Returns the alignments under the root untyped, for the caller to enumerate.
        /// </summary>
        internal static object GetAlignmentList(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignments)source).Alignment;
        }

        /// <summary>
        /// Takes no source and returns the shared LocalGrid reference system, which SetFeatureCrs
        /// can then assign to a feature.
        /// </summary>
        internal static object GetLocalGridCrs()
        {
            return Alrinor.Sprout.Dom.CoordinateReferenceSystem.LocalGrid;
        }

        /// <summary>
        /// The target must be a FeatureEntity and the value an ICoordinateReferenceSystem, and a
        /// null value is stored as null.
        /// </summary>
        internal static void SetFeatureCrs(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)target).CRS = (Alrinor.Sprout.Dom.ICoordinateReferenceSystem)value;
        }

        /// <summary>
        /// Scan name and description are read from the instrument-setup scan element.
        /// </summary>
        internal static object GetScanName(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).name;
        }

        internal static object GetScanDescription(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).description;
        }

        /// <summary>
        /// The description is cast to string, so a null value clears the domain description instead
        /// of throwing.
        /// </summary>
        internal static void SetScanDescription(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)target).Description = (string)value;
        }

        /// <summary>
        /// A DateTime field cannot be null, so each of the three scan times comes with its own
        /// Specified flag as the only shown marker of absence.
        /// </summary>
        internal static bool IsScanTimeCreatedSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).TimeCreatedSpecified;
        }

        internal static System.DateTime GetScanTimeCreated(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).TimeCreated;
        }

        /// <summary>
        /// DateTime.SpecifyKind keeps the ticks and only relabels the Kind. For example, 10:00
        /// Unspecified becomes 10:00 Utc, not a shifted time.
        /// </summary>
        internal static System.DateTime SpecifyDateTimeKind(System.DateTime value, System.DateTimeKind kind)
        {
            return System.DateTime.SpecifyKind(value, kind);
        }

        /// <summary>
        /// The creation time lands on FeatureEntity.DateTime, while start and end go to properties
        /// of the Scan itself.
        /// </summary>
        internal static void SetFeatureDateTime(object target, System.DateTime value)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)target).DateTime = value;
        }

        internal static bool IsScanTimeStartedSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).TimeStartedSpecified;
        }

        internal static System.DateTime GetScanTimeStarted(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).TimeStarted;
        }

        /// <summary>
        /// The target must be a domain Scan, which is where the started time is stored.
        /// </summary>
        internal static void SetScanStartDateTime(object target, System.DateTime value)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)target).StartDateTime = value;
        }

        internal static bool IsScanTimeEndedSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).TimeEndedSpecified;
        }

        internal static System.DateTime GetScanTimeEnded(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).TimeEnded;
        }

        /// <summary>
        /// The ended time is stored on the Scan as EndDateTime, which pairs with StartDateTime.
        /// </summary>
        internal static void SetScanEndDateTime(object target, System.DateTime value)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)target).EndDateTime = value;
        }

        /// <summary>
        /// The panorama image element is read from the scan. SetPanoramaOwner then links the domain
        /// Panorama back to the entity that owns it.
        /// </summary>
        internal static object GetScanPanoramaImage(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).PanoramaImage;
        }

        /// <summary>
        /// The owner is typed as IEntity, so any domain entity can own a panorama, and a null value
        /// leaves it without an owner.
        /// </summary>
        internal static void SetPanoramaOwner(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Panorama)target).Owner = (Alrinor.Sprout.Model.IEntity)value;
        }

        internal static object GetScanDocFileRef(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).DocFileRef;
        }

        /// <summary>
        /// The scan definition is a wrapper whose content sits in Item, and ItemElementName records
        /// which element that content came from.
        /// </summary>
        internal static object GetScanDefinition(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)source).ScanDefinition;
        }

        /// <summary>
        /// Item is returned as object. The ScanArea getters below cast it back, so they throw
        /// InvalidCastException when the definition holds some other kind of item.
        /// </summary>
        internal static object GetScanDefinitionItem(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScanScanDefinition)source).Item;
        }

        /// <summary>
        /// Resolution setters take plain doubles on ScanParameters. The vertical value comes from
        /// ScanArea.AngleResolutionV.
        /// </summary>
        internal static void SetScanHorizontalResolution(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)target).HorizontalResolution = value;
        }

        internal static double GetScanAreaVerticalAngleResolution(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).AngleResolutionV;
        }

        internal static void SetScanVerticalResolution(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)target).VerticalResolution = value;
        }

        /// <summary>
        /// Direction, mode and rate each pass through a To... converter that turns the file's enum
        /// into the domain enum. ToScanDirection decides how each member maps and what happens to
        /// values it does not map.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanDirectionType GetScanAreaDirection(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).ScanDirection;
        }

        internal static Alrinor.Sprout.Dom.Scanning.ScanDirection ConvertScanDirection(Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanDirectionType scanDirection)
        {
            return ToScanDirection(scanDirection);
        }

        /// <summary>
        /// Same pattern for the scan mode. The result is stored with SetScanMode.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Scanning.ScanMode ConvertScanMode(
            Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanModeType scanMode)
        {
            return ToScanMode(scanMode);
        }

        internal static void SetScanMode(object target, Alrinor.Sprout.Dom.Scanning.ScanMode value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)target).ScanMode = value;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanRateType GetScanAreaRate(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).ScanRate;
        }

        /// <summary>
        /// ToScanRate maps the file's rate enum onto the domain ScanRate, which is stored on
        /// ScanParameters.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Scanning.ScanRate ConvertScanRate(
            Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanRateType scanRate)
        {
            return ToScanRate(scanRate);
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.ItemChoiceType GetScanDefinitionItemElementName(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScanScanDefinition)source).ItemElementName;
        }

        /// <summary>
        /// The element name of the definition item, not a field inside the item, is what ToScanKind
        /// turns into the domain ScanKind.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Scanning.ScanKind ConvertScanKind(
            Alrinor.Sprout.Data.LandXml.HeXml.V15.ItemChoiceType itemElementName)
        {
            return ToScanKind(itemElementName);
        }

        internal static void SetScanKind(object target, Alrinor.Sprout.Dom.Scanning.ScanKind value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)target).ScanKind = value;
        }

        /// <summary>
        /// Velocity is optional. Its flag says whether ScanVelocity holds a value from the file or
        /// just the default of a double.
        /// </summary>
        internal static bool IsScanAreaVelocitySpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).ScanVelocitySpecified;
        }

        internal static double GetScanAreaVelocity(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).ScanVelocity;
        }

        internal static void SetScanVelocity(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)target).ScanVelocity = value;
        }

        /// <summary>
        /// Min and max distance have separate Specified flags, so a scan area may carry either
        /// bound alone, and each value is read with its own getter.
        /// </summary>
        internal static bool IsScanAreaMaxDistanceSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).MaxDistanceSpecified;
        }

        internal static bool IsScanAreaMinDistanceSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).MinDistanceSpecified;
        }

        internal static double GetScanAreaMinDistance(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).MinDistance;
        }

        internal static double GetScanAreaMaxDistance(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).MaxDistance;
        }

        /// <summary>
        /// Each definition point carries a horizontal distance, a horizontal angle and a zenith
        /// angle, read by the three getters below.
        /// </summary>
        internal static object GetScanAreaDefinitionPoints(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)source).ScanDefPoints;
        }

        internal static double GetScanDefPointHorizDistance(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanAreaScanDefPoints)source).horizDistance;
        }

        internal static double GetScanDefPointHorizAngle(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanAreaScanDefPoints)source).horizAngle;
        }

        /// <summary>
        /// The file stores a zenith angle while the domain point takes a VerticalAngle. The setter
        /// stores the double as given, so any change from zenith to vertical happens before the
        /// call.
        /// </summary>
        internal static double GetScanDefPointZenithAngle(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanAreaScanDefPoints)source).zenithAngle;
        }

        internal static void SetScanDefinitionPointVerticalAngle(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanDefinitionPoint)target).VerticalAngle = value;
        }

        /// <summary>
        /// The staked point identifier is returned untyped, to be used for finding the measured
        /// point.
        /// </summary>
        internal static object GetStakeoutStakedPointId(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source).StakedPointID;
        }

        /// <summary>
        /// PointFlags is read and written as one whole value. A caller that wants to keep the
        /// existing flags reads first, changes the value and writes it back, because
        /// SetTechnicalPointFlags alone replaces whatever was there.
        /// </summary>
        internal static Alrinor.Sprout.Dom.TechnicalPointFlags GetTechnicalPointFlags(object source)
        {
            return ((Alrinor.Sprout.Dom.TechnicalPoint)source).PointFlags;
        }

        internal static void SetTechnicalPointFlags(object target, Alrinor.Sprout.Dom.TechnicalPointFlags value)
        {
            ((Alrinor.Sprout.Dom.TechnicalPoint)target).PointFlags = value;
        }

        internal static object GetStakeoutDesignPointId(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .DesignPointID;
        }

        /// <summary>
        /// Reads the identifier through the PointId extension on ITechnicalPoint rather than a
        /// property, so the argument only needs the interface. The result comes back untyped.
        /// </summary>
        internal static object GetTechnicalPointId(object point)
        {
            return Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId((Alrinor.Sprout.Dom.ITechnicalPoint)point);
        }

        /// <summary>
        /// The value is cast to string, so a null identifier is stored as null and a non-string
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetStakeoutResultDesignPointId(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)target).DesignPointId = (string)value;
        }

        /// <summary>
        /// Point stakeout results report whether their coordinate-system kind, datum kind and ortho
        /// height were given, each through its own flag.
        /// </summary>
        internal static bool IsStakeoutCoordinateSystemKindSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .StakeoutCoordinateSystemKindSpecified;
        }

        /// <summary>
        /// The point stakeout uses GeodeticDatumKindType while the reference-line accessors use
        /// GeodeticDatumKind. These are two distinct enum types, so their values cannot be passed
        /// to each other's code.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticDatumKindType GetStakeoutDatumKind(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .StakeoutDatumKind;
        }

        internal static bool IsStakeoutDatumKindSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .StakeoutDatumKindSpecified;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.HeightKindType GetStakeoutHeightKind(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .StakeoutHeightKind;
        }

        /// <summary>
        /// Easting and northing are returned as plain doubles with no flag of their own in these
        /// accessors.
        /// </summary>
        internal static double GetStakeoutDesignPointEasting(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .DesignPointEasting;
        }

        internal static double GetStakeoutDesignPointNorthing(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .DesignPointNorthing;
        }

        internal static double GetStakeoutDesignPointOrthoHeight(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .DesignPointOrthoHeight;
        }

        /// <summary>
        /// The ortho height may be absent, and this flag tells whether
        /// GetStakeoutDesignPointOrthoHeight returns a file value or just the default.
        /// </summary>
        internal static bool IsStakeoutDesignPointOrthoHeightSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .DesignPointOrthoHeightSpecified;
        }

        internal static double GetStakeoutDesignPointEllHeight(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .DesignPointEllHeight;
        }

        /// <summary>
        /// The design position is built by the caller from the coordinates above. Here it is only
        /// cast to IPosition and stored.
        /// </summary>
        internal static void SetStakeoutResultDesignPosition(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)target).DesignPosition = (Alrinor.Sprout.Dom.IPosition)value;
        }

        /// <summary>
        /// The staked azimuth is returned as a raw double with no unit handling applied here.
        /// </summary>
        internal static double GetStakeoutStakedPointAzimuth(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .StakedPointAzimuth;
        }

        /// <summary>
        /// The height offset is optional. When the flag is set, the value goes to
        /// PointStakeoutResult.HeightOffset.
        /// </summary>
        internal static bool IsStakeoutDesignPointHeightOffsetSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .DesignPointHeightOffsetSpecified;
        }

        internal static void SetStakeoutResultHeightOffset(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)target).HeightOffset = value;
        }

        /// <summary>
        /// Returns the StakeoutDTMHeight member, which is a bool flag and not a height value.
        /// </summary>
        internal static bool GetStakeoutDtmHeight(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationStakeout)source)
                .StakeoutDTMHeight;
        }

        /// <summary>
        /// Reference-line stakeouts name their staked and design points with their own identifier
        /// members, separate from the point stakeout ones.
        /// </summary>
        internal static object GetRefLineStakePointId(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineStakePointID;
        }

        /// <summary>
        /// The target is a PointSurveyResult and the value must be an ITechnicalPoint, otherwise
        /// the cast throws InvalidCastException.
        /// </summary>
        internal static void SetSurveyResultTechnicalPoint(object target, object value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointSurveyResult)target).TechnicalPoint = (Alrinor.Sprout.Dom.ITechnicalPoint)value;
        }

        internal static object GetRefLineDesignPointId(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignPointID;
        }

        /// <summary>
        /// The coordinate-system, datum, height-kind and measured-stake-offset accessors cast to
        /// RefLineCommon, while the design point and distance accessors cast to the reference-line
        /// stakeout class. The object passed must therefore be of the type each accessor names.
        /// </summary>
        internal static bool IsRefLineCoordSysKindSpecified(object source)
        {
            return
                ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)source).RefLineCoordSysKindSpecified;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticDatumKind GetRefLineDatumKind(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)source).RefLineDatumKind;
        }

        internal static bool IsRefLineDatumKindSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)source).RefLineDatumKindSpecified;
        }

        /// <summary>
        /// Height kind and datum kind come with separate Specified flags, so either can be present
        /// without the other.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.HeightKindType GetRefLineHeightKind(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)source).RefLineHeightKind;
        }

        internal static bool IsRefLineHeightKindSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)source).RefLineHeightKindSpecified;
        }

        /// <summary>
        /// Unlike the point stakeout easting and northing, the reference-line east and north each
        /// have a Specified flag.
        /// </summary>
        internal static double GetRefLineDesignPointEast(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignPointEast;
        }

        internal static bool IsRefLineDesignPointEastSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignPointEastSpecified;
        }

        internal static double GetRefLineDesignPointNorth(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignPointNorth;
        }

        internal static bool IsRefLineDesignPointNorthSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignPointNorthSpecified;
        }

        /// <summary>
        /// The ortho height uses the shortened Ht spelling in the file class, for example
        /// RefLineDesignPointOrthoHt.
        /// </summary>
        internal static double GetRefLineDesignPointOrthoHt(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignPointOrthoHt;
        }

        internal static bool IsRefLineDesignPointOrthoHtSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignPointOrthoHtSpecified;
        }

        /// <summary>
        /// Start and end distances along the line are optional independently of each other. They
        /// end up in DesignOffsetAlongStart and DesignOffsetAlongEnd.
        /// </summary>
        internal static bool IsRefLineDesignDistStartSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignDistStartSpecified;
        }

        internal static void SetRefLineResultDesignOffsetAlongStart(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLineStakeoutResult)target).DesignOffsetAlongStart = value;
        }

        internal static bool IsRefLineDesignDistEndSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignDistEndSpecified;
        }

        /// <summary>
        /// The end distance is read as a double and is meaningful only when
        /// IsRefLineDesignDistEndSpecified reports true.
        /// </summary>
        internal static double GetRefLineDesignDistEnd(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignDistEnd;
        }

        internal static void SetRefLineResultDesignOffsetAlongEnd(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLineStakeoutResult)target).DesignOffsetAlongEnd = value;
        }

        /// <summary>
        /// The value passed to SetRefLineResultDesignOffsetHeight comes from RefLineDesignHtOffset.
        /// </summary>
        internal static double GetRefLineDesignHtOffset(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignHtOffset;
        }

        internal static void SetRefLineResultDesignOffsetHeight(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLineStakeoutResult)target).DesignOffsetHeight = value;
        }

        /// <summary>
        /// Returns the RefLineDTM member as a bool flag.
        /// </summary>
        internal static bool GetRefLineDtm(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDTM;
        }

        /// <summary>
        /// The measured stake offset lives on RefLineCommon together with its Specified flag.
        /// </summary>
        internal static bool IsRefLineMeasStkOffsetSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)source)
                .RefLineMeasStkOffsetSpecified;
        }

        internal static double GetRefLineMeasStkOffset(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon)source).RefLineMeasStkOffset;
        }

        /// <summary>
        /// The file's plain design offset is stored as the across-line offset, next to the
        /// along-start and along-end distances.
        /// </summary>
        internal static bool IsRefLineDesignOffsetSpecified(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignOffsetSpecified;
        }

        internal static double GetRefLineDesignOffset(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)source)
                .RefLineDesignOffset;
        }

        internal static void SetRefLineResultDesignOffsetAcross(object target, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLineStakeoutResult)target).DesignOffsetAcross = value;
        }
    }
}
