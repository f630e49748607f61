/*
 * Moves values from parsed LandXML import objects into the Dom model through small static
 * accessors, most of which take and return object. Getters cast their argument to a V17 or V12
 * serialization type and read one member. Setters cast to a Dom model type, such as Scan,
 * ScanParameters, PointStakeoutResult, ReferenceLineStakeoutResult or ReferenceLinmiviLorResult,
 * and write one member. Optional source values have an Is...Specified companion, so a caller reads
 * the flag, then the getter, then calls the setter. A few members forward to String.Format,
 * Path.Combine, DateTime.SpecifyKind or to conversion helpers such as ToScanMode and
 * CreateCoordinateReferenceSystem.
 */
using System;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Casts both arguments. A null value stores a null FeatureId, because casting null to
        /// string succeeds. A value that is not a string throws InvalidCastException.
        /// </summary>
        internal static void SetFeatureId(object instance, object value)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)instance).FeatureId = (string)value;
        }

        /// <summary>
        /// Reads the lowercase description field of the V17 scan element and returns it as object,
        /// so it can go straight into SetScanDescription, which casts it back to string. A null
        /// instance throws NullReferenceException at the field access, since the cast of null
        /// itself succeeds.
        /// </summary>
        internal static object GetScanDescription(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScan)instance).description;
        }

        /// <summary>
        /// Writes to the Dom Scan, not to the V17 scan element that GetScanDescription reads; the
        /// two types must not be swapped, or the cast throws InvalidCastException.
        /// </summary>
        internal static void SetScanDescription(object instance, object value)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)instance).Description = (string)value;
        }

        /// <summary>
        /// Check this before GetScanTimeCreated. The getter returns the TimeCreated field whatever
        /// the flag says, so without the check an absent time cannot be told apart from
        /// default(DateTime), that is DateTime.MinValue.
        /// </summary>
        internal static bool IsScanTimeCreatedSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScan)instance).TimeCreatedSpecified;
        }

        /// <summary>
        /// Returns a DateTime struct rather than object, so the value can pass through
        /// SpecifyDateTimeKind before it is stored on the feature or the scan.
        /// </summary>
        internal static global::System.DateTime GetScanTimeCreated(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScan)instance).TimeCreated;
        }

        /// <summary>
        /// Relabels the Kind without converting the clock value. For example, 10:30 with Kind
        /// Unspecified becomes 10:30 with Kind Utc, with the same Ticks. Shifting between time
        /// zones takes a real conversion, not this call.
        /// </summary>
        internal static global::System.DateTime SpecifyDateTimeKind(global::System.DateTime value, global::System.DateTimeKind kind)
        {
            return global::System.DateTime.SpecifyKind(value, kind);
        }

        /// <summary>
        /// Sets the DateTime on the FeatureEntity base. SetScanStartDateTime below sets a
        /// Scan-specific field, so one creation time read from the file can be written to both.
        /// </summary>
        internal static void SetFeatureDateTime(object instance, global::System.DateTime value)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)instance).DateTime = value;
        }

        internal static void SetScanStartDateTime(object instance, global::System.DateTime value)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)instance).StartDateTime = value;
        }

        /// <summary>
        /// This flag pairs with GetScanTimeEnded and SetScanEndDateTime in the same way that the
        /// TimeCreated flag pairs with its getter and setter. A false flag means the end-time
        /// getter returns DateTime.MinValue.
        /// </summary>
        internal static bool IsScanTimeEndedSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScan)instance).TimeEndedSpecified;
        }

        internal static global::System.DateTime GetScanTimeEnded(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScan)instance).TimeEnded;
        }

        internal static void SetScanEndDateTime(object instance, global::System.DateTime value)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)instance).EndDateTime = value;
        }

        /// <summary>
        /// Returns the panorama image member as object, so the caller casts it to whatever concrete
        /// type it expects before using it.
        /// </summary>
        internal static object GetScanPanoramaImage(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScan)instance).PanoramaImage;
        }

        /// <summary>
        /// Reads from the Dom FeatureEntity rather than a file element. It returns whatever
        /// FeatureId the entity holds at call time, for example one stored earlier by SetFeatureId,
        /// as object so it can feed FormatWithProvider or CombinePath.
        /// </summary>
        internal static object GetFeatureId(object instance)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureEntity)instance).FeatureId;
        }

        /// <summary>
        /// Casts the value to the IEntity interface, so any entity type can become the owner. A
        /// null value sets Owner to null.
        /// </summary>
        internal static void SetPanoramaOwner(object instance, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Panorama)instance).Owner = (Alrinor.Sprout.Model.IEntity)value;
        }

        /// <summary>
        /// Works on any IImage, not just Panorama. It calls the AddOwner extension as an ordinary
        /// static method and returns its bool unchanged; what true and false mean is defined by
        /// AddOwner.
        /// </summary>
        internal static bool AddImageOwner(object image, object owner)
        {
            return Alrinor.Sprout.Dom.ImageExtensions.AddOwner((Alrinor.Sprout.Dom.Imaging.IImage)image, (Alrinor.Sprout.Model.IEntity)owner);
        }

        /// <summary>
        /// Returns the scan's DocFileRef as object. Its fileFormat and location are read by the two
        /// getters below, which cast to the V12 DocFileRef type even though the scan element itself
        /// is V17.
        /// </summary>
        internal static object GetScanDocFileRef(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScan)instance).DocFileRef;
        }

        /// <summary>
        /// fileFormat and location are lowercase V12 field names. Both are returned as object so
        /// they can go straight into FormatWithProvider or CombinePath.
        /// </summary>
        internal static object GetDocFileFormat(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)instance).fileFormat;
        }

        internal static object GetDocFileLocation(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)instance).location;
        }

        /// <summary>
        /// Formats exactly two arguments with an explicit provider. With a non-null provider such
        /// as CultureInfo.InvariantCulture, the output does not depend on the thread culture. For
        /// example, format "{0}.{1}" with "a" and "b" gives "a.b". A format that uses {2} or higher
        /// throws FormatException, and a null format throws ArgumentNullException.
        /// </summary>
        internal static object FormatWithProvider(object provider, object format, object first, object second)
        {
            return string.Format((global::System.IFormatProvider)provider, (string)format, first, second);
        }

        /// <summary>
        /// Joins three parts and adds a separator only where a part does not already end in one.
        /// For example, "root", "sub" and "f" give root\sub\f on Windows and root/sub/f on Unix. If
        /// a later part is rooted, the parts before it are dropped. A null part throws
        /// ArgumentNullException.
        /// </summary>
        internal static object CombinePath(object first, object second, object third)
        {
            return global::System.IO.Path.Combine((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Returns the ScanDefinition wrapper. The area data is one level deeper, in its Item,
        /// which is read by GetScanDefinitionItem.
        /// </summary>
        internal static object GetScanDefinition(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScan)instance).ScanDefinition;
        }

        /// <summary>
        /// Accepts any IScanParameters. The resolution, direction, kind and distance-range setters
        /// below cast to the concrete ScanParameters class, so a different IScanParameters
        /// implementation fails in those casts.
        /// </summary>
        internal static void SetScanParameters(object instance, object value)
        {
            ((Alrinor.Sprout.Dom.Features.Scan)instance).Parameters = (Alrinor.Sprout.Dom.Scanning.IScanParameters)value;
        }

        /// <summary>
        /// Item is typed object because it holds one of several choice elements.
        /// GetScanDefinitionItemElementName says which one, and should be checked before Item is
        /// handed to the ScanArea getters.
        /// </summary>
        internal static object GetScanDefinitionItem(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScanScanDefinition)instance).Item;
        }

        /// <summary>
        /// AngleResolutionHz is copied into HorizontalResolution as is, with no unit conversion, so
        /// both sides use whatever angular unit the file stores.
        /// </summary>
        internal static double GetScanAreaHorizontalResolution(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea)instance).AngleResolutionHz;
        }

        internal static void SetHorizontalResolution(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)instance).HorizontalResolution = value;
        }

        /// <summary>
        /// The vertical counterpart of the horizontal resolution: AngleResolutionV is read as a
        /// plain double and copied into VerticalResolution without conversion.
        /// </summary>
        internal static double GetScanAreaVerticalResolution(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea)instance).AngleResolutionV;
        }

        internal static void SetVerticalResolution(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)instance).VerticalResolution = value;
        }

        /// <summary>
        /// Takes the Dom ScanDirection enum directly. Mapping any file value to this enum is up to
        /// the caller.
        /// </summary>
        internal static void SetScanDirection(object instance, Alrinor.Sprout.Dom.Scanning.ScanDirection value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)instance).ScanDirection = value;
        }

        /// <summary>
        /// A thin wrapper over ToScanMode. The mapping from the file enum, and the handling of
        /// values it does not know, are defined there.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Scanning.ScanMode ConvertScanMode(Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanModeType scanMode)
        {
            return ToScanMode(scanMode);
        }

        /// <summary>
        /// Returns the file's ScanRateType enum. It has to pass through ConvertScanRate before it
        /// fits the Dom ScanRate type.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanRateType GetScanAreaScanRate(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea)instance).ScanRate;
        }

        internal static Alrinor.Sprout.Dom.Scanning.ScanRate ConvertScanRate(Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanRateType scanRate)
        {
            return ToScanRate(scanRate);
        }

        /// <summary>
        /// Names which choice element produced Item. Check it before casting Item: the ScanArea
        /// getters cast to ScanArea and throw InvalidCastException when Item is a different choice
        /// type.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemChoiceType GetScanDefinitionItemElementName(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupScanScanDefinition)instance).ItemElementName;
        }

        /// <summary>
        /// ScanKind is a Dom enum. A caller can derive it from the ItemElementName choice read just
        /// above.
        /// </summary>
        internal static void SetScanKind(object instance, Alrinor.Sprout.Dom.Scanning.ScanKind value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)instance).ScanKind = value;
        }

        /// <summary>
        /// Unlike MinDistance and MaxDistance, ScanVelocity has no Specified check beside it, so
        /// the stored double is used as it is.
        /// </summary>
        internal static double GetScanAreaVelocity(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea)instance).ScanVelocity;
        }

        /// <summary>
        /// The minimum and maximum distances have separate flags, so a file may give one bound
        /// without the other. Each flag must be checked before its getter is trusted.
        /// </summary>
        internal static bool IsScanAreaMaxDistanceSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea)instance).MaxDistanceSpecified;
        }

        internal static bool IsScanAreaMinDistanceSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea)instance).MinDistanceSpecified;
        }

        /// <summary>
        /// Returns the field even when IsScanAreaMinDistanceSpecified is false, in which case the
        /// value does not come from the file.
        /// </summary>
        internal static double GetScanAreaMinDistance(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea)instance).MinDistance;
        }

        internal static double GetScanAreaMaxDistance(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea)instance).MaxDistance;
        }

        /// <summary>
        /// Stores both bounds as one Vector2D. The caller that builds the vector decides which
        /// component holds the minimum; for example, (2.0, 150.0) is a 2 to 150 window when the
        /// minimum comes first.
        /// </summary>
        internal static void SetFilterDistanceRange(object instance, Alrinor.Sprout.Math.Vector2D value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanParameters)instance).FilterDistanceRange = value;
        }

        /// <summary>
        /// Returns ScanDefPoints as object. The definition-point getters below expect
        /// ScanAreaScanDefPoints instances obtained from this value.
        /// </summary>
        internal static object GetScanAreaDefinitionPoints(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanArea)instance).ScanDefPoints;
        }

        /// <summary>
        /// Here only the horizontal distance is optional; horizAngle and zenithAngle are read
        /// without any flag.
        /// </summary>
        internal static bool IsDefinitionPointDistanceSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanAreaScanDefPoints)instance).horizDistanceSpecified;
        }

        internal static double GetDefinitionPointDistance(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanAreaScanDefPoints)instance).horizDistance;
        }

        /// <summary>
        /// The lowercase horizDistance read above is stored in the general Distance property of the
        /// Dom ScanDefinitionPoint.
        /// </summary>
        internal static void SetDefinitionPointDistance(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanDefinitionPoint)instance).Distance = value;
        }

        internal static double GetDefinitionPointHorizontalAngle(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanAreaScanDefPoints)instance).horizAngle;
        }

        /// <summary>
        /// The value from the lowercase horizAngle field is stored unchanged in HorizontalAngle.
        /// </summary>
        internal static void SetDefinitionPointHorizontalAngle(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanDefinitionPoint)instance).HorizontalAngle = value;
        }

        /// <summary>
        /// Reads the zenith angle. SetDefinitionPointVerticalAngle stores the value it receives
        /// unchanged, so any conversion between zenith and elevation conventions happens in the
        /// caller.
        /// </summary>
        internal static double GetDefinitionPointZenithAngle(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.ScanAreaScanDefPoints)instance).zenithAngle;
        }

        internal static void SetDefinitionPointVerticalAngle(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Scanning.ScanDefinitionPoint)instance).VerticalAngle = value;
        }

        /// <summary>
        /// Returns the staked point ID as object. A matching object-typed setter casts it back, and
        /// throws InvalidCastException if the value is not a string.
        /// </summary>
        internal static object GetStakeoutStakedPointId(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakedPointID;
        }

        /// <summary>
        /// With SetPointFlags, this allows a read-modify-write that changes one flag without losing
        /// the others: read flags = GetPointFlags(p), then call SetPointFlags(p, flags | bit).
        /// </summary>
        internal static Alrinor.Sprout.Dom.TechnicalPointFlags GetPointFlags(object instance)
        {
            return ((Alrinor.Sprout.Dom.TechnicalPoint)instance).PointFlags;
        }

        internal static void SetPointFlags(object instance, Alrinor.Sprout.Dom.TechnicalPointFlags value)
        {
            ((Alrinor.Sprout.Dom.TechnicalPoint)instance).PointFlags = value;
        }

        internal static object GetStakeoutDesignPointId(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).DesignPointID;
        }

        /// <summary>
        /// Casts the value to the ITechnicalPoint interface, so any implementation can be attached
        /// to the survey result.
        /// </summary>
        internal static void SetSurveyResultTechnicalPoint(object instance, object value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointSurveyResult)instance).TechnicalPoint = (Alrinor.Sprout.Dom.ITechnicalPoint)value;
        }

        /// <summary>
        /// Calls the PointId extension as a static method on the ITechnicalPoint interface. An
        /// object that does not implement the interface throws InvalidCastException before PointId
        /// runs.
        /// </summary>
        internal static object GetTechnicalPointId(object point)
        {
            return Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId((Alrinor.Sprout.Dom.ITechnicalPoint)point);
        }

        /// <summary>
        /// Writes the design point ID into the Dom result. A value returned by
        /// GetStakeoutDesignPointId fits here, because both are object-typed on the way in.
        /// </summary>
        internal static void SetStakeoutResultDesignPointId(object instance, object value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).DesignPointId = (string)value;
        }

        /// <summary>
        /// Returns the file's coordinate-kind enum. Together with the datum kind, the height kind
        /// and their flags, it supplies the six arguments of
        /// CreateStakeoutCoordinateReferenceSystem.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.CoordinateKindType GetStakeoutCoordinateSystemKind(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakeoutCoordinateSystemKind;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType GetStakeoutDatumKind(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakeoutDatumKind;
        }

        /// <summary>
        /// Only the datum kind has a Specified getter among the stakeout CRS inputs here, so
        /// GetStakeoutDatumKind returns a meaningful value only when this flag is true.
        /// </summary>
        internal static bool IsStakeoutDatumKindSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakeoutDatumKindSpecified;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.HeightKindType GetStakeoutHeightKind(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakeoutHeightKind;
        }

        /// <summary>
        /// Passes its six arguments on in the same order, each kind followed by its Specified flag.
        /// How a false flag is handled is up to CreateCoordinateReferenceSystem. The result is
        /// returned as object.
        /// </summary>
        internal static object CreateStakeoutCoordinateReferenceSystem(Alrinor.Sprout.Data.LandXml.HeXml.V17.CoordinateKindType coordinateKindType, bool isCoordinateKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V17.HeightKindType heightKindType, bool isHeightKindTypeSpecified)
        {
            return CreateCoordinateReferenceSystem(coordinateKindType, isCoordinateKindTypeSpecified, geodeticDatumKindType, isGeodeticDatumKindTypeSpecified, heightKindType, isHeightKindTypeSpecified);
        }

        /// <summary>
        /// The design point's easting, northing and OrthoHeight are read as three separate doubles.
        /// The caller assembles them into the IPosition that SetStakeoutResultDesignPosition
        /// expects.
        /// </summary>
        internal static double GetStakeoutDesignPointEasting(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).DesignPointEasting;
        }

        internal static double GetStakeoutDesignPointNorthing(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).DesignPointNorthing;
        }

        internal static double GetStakeoutDesignPointOrthoHeight(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).DesignPointOrthoHeight;
        }

        /// <summary>
        /// Casts the value to the IPosition interface. A null value is stored as null.
        /// </summary>
        internal static void SetStakeoutResultDesignPosition(object instance, object value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).DesignPosition = (Alrinor.Sprout.Dom.IPosition)value;
        }

        /// <summary>
        /// Returns the azimuth as a double with no flag check, in whatever angle unit the file
        /// stores.
        /// </summary>
        internal static double GetStakeoutStakedPointAzimuth(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakedPointAzimuth;
        }

        /// <summary>
        /// Guards GetStakeoutDesignPointHeightOffset. When the flag is false, the offset field does
        /// not come from the file.
        /// </summary>
        internal static bool IsStakeoutDesignPointHeightOffsetSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).DesignPointHeightOffsetSpecified;
        }

        internal static double GetStakeoutDesignPointHeightOffset(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).DesignPointHeightOffset;
        }

        internal static void SetStakeoutResultHeightOffset(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).HeightOffset = value;
        }

        /// <summary>
        /// Reads back from the Dom result rather than the file, so it returns whatever
        /// SetStakeoutResultHeightOffset last stored on that result.
        /// </summary>
        internal static double GetStakeoutResultHeightOffset(object instance)
        {
            return ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).HeightOffset;
        }

        /// <summary>
        /// Takes the Dom CutFillKind enum directly. Choosing between cut and fill is the caller's
        /// job.
        /// </summary>
        internal static void SetStakeoutResultCutFill(object instance, Alrinor.Sprout.Dom.Stakeout.Applications.CutFillKind value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).CutFill = value;
        }

        /// <summary>
        /// A plain bool field of the stakeout element, not a Specified flag, so it is read as a
        /// value in its own right.
        /// </summary>
        internal static bool IsStakeoutDtmHeight(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakeoutDTMHeight;
        }

        /// <summary>
        /// The 1D, 2D, east and north differences each have their own flag. Each flag guards only
        /// its own value.
        /// </summary>
        internal static bool IsStakeout1DCoordDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).Stakeout1DCoordDiffSpecified;
        }

        internal static double GetStakeout1DCoordDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).Stakeout1DCoordDiff;
        }

        internal static void SetStakeoutResultVerticalDistance(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).VerticalDistance = value;
        }

        internal static bool IsStakeout2DCoordDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).Stakeout2DCoordDiffSpecified;
        }

        internal static void SetStakeoutResultHorizontalDistance(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).HorizontalDistance = value;
        }

        /// <summary>
        /// Returns the 3D difference as a double with no flag read beside it.
        /// </summary>
        internal static double GetStakeout3DCoordDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).Stakeout3DCoordDiff;
        }

        internal static void SetStakeoutResultSlopeDistance(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).SlopeDistance = value;
        }

        internal static bool IsStakeoutEastingDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakeoutEastingDiffSpecified;
        }

        /// <summary>
        /// Stores the east delta on the Dom result. The source value is guarded by
        /// IsStakeoutEastingDiffSpecified above.
        /// </summary>
        internal static void SetStakeoutResultDeltaEasting(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).DeltaEasting = value;
        }

        internal static bool IsStakeoutNorthingDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakeoutNorthingDiffSpecified;
        }

        internal static double GetStakeoutNorthingDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakeoutNorthingDiff;
        }

        internal static void SetStakeoutResultDeltaNorthing(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).DeltaNorthing = value;
        }

        /// <summary>
        /// Returns the height difference with no flag check, unlike the easting and northing
        /// differences above it.
        /// </summary>
        internal static double GetStakeoutHeightDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout)instance).StakeoutHeightDiff;
        }

        internal static void SetStakeoutResultDeltaHeight(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).DeltaHeight = value;
        }

        /// <summary>
        /// The level-stakeout element is a different class from the point-stakeout element. These
        /// getters need the level-stakeout object; passing the point-stakeout one throws
        /// InvalidCastException.
        /// </summary>
        internal static object GetLevelStakeoutStakedPointId(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationLevelStakeout)instance).StakedPointID;
        }

        internal static object GetLevelStakeoutDesignPointId(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationLevelStakeout)instance).DesignPointID;
        }

        /// <summary>
        /// Returns StakedDistDiff with no flag, while the height difference below comes with
        /// IsLevelStakeoutStakedHeightDiffSpecified.
        /// </summary>
        internal static double GetLevelStakeoutStakedDistDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationLevelStakeout)instance).StakedDistDiff;
        }

        internal static bool IsLevelStakeoutStakedHeightDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationLevelStakeout)instance).StakedHeightDiffSpecified;
        }

        internal static double GetLevelStakeoutStakedHeightDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationLevelStakeout)instance).StakedHeightDiff;
        }

        /// <summary>
        /// The reference-line stakeout uses its own ID fields, RefLineStakePointID and
        /// RefLineDesignPointID, instead of the point stakeout's StakedPointID and DesignPointID.
        /// </summary>
        internal static object GetRefLineStakePointId(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineStakePointID;
        }

        internal static object GetRefLineDesignPointId(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignPointID;
        }

        /// <summary>
        /// Casts to RefLineCommon rather than to the reference-line stakeout element, so the
        /// instance must be a RefLineCommon or a subtype of it.
        /// </summary>
        internal static bool IsRefLineCoordSysKindSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.RefLineCommon)instance).RefLineCoordSysKindSpecified;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.HeightKindType GetRefLineHeightKind(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.RefLineCommon)instance).RefLineHeightKind;
        }

        internal static bool IsRefLineHeightKindSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.RefLineCommon)instance).RefLineHeightKindSpecified;
        }

        /// <summary>
        /// Has the same six-argument shape as the stakeout variant, but takes CoordSysKind and
        /// GeodeticDatumKind instead of CoordinateKindType and GeodeticDatumKindType. The call
        /// binds to CreateCoordinateReferenceSystem by these argument types.
        /// </summary>
        internal static object CreateRefLineCoordinateReferenceSystem(Alrinor.Sprout.Data.LandXml.HeXml.V17.CoordSysKind coordinateKindType, bool isCoordinateKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKind geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V17.HeightKindType heightKindType, bool isHeightKindTypeSpecified)
        {
            return CreateCoordinateReferenceSystem(coordinateKindType, isCoordinateKindTypeSpecified, geodeticDatumKindType, isGeodeticDatumKindTypeSpecified, heightKindType, isHeightKindTypeSpecified);
        }

        /// <summary>
        /// Unlike the point stakeout, the reference-line design east and north come with Specified
        /// flags, so each is checked before it is read.
        /// </summary>
        internal static double GetRefLineDesignPointEast(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignPointEast;
        }

        internal static bool IsRefLineDesignPointEastSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignPointEastSpecified;
        }

        internal static double GetRefLineDesignPointNorth(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignPointNorth;
        }

        internal static bool IsRefLineDesignPointNorthSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignPointNorthSpecified;
        }

        /// <summary>
        /// A flag for the design OrthoHt value of the reference line.
        /// </summary>
        internal static bool IsRefLineDesignPointOrthoHtSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignPointOrthoHtSpecified;
        }

        /// <summary>
        /// The start and end design distances each have a flag. GetRefLineDesignDistEnd feeds
        /// SetRefLineResultDesignOffsetAlongEnd.
        /// </summary>
        internal static bool IsRefLineDesignDistStartSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignDistStartSpecified;
        }

        internal static double GetRefLineDesignDistStart(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignDistStart;
        }

        internal static bool IsRefLineDesignDistEndSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignDistEndSpecified;
        }

        internal static double GetRefLineDesignDistEnd(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignDistEnd;
        }

        /// <summary>
        /// This target is ReferenceLineStakeoutResult. The slope, perpendicular and offset setters
        /// below target ReferenceLinmiviLorResult, so each setter needs the matching model object.
        /// </summary>
        internal static void SetRefLineResultDesignOffsetAlongEnd(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLineStakeoutResult)instance).DesignOffsetAlongEnd = value;
        }

        /// <summary>
        /// Guards the design height offset that SetRefLineResultDesignOffsetHeight stores.
        /// </summary>
        internal static bool IsRefLineDesignHtOffsetSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDesignHtOffsetSpecified;
        }

        /// <summary>
        /// Targets ReferenceLineStakeoutResult, the same class as
        /// SetRefLineResultDesignOffsetAlongEnd.
        /// </summary>
        internal static void SetRefLineResultDesignOffsetHeight(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLineStakeoutResult)instance).DesignOffsetHeight = value;
        }

        /// <summary>
        /// The 1D, 2D, in/out, left/right and slope values each have their own flag. A value read
        /// without checking its flag may not come from the file.
        /// </summary>
        internal static bool IsRefLine1DDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLine1DDiffSpecified;
        }

        internal static double GetRefLine1DDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLine1DDiff;
        }

        internal static bool IsRefLine2DDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLine2DDiffSpecified;
        }

        /// <summary>
        /// Returns the 3D difference with no flag read beside it.
        /// </summary>
        internal static double GetRefLine3DDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLine3DDiff;
        }

        internal static bool IsRefLineEastingDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineEastingDiffSpecified;
        }

        /// <summary>
        /// Easting has a flag, while the northing and height differences below are read as plain
        /// doubles.
        /// </summary>
        internal static double GetRefLineEastingDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineEastingDiff;
        }

        internal static double GetRefLineNorthingDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineNorthingDiff;
        }

        internal static double GetRefLineHeightDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineHeightDiff;
        }

        internal static bool IsRefLineInOutDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineInOutDiffSpecified;
        }

        /// <summary>
        /// Returns the in/out difference, which is guarded by IsRefLineInOutDiffSpecified.
        /// </summary>
        internal static double GetRefLineInOutDiff(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineInOutDiff;
        }

        internal static bool IsRefLineLeftRightDiffSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineLeftRightDiffSpecified;
        }

        /// <summary>
        /// The target type is PointStakeoutResult. The instance passed must be of that type or
        /// derive from it, or the cast throws InvalidCastException.
        /// </summary>
        internal static void SetStakeoutResultDifferenceCross(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointStakeoutResult)instance).DifferenceCross = value;
        }

        internal static bool IsRefLineSlopeDeltaHtSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineSlopeDeltaHtSpecified;
        }

        /// <summary>
        /// Returns the slope height delta as a double. SetRefLineResultHeightDifferenceSlope then
        /// stores it on a ReferenceLinmiviLorResult.
        /// </summary>
        internal static double GetRefLineSlopeDeltaHt(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineSlopeDeltaHt;
        }

        internal static void SetRefLineResultHeightDifferenceSlope(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLinmiviLorResult)instance).HeightDifferenceSlope = value;
        }

        internal static bool IsRefLineDeltaPerpDistSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDeltaPerpDistSpecified;
        }

        /// <summary>
        /// The perpendicular distance delta is read here and stored through
        /// SetRefLineResultHorizontalDistancePerpendicular.
        /// </summary>
        internal static double GetRefLineDeltaPerpDist(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDeltaPerpDist;
        }

        internal static void SetRefLineResultHorizontalDistancePerpendicular(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLinmiviLorResult)instance).HorizontalDistancePerpendicular = value;
        }

        /// <summary>
        /// A flag for the start height delta of the reference line.
        /// </summary>
        internal static bool IsRefLineDeltaHtStartSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDeltaHtStartSpecified;
        }

        internal static bool IsRefLineDeltaPerpHtLineSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDeltaPerpHtLineSpecified;
        }

        /// <summary>
        /// The value is guarded by IsRefLineDeltaPerpHtLineSpecified and goes to
        /// SetRefLineResultHeightDifferencePerpendicular.
        /// </summary>
        internal static double GetRefLineDeltaPerpHtLine(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)instance).RefLineDeltaPerpHtLine;
        }

        internal static void SetRefLineResultHeightDifferencePerpendicular(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLinmiviLorResult)instance).HeightDifferencePerpendicular = value;
        }

        /// <summary>
        /// Like the coordinate-system and height-kind flags, this reads from RefLineCommon, not
        /// from the reference-line stakeout element.
        /// </summary>
        internal static bool IsRefLineMeasStkOffsetSpecified(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.RefLineCommon)instance).RefLineMeasStkOffsetSpecified;
        }

        internal static double GetRefLineMeasStkOffset(object instance)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V17.RefLineCommon)instance).RefLineMeasStkOffset;
        }

        /// <summary>
        /// Stores the offset read by GetRefLineMeasStkOffset on a ReferenceLinmiviLorResult.
        /// </summary>
        internal static void SetRefLineResultOffset(object instance, double value)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLinmiviLorResult)instance).Offset = value;
        }
    }
}
