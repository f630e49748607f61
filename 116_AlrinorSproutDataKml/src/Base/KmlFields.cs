/*
 * Exposes a fixed set of string values as read-only static properties, each backed by a private
 * static readonly field. None of the values is written in the source. The static constructor first
 * calls InitializeRuntime, which calls RuntimeSupport.Loader.Initialize, and then fills every
 * field by passing an integer index to GetString, which forwards it to
 * StringTable.Decryptor.GetString and casts the result to string. The runtime runs that
 * constructor once, before the first access to any static member, so callers just read a property
 * and get the value stored during type initialization. Within the constructor, loader
 * initialization comes before every lookup, and that is the only call order the code imposes.
 */
#pragma warning disable 1591

using System.Runtime.CompilerServices;

using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.Kml.Base
{
  /// <summary>
  /// Base class to hold define all simple tags
  /// </summary>
  abstract class KmlFields
  {
    /// <summary>
    /// Each of the 95 properties has a getter and no setter, and returns its matching private
    /// static readonly field unchanged. Every read gets the reference stored by the static
    /// constructor, and no lookup happens again. Reading any of them for the first time triggers
    /// the static constructor if it has not run yet.
    /// </summary>
    internal static string SimpleFieldAntennaHeight
    {
      get
      {
        return simpleFieldAntennaHeight;
      }
    }

    internal static string SimpleFieldArea
    {
      get
      {
        return simpleFieldArea;
      }
    }

    internal static string SimpleFieldArea2D
    {
      get
      {
        return simpleFieldArea2D;
      }
    }

    internal static string SimpleFieldAreaId
    {
      get
      {
        return simpleFieldAreaId;
      }
    }

    internal static string SimpleFieldAtmosphericPPM
    {
      get
      {
        return simpleFieldAtmosphericPPM;
      }
    }

    internal static string SimpleFieldAzimuth
    {
      get
      {
        return simpleFieldAzimuth;
      }
    }

    internal static string SimpleFieldBoundaries
    {
      get
      {
        return simpleFieldBoundaries;
      }
    }

    internal static string SimpleFieldBreaklines
    {
      get
      {
        return simpleFieldBreaklines;
      }
    }

    internal static string SimpleFieldCode
    {
      get
      {
        return simpleFieldCode;
      }
    }

    internal static string SimpleFieldCodeAttribute
    {
      get
      {
        return simpleFieldCodeAttribute;
      }
    }

    internal static string SimpleFieldCodeDescription
    {
      get
      {
        return simpleFieldCodeDescription;
      }
    }

    internal static string SimpleFieldCodeGroup
    {
      get
      {
        return simpleFieldCodeGroup;
      }
    }

    internal static string SimpleFieldColor
    {
      get
      {
        return simpleFieldColor;
      }
    }

    internal static string SimpleFieldColorLabel
    {
      get
      {
        return simpleFieldColorLabel;
      }
    }

    internal static string SimpleFieldCoordinateSystemName
    {
      get
      {
        return simpleFieldCoordinateSystemName;
      }
    }

    internal static string SimpleFieldCreator
    {
      get
      {
        return simpleFieldCreator;
      }
    }

    internal static string SimpleFieldCscsModel
    {
      get
      {
        return simpleFieldCscsModel;
      }
    }

    internal static string SimpleFieldDataSourceName
    {
      get
      {
        return simpleFieldDataSourceName;
      }
    }

    /// <summary>
    /// If the static constructor threw during an earlier attempt, reading this or any other
    /// property throws TypeInitializationException instead of returning a value. The runtime does
    /// not retry type initialization, so the class stays unusable for the rest of the application
    /// domain or process.
    /// </summary>
    internal static string SimpleFieldDateTime
    {
      get
      {
        return simpleFieldDateTime;
      }
    }

    internal static string SimpleFieldDeltaX
    {
      get
      {
        return simpleFieldDeltaX;
      }
    }

    internal static string SimpleFieldDeltaY
    {
      get
      {
        return simpleFieldDeltaY;
      }
    }

    internal static string SimpleFieldDeltaZ
    {
      get
      {
        return simpleFieldDeltaZ;
      }
    }

    internal static string SimpleFieldDescription
    {
      get
      {
        return simpleFieldDescription;
      }
    }

    internal static string SimpleFieldEasting
    {
      get
      {
        return simpleFieldEasting;
      }
    }

    internal static string SimpleFieldEllipsoid
    {
      get
      {
        return simpleFieldEllipsoid;
      }
    }

    internal static string SimpleFieldEllipsoidalHeight
    {
      get
      {
        return simpleFieldEllipsoidalHeight;
      }
    }

    internal static string SimpleFieldExclusionAreas
    {
      get
      {
        return simpleFieldExclusionAreas;
      }
    }

    internal static string SimpleFieldFormat
    {
      get
      {
        return simpleFieldFormat;
      }
    }

    internal static string SimpleFieldFromStationId
    {
      get
      {
        return simpleFieldFromStationId;
      }
    }

    internal static string SimpleFieldGeoidModel
    {
      get
      {
        return simpleFieldGeoidModel;
      }
    }

    internal static string SimpleFieldGeoidSeparation
    {
      get
      {
        return simpleFieldGeoidSeparation;
      }
    }

    internal static string SimpleFieldGeometricPPM
    {
      get
      {
        return simpleFieldGeometricPPM;
      }
    }

    internal static string SimpleFieldGnssType
    {
      get
      {
        return simpleFieldGnssType;
      }
    }

    internal static string SimpleFieldHeightDifference
    {
      get
      {
        return simpleFieldHeightDifference;
      }
    }

    internal static string SimpleFieldHorizontalDistance
    {
      get
      {
        return simpleFieldHorizontalDistance;
      }
    }

    internal static string SimpleFieldHzRaw
    {
      get
      {
        return simpleFieldHzRaw;
      }
    }

    internal static string SimpleFieldImage
    {
      get
      {
        return simpleFieldImage;
      }
    }

    internal static string SimpleFieldImageData
    {
      get
      {
        return simpleFieldImageData;
      }
    }

    internal static string SimpleFieldImageKey
    {
      get
      {
        return simpleFieldImageKey;
      }
    }

    internal static string SimpleFieldImported
    {
      get
      {
        return simpleFieldImported;
      }
    }

    internal static string SimpleFieldInstrumentHeight
    {
      get
      {
        return simpleFieldInstrumentHeight;
      }
    }

    internal static string SimpleFieldInstrumentType
    {
      get
      {
        return simpleFieldInstrumentType;
      }
    }

    internal static string SimpleFieldLabel
    {
      get
      {
        return simpleFieldLabel;
      }
    }

    internal static string SimpleFieldLayer
    {
      get
      {
        return simpleFieldLayer;
      }
    }

    internal static string SimpleFieldLength
    {
      get
      {
        return simpleFieldLength;
      }
    }

    internal static string SimpleFieldLength2D
    {
      get
      {
        return simpleFieldLength2D;
      }
    }

    internal static string SimpleFieldLineId
    {
      get
      {
        return simpleFieldLineId;
      }
    }

    internal static string SimpleFieldLocation
    {
      get
      {
        return simpleFieldLocation;
      }
    }

    /// <summary>
    /// MaxHeigth and MinHeigth are spelled this way in both the property and the field names, and
    /// the constructor assigns them under the same spelling. Renaming one side means renaming the
    /// backing field, the property and the assignment together.
    /// </summary>
    internal static string SimpleFieldMaxHeigth
    {
      get
      {
        return simpleFieldMaxHeigth;
      }
    }

    internal static string SimpleFieldMethod
    {
      get
      {
        return simpleFieldMethod;
      }
    }

    internal static string SimpleFieldMinHeigth
    {
      get
      {
        return simpleFieldMinHeigth;
      }
    }

    internal static string SimpleFieldNoOfTriangles
    {
      get
      {
        return simpleFieldNoOfTriangles;
      }
    }

    internal static string SimpleFieldNodes
    {
      get
      {
        return simpleFieldNodes;
      }
    }

    internal static string SimpleFieldNorthing
    {
      get
      {
        return simpleFieldNorthing;
      }
    }

    internal static string SimpleFieldOffsetCross
    {
      get
      {
        return simpleFieldOffsetCross;
      }
    }

    internal static string SimpleFieldOffsetHeight
    {
      get
      {
        return simpleFieldOffsetHeight;
      }
    }

    internal static string SimpleFieldOffsetLength
    {
      get
      {
        return simpleFieldOffsetLength;
      }
    }

    internal static string SimpleFieldOrientationCorrection
    {
      get
      {
        return simpleFieldOrientationCorrection;
      }
    }

    internal static string SimpleFieldOrthometricHeight
    {
      get
      {
        return simpleFieldOrthometricHeight;
      }
    }

    internal static string SimpleFieldPerimeter
    {
      get
      {
        return simpleFieldPerimeter;
      }
    }

    internal static string SimpleFieldPerimeter2D
    {
      get
      {
        return simpleFieldPerimeter2D;
      }
    }

    internal static string SimpleFieldPointId
    {
      get
      {
        return simpleFieldPointId;
      }
    }

    internal static string SimpleFieldPointRole
    {
      get
      {
        return simpleFieldPointRole;
      }
    }

    internal static string SimpleFieldPoints
    {
      get
      {
        return simpleFieldPoints;
      }
    }

    internal static string SimpleFieldPositionSource
    {
      get
      {
        return simpleFieldPositionSource;
      }
    }

    internal static string SimpleFieldProjection
    {
      get
      {
        return simpleFieldProjection;
      }
    }

    internal static string SimpleFieldProjectionType
    {
      get
      {
        return simpleFieldProjectionType;
      }
    }

    internal static string SimpleFieldResidualDistribution
    {
      get
      {
        return simpleFieldResidualDistribution;
      }
    }

    internal static string SimpleFieldScanPoints
    {
      get
      {
        return simpleFieldScanPoints;
      }
    }

    /// <summary>
    /// The six Sd properties from here to SdZ follow the same getter-only pattern as the rest.
    /// Their grouping is only alphabetical, because the declaration order of properties has no
    /// effect on what each one returns.
    /// </summary>
    internal static string SimpleFieldSdEasting
    {
      get
      {
        return simpleFieldSdEasting;
      }
    }

    internal static string SimpleFieldSdHeight
    {
      get
      {
        return simpleFieldSdHeight;
      }
    }

    internal static string SimpleFieldSdNorthing
    {
      get
      {
        return simpleFieldSdNorthing;
      }
    }

    internal static string SimpleFieldSdX
    {
      get
      {
        return simpleFieldSdX;
      }
    }

    internal static string SimpleFieldSdY
    {
      get
      {
        return simpleFieldSdY;
      }
    }

    internal static string SimpleFieldSdZ
    {
      get
      {
        return simpleFieldSdZ;
      }
    }

    internal static string SimpleFieldShadingColor
    {
      get
      {
        return simpleFieldShadingColor;
      }
    }

    internal static string SimpleFieldShadingColorLabel
    {
      get
      {
        return simpleFieldShadingColorLabel;
      }
    }

    internal static string SimpleFieldShapeType
    {
      get
      {
        return simpleFieldShapeType;
      }
    }

    internal static string SimpleFieldSlopeDistance
    {
      get
      {
        return simpleFieldSlopeDistance;
      }
    }

    internal static string SimpleFieldStrokeColor
    {
      get
      {
        return simpleFieldStrokeColor;
      }
    }

    internal static string SimpleFieldStrokeColorLabel
    {
      get
      {
        return simpleFieldStrokeColorLabel;
      }
    }

    internal static string SimpleFieldSurfaceId
    {
      get
      {
        return simpleFieldSurfaceId;
      }
    }

    internal static string SimpleFieldTargetConstant
    {
      get
      {
        return simpleFieldTargetConstant;
      }
    }

    internal static string SimpleFieldTargetHeight
    {
      get
      {
        return simpleFieldTargetHeight;
      }
    }

    internal static string SimpleFieldTargetType
    {
      get
      {
        return simpleFieldTargetType;
      }
    }

    internal static string SimpleFieldThickness
    {
      get
      {
        return simpleFieldThickness;
      }
    }

    internal static string SimpleFieldThicknessLabel
    {
      get
      {
        return simpleFieldThicknessLabel;
      }
    }

    internal static string SimpleFieldTransformation
    {
      get
      {
        return simpleFieldTransformation;
      }
    }

    internal static string SimpleFieldTransformationType
    {
      get
      {
        return simpleFieldTransformationType;
      }
    }

    internal static string SimpleFieldTriangleEdges
    {
      get
      {
        return simpleFieldTriangleEdges;
      }
    }

    internal static string SimpleFieldVersion
    {
      get
      {
        return simpleFieldVersion;
      }
    }

    internal static string SimpleFieldVerticalAngle
    {
      get
      {
        return simpleFieldVerticalAngle;
      }
    }

    internal static string SimpleFieldWGS84Height
    {
      get
      {
        return simpleFieldWGS84Height;
      }
    }

    internal static string SimpleFieldWGS84Latitude
    {
      get
      {
        return simpleFieldWGS84Latitude;
      }
    }

    /// <summary>
    /// The property list, the field list and the constructor's assignments all follow the same
    /// alphabetical order. Keeping the three aligned makes a gap easy to spot. A static readonly
    /// string field that the constructor never assigns stays null, and its property would then
    /// silently return null.
    /// </summary>
    internal static string SimpleFieldWGS84Longitude
    {
      get
      {
        return simpleFieldWGS84Longitude;
      }
    }

    /// <summary>
    /// Because the field is static readonly, C# allows it to be assigned only in a static field
    /// initializer or in the static constructor. After type initialization finishes, the value
    /// cannot change for the life of the process, and every property read returns the same string
    /// reference. The 95 fields below all follow this rule.
    /// </summary>
    private static readonly string simpleFieldAntennaHeight;

    private static readonly string simpleFieldArea;

    private static readonly string simpleFieldArea2D;

    private static readonly string simpleFieldAreaId;

    private static readonly string simpleFieldAtmosphericPPM;

    private static readonly string simpleFieldAzimuth;

    private static readonly string simpleFieldBoundaries;

    private static readonly string simpleFieldBreaklines;

    private static readonly string simpleFieldCode;

    private static readonly string simpleFieldCodeAttribute;

    private static readonly string simpleFieldCodeDescription;

    private static readonly string simpleFieldCodeGroup;

    private static readonly string simpleFieldColor;

    private static readonly string simpleFieldColorLabel;

    private static readonly string simpleFieldCoordinateSystemName;

    private static readonly string simpleFieldCreator;

    private static readonly string simpleFieldCscsModel;

    private static readonly string simpleFieldDataSourceName;

    private static readonly string simpleFieldDateTime;

    private static readonly string simpleFieldDeltaX;

    private static readonly string simpleFieldDeltaY;

    private static readonly string simpleFieldDeltaZ;

    private static readonly string simpleFieldDescription;

    private static readonly string simpleFieldEasting;

    private static readonly string simpleFieldEllipsoid;

    private static readonly string simpleFieldEllipsoidalHeight;

    private static readonly string simpleFieldExclusionAreas;

    private static readonly string simpleFieldFormat;

    private static readonly string simpleFieldFromStationId;

    private static readonly string simpleFieldGeoidModel;

    private static readonly string simpleFieldGeoidSeparation;

    private static readonly string simpleFieldGeometricPPM;

    private static readonly string simpleFieldGnssType;

    private static readonly string simpleFieldHeightDifference;

    private static readonly string simpleFieldHorizontalDistance;

    private static readonly string simpleFieldHzRaw;

    private static readonly string simpleFieldImage;

    private static readonly string simpleFieldImageData;

    private static readonly string simpleFieldImageKey;

    private static readonly string simpleFieldImported;

    private static readonly string simpleFieldInstrumentHeight;

    private static readonly string simpleFieldInstrumentType;

    private static readonly string simpleFieldLabel;

    private static readonly string simpleFieldLayer;

    private static readonly string simpleFieldLength;

    private static readonly string simpleFieldLength2D;

    private static readonly string simpleFieldLineId;

    private static readonly string simpleFieldLocation;

    /// <summary>
    /// Like each field here, this one gets its value only from the static constructor's GetString
    /// call, so its content depends entirely on the index used there.
    /// </summary>
    private static readonly string simpleFieldMaxHeigth;

    private static readonly string simpleFieldMethod;

    private static readonly string simpleFieldMinHeigth;

    private static readonly string simpleFieldNoOfTriangles;

    private static readonly string simpleFieldNodes;

    private static readonly string simpleFieldNorthing;

    private static readonly string simpleFieldOffsetCross;

    private static readonly string simpleFieldOffsetHeight;

    private static readonly string simpleFieldOffsetLength;

    private static readonly string simpleFieldOrientationCorrection;

    private static readonly string simpleFieldOrthometricHeight;

    private static readonly string simpleFieldPerimeter;

    private static readonly string simpleFieldPerimeter2D;

    private static readonly string simpleFieldPointId;

    private static readonly string simpleFieldPointRole;

    private static readonly string simpleFieldPoints;

    private static readonly string simpleFieldPositionSource;

    private static readonly string simpleFieldProjection;

    private static readonly string simpleFieldProjectionType;

    private static readonly string simpleFieldResidualDistribution;

    private static readonly string simpleFieldScanPoints;

    private static readonly string simpleFieldSdEasting;

    private static readonly string simpleFieldSdHeight;

    private static readonly string simpleFieldSdNorthing;

    private static readonly string simpleFieldSdX;

    private static readonly string simpleFieldSdY;

    private static readonly string simpleFieldSdZ;

    private static readonly string simpleFieldShadingColor;

    private static readonly string simpleFieldShadingColorLabel;

    private static readonly string simpleFieldShapeType;

    private static readonly string simpleFieldSlopeDistance;

    private static readonly string simpleFieldStrokeColor;

    private static readonly string simpleFieldStrokeColorLabel;

    private static readonly string simpleFieldSurfaceId;

    private static readonly string simpleFieldTargetConstant;

    private static readonly string simpleFieldTargetHeight;

    private static readonly string simpleFieldTargetType;

    private static readonly string simpleFieldThickness;

    private static readonly string simpleFieldThicknessLabel;

    private static readonly string simpleFieldTransformation;

    private static readonly string simpleFieldTransformationType;

    private static readonly string simpleFieldTriangleEdges;

    private static readonly string simpleFieldVersion;

    private static readonly string simpleFieldVerticalAngle;

    private static readonly string simpleFieldWGS84Height;

    private static readonly string simpleFieldWGS84Latitude;

    /// <summary>
    /// This is the last of the 95 backing fields. Each one is assigned exactly once, in the static
    /// constructor, in the same order in which the fields are declared.
    /// </summary>
    private static readonly string simpleFieldWGS84Longitude;

    /// <summary>
    /// The runtime runs this static constructor at most once per type, and other threads that touch
    /// the class at the same time wait until it finishes. Nothing here catches exceptions. If
    /// InitializeRuntime or any GetString call throws, initialization stops partway, the exception
    /// reaches the first caller wrapped in TypeInitializationException, and every later access
    /// fails the same way.
    /// </summary>
    static KmlFields()
    {
      // Loader initialization is placed before all 95 lookups, so whatever
      // RuntimeSupport.Loader.Initialize sets up has already run by the time
      // StringTable.Decryptor.GetString is first called from this constructor. New assignments
      // must stay below this call to keep that order.
      InitializeRuntime();
      // Each field gets the result of GetString for one fixed integer index. The index is a key
      // passed straight to StringTable.Decryptor.GetString and is not a position within this
      // class. Changing a number changes which entry the field receives.
      simpleFieldAntennaHeight                   = GetString(3908);
      // The indices do not rise evenly through the list. This one, 3286, is lower than both of its
      // neighbours, 3908 and 3938. Never derive an index from its place in the sequence, and copy
      // each number exactly when lines are moved or reordered.
      simpleFieldArea                            = GetString(3286);
      simpleFieldArea2D                          = GetString(3938);
      simpleFieldAreaId                          = GetString(3954);
      simpleFieldAtmosphericPPM                  = GetString(3970);
      simpleFieldAzimuth                         = GetString(4002);
      simpleFieldBoundaries                      = GetString(4020);
      simpleFieldBreaklines                      = GetString(4044);
      simpleFieldCode                            = GetString(4068);
      simpleFieldCodeAttribute                   = GetString(4080);
      simpleFieldCodeDescription                 = GetString(4112);
      simpleFieldCodeGroup                       = GetString(4146);
      simpleFieldColor                           = GetString(4168);
      simpleFieldColorLabel                      = GetString(4182);
      simpleFieldCoordinateSystemName            = GetString(4206);
      simpleFieldCreator                         = GetString(4250);
      simpleFieldCscsModel                       = GetString(4268);
      simpleFieldDataSourceName                  = GetString(4290);
      simpleFieldDateTime                        = GetString(4302);
      simpleFieldDeltaX                          = GetString(4322);
      simpleFieldDeltaY                          = GetString(4338);
      simpleFieldDeltaZ                          = GetString(4354);
      simpleFieldDescription                     = GetString(4370);
      simpleFieldEasting                         = GetString(4396);
      simpleFieldEllipsoid                       = GetString(4414);
      simpleFieldEllipsoidalHeight               = GetString(4436);
      simpleFieldExclusionAreas                  = GetString(4474);
      simpleFieldFormat                          = GetString(4506);
      simpleFieldFromStationId                   = GetString(4522);
      simpleFieldGeoidModel                      = GetString(4552);
      simpleFieldGeoidSeparation                 = GetString(4576);
      simpleFieldGeometricPPM                    = GetString(4610);
      simpleFieldGnssType                        = GetString(4638);
      simpleFieldHeightDifference                = GetString(4658);
      simpleFieldHorizontalDistance              = GetString(4694);
      simpleFieldHzRaw                           = GetString(4734);
      simpleFieldImage                           = GetString(4750);
      simpleFieldImageData                       = GetString(4766);
      simpleFieldImageKey                        = GetString(4790);
      simpleFieldImported                        = GetString(4810);
      simpleFieldInstrumentHeight                = GetString(4830);
      simpleFieldInstrumentType                  = GetString(4866);
      simpleFieldLabel                           = GetString(4898);
      simpleFieldLayer                           = GetString(4912);
      simpleFieldLength                          = GetString(4926);
      simpleFieldLength2D                        = GetString(4942);
      simpleFieldLineId                          = GetString(4962);
      // Assignments run strictly top to bottom. A failure at any line leaves every field below it
      // unassigned, and the type is already marked failed, so none of those fields can be read
      // afterwards.
      simpleFieldLocation                        = GetString(4978);
      simpleFieldMaxHeigth                       = GetString(4998);
      simpleFieldMethod                          = GetString(5020);
      simpleFieldMinHeigth                       = GetString(5036);
      simpleFieldNoOfTriangles                   = GetString(5058);
      simpleFieldNodes                           = GetString(5088);
      simpleFieldNorthing                        = GetString(5102);
      simpleFieldOffsetCross                     = GetString(5122);
      simpleFieldOffsetHeight                    = GetString(5148);
      simpleFieldOffsetLength                    = GetString(5176);
      simpleFieldOrientationCorrection           = GetString(5204);
      simpleFieldOrthometricHeight               = GetString(5250);
      simpleFieldPerimeter                       = GetString(5288);
      simpleFieldPerimeter2D                     = GetString(5310);
      simpleFieldPointId                         = GetString(5336);
      simpleFieldPointRole                       = GetString(5354);
      simpleFieldPoints                          = GetString(5376);
      simpleFieldPositionSource                  = GetString(5392);
      simpleFieldProjection                      = GetString(5424);
      simpleFieldProjectionType                  = GetString(5448);
      simpleFieldResidualDistribution            = GetString(5480);
      simpleFieldScanPoints                      = GetString(5524);
      simpleFieldSdEasting                       = GetString(5548);
      simpleFieldSdHeight                        = GetString(5570);
      simpleFieldSdNorthing                      = GetString(5590);
      // SdX, SdY and SdZ use the indices 5614, 5624 and 5634. They are fetched independently, like
      // every other field, and nothing ties one of them to another.
      simpleFieldSdX                             = GetString(5614);
      simpleFieldSdY                             = GetString(5624);
      simpleFieldSdZ                             = GetString(5634);
      simpleFieldShadingColor                    = GetString(5644);
      simpleFieldShadingColorLabel               = GetString(5672);
      simpleFieldShapeType                       = GetString(5710);
      simpleFieldSlopeDistance                   = GetString(5732);
      simpleFieldStrokeColor                     = GetString(5762);
      simpleFieldStrokeColorLabel                = GetString(5788);
      simpleFieldSurfaceId                       = GetString(5824);
      simpleFieldTargetConstant                  = GetString(5846);
      simpleFieldTargetHeight                    = GetString(5878);
      simpleFieldTargetType                      = GetString(5906);
      simpleFieldThickness                       = GetString(5930);
      simpleFieldThicknessLabel                  = GetString(5952);
      simpleFieldTransformation                  = GetString(5984);
      simpleFieldTransformationType              = GetString(6016);
      simpleFieldTriangleEdges                   = GetString(6056);
      simpleFieldVersion                         = GetString(6086);
      simpleFieldVerticalAngle                   = GetString(6104);
      simpleFieldWGS84Height                     = GetString(6134);
      simpleFieldWGS84Latitude                   = GetString(6160);
      // When this final assignment completes, the constructor returns, and every backing field
      // holds its lookup result. No other code in the class writes to them.
      simpleFieldWGS84Longitude                  = GetString(6190);
    }

    /// <summary>
    /// InitializeRuntime only delegates to RuntimeSupport.Loader.Initialize. Being internal, it can
    /// also be called from elsewhere in the assembly, but within this class it runs once, as the
    /// first step of the static constructor. What the loader does when called a second time is
    /// decided inside Loader.Initialize, not here.
    /// </summary>
    internal static void InitializeRuntime()
    {
      // No return value is checked and no exception is handled. Any failure propagates into the
      // static constructor and makes type initialization fail.
      RuntimeSupport.Loader.Initialize();
    }

    /// <summary>
    /// GetString maps an integer index to a string by forwarding the index unchanged to
    /// StringTable.Decryptor.GetString. It does no range check and no caching of its own, so
    /// repeated calls with the same index repeat the lookup. The static constructor calls it once
    /// per field, which means the class does each lookup exactly once.
    /// </summary>
    internal static string GetString(int index)
    {
      // The explicit cast to string makes a null result pass through as null. If the lookup yields
      // an object that is not a string, the cast throws InvalidCastException, and that exception
      // then aborts the static constructor.
      return (string)StringTable.Decryptor.GetString(index);
    }
  }
}
