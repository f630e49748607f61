/*
 * Adapts the loosely typed values the shape file export passes around into calls on concrete
 * point, position, feature, options, unit, record and stream types. Each helper casts its object
 * arguments to one fixed type and returns a single property or the result of one library or
 * extension call. The helpers keep no state, so call order matters only through the objects a
 * caller threads from one helper into the next, such as a point's position fed to the coordinate
 * getters. An argument of the wrong runtime type fails with InvalidCastException at the cast.
 */
namespace Alrinor.Sprout.Data.ShapeFile.Export
{
  /// <summary>
  /// Export to ESRI Shape Files (=Shx,Shp,Dbf)
  /// </summary>
  internal partial class ShapeFileExport
  {
    internal static object GetPointId(object point)
    {
      // PointId is an extension method invoked in static form, so the cast result is its receiver.
      return Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId((Alrinor.Sprout.Dom.ITechnicalPoint)point);
    }

    /// <summary>
    /// A null argument casts to a null string without error and yields true, while a non-string
    /// argument throws at the cast instead of returning false.
    /// </summary>
    internal static bool IsNullOrEmpty(object text)
    {
      return string.IsNullOrEmpty((string)text);
    }

    /// <summary>
    /// Directory.CreateDirectory also succeeds when the folder already exists and creates missing
    /// parent folders; the resulting DirectoryInfo is returned as object.
    /// </summary>
    internal static object CreateDirectory(object path)
    {
      return System.IO.Directory.CreateDirectory((string)path);
    }

    internal static object GetImageName(object image)
    {
      return ((Alrinor.Sprout.Dom.Imaging.Image)image).Name;
    }

    /// <summary>
    /// Unlike most getters here, the role comes back typed, so callers can compare or switch on it
    /// without a cast.
    /// </summary>
    internal static Alrinor.Sprout.Dom.PointRole GetPointRole(object point)
    {
      return ((Alrinor.Sprout.Dom.ITechnicalPoint)point).PointRole;
    }

    internal static bool GetIncludePointsDateTime(object options)
    {
      return ((Alrinor.Sprout.Dom.Data.IShapeFileExportOptions)options).IncludePointsDateTime;
    }

    internal static object GetDefaultDateTimeFormatter()
    {
      return Alrinor.Sprout.Math.Units.DateTimeFormatter.Default;
    }

    internal static System.DateTime GetPointDateTime(object point)
    {
      return ((Alrinor.Sprout.Dom.ITechnicalPoint)point).DateTime;
    }

    internal static object FormatDateTime(object formatter, System.DateTime dateTime)
    {
      // The formatter must be a DateTimeFormatter, such as the one GetDefaultDateTimeFormatter
      // returns.
      return ((Alrinor.Sprout.Math.Units.DateTimeFormatter)formatter).ToString(dateTime);
    }

    internal static bool GetIncludePointsCodeInformation(object options)
    {
      return ((Alrinor.Sprout.Dom.Data.IShapeFileExportOptions)options).IncludePointsCodeInformation;
    }

    internal static object GetNote(object info)
    {
      return ((Alrinor.Sprout.Dom.IPointInfo)info).Note;
    }

    internal static object GetPointInfo(object point)
    {
      // The result is handed on as object; it must be an IPointInfo to be used with GetNote or the
      // annotation getters.
      return ((Alrinor.Sprout.Dom.ITechnicalPoint)point).Info;
    }

    internal static bool GetIncludePointsAnnotations(object options)
    {
      return ((Alrinor.Sprout.Dom.Data.IShapeFileExportOptions)options).IncludePointsAnnotations;
    }

    internal static object GetAnnotation1(object info)
    {
      return ((Alrinor.Sprout.Dom.IPointInfo)info).Annotation1;
    }

    internal static object GetAnnotation2(object info)
    {
      return ((Alrinor.Sprout.Dom.IPointInfo)info).Annotation2;
    }

    internal static object GetAnnotation3(object info)
    {
      return ((Alrinor.Sprout.Dom.IPointInfo)info).Annotation3;
    }

    internal static object GetAnnotation4(object info)
    {
      return ((Alrinor.Sprout.Dom.IPointInfo)info).Annotation4;
    }

    internal static double GetX(object position)
    {
      return ((Alrinor.Sprout.Dom.IPosition)position).X;
    }

    internal static double GetY(object position)
    {
      return ((Alrinor.Sprout.Dom.IPosition)position).Y;
    }

    internal static double ToDistanceInUnit(double value, Alrinor.Sprout.Math.Units.LinearUnit unit)
    {
      return Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(value, unit);
    }

    internal static bool IsNaN(double value)
    {
      // NaN compares unequal to every value, itself included, so an equality test could never find
      // it and IsNaN is needed.
      return double.IsNaN(value);
    }

    internal static bool IsHeightOrthometric(object position)
    {
      return Alrinor.Sprout.Dom.PositionExtensions.IsHeightOrthometric((Alrinor.Sprout.Dom.IPosition)position);
    }

    internal static bool GetIncludePointsStandardDeviation(object options)
    {
      return ((Alrinor.Sprout.Dom.Data.IShapeFileExportOptions)options).IncludePointsStandardDeviation;
    }

    internal static object GetQuality(object position)
    {
      return ((Alrinor.Sprout.Dom.IPosition)position).Quality;
    }

    internal static bool GetIncludePointsCoordinateQuality(object options)
    {
      return ((Alrinor.Sprout.Dom.Data.IShapeFileExportOptions)options).IncludePointsCoordinateQuality;
    }

    internal static System.DateTime GetFeatureDateTime(object feature)
    {
      return ((Alrinor.Sprout.Dom.Features.IFeature)feature).DateTime;
    }

    internal static bool GetIncludeLinesAreasPointCount(object options)
    {
      return ((Alrinor.Sprout.Dom.Data.IShapeFileExportOptions)options).IncludeLinesAreasPointCount;
    }

    internal static int GetPointCount(object points)
    {
      // The cast needs a List of IPoint3 or a subclass of it; a list of another element type or an
      // array throws even when its items are points.
      return ((System.Collections.Generic.List<Alrinor.Sprout.Geometry.Contracts.IPoint3>)points).Count;
    }

    internal static bool GetIncludeLinesAreasLength(object options)
    {
      return ((Alrinor.Sprout.Dom.Data.IShapeFileExportOptions)options).IncludeLinesAreasLength;
    }

    internal static double GetArea(object area)
    {
      return ((Alrinor.Sprout.Dom.Extended.Features.ExtendedArea)area).Area;
    }

    internal static double ToAreaInUnit(double value, Alrinor.Sprout.Math.Units.AreaUnit unit)
    {
      return Alrinor.Sprout.Math.Units.UnitExtensions.ToAreaInUnit(value, unit);
    }

    internal static double GetArea2D(object area)
    {
      return ((Alrinor.Sprout.Dom.Extended.Features.ExtendedArea)area).Area2D;
    }

    internal static double GetPerimeter(object area)
    {
      return ((Alrinor.Sprout.Dom.Extended.Features.ExtendedArea)area).Perimeter;
    }

    internal static double GetPerimeter2D(object area)
    {
      return ((Alrinor.Sprout.Dom.Extended.Features.ExtendedArea)area).Perimeter2D;
    }

    internal static object ToObjectArray(object values)
    {
      // ToArray copies the list's current items into a new array, so later changes to the list do
      // not show in the result; an empty list gives an empty array.
      return ((System.Collections.Generic.List<object>)values).ToArray();
    }

    internal static object GetFeatureId(object feature)
    {
      return ((Alrinor.Sprout.Dom.Features.IFeature)feature).FeatureId;
    }

    internal static double GetLineLength(object line)
    {
      return ((Alrinor.Sprout.Dom.Extended.Features.ExtendedLine)line).Length;
    }

    internal static double GetLineLength2D(object line)
    {
      return ((Alrinor.Sprout.Dom.Extended.Features.ExtendedLine)line).Length2D;
    }

    internal static bool GetIncludeLinesAreasDateTime(object options)
    {
      return ((Alrinor.Sprout.Dom.Data.IShapeFileExportOptions)options).IncludeLinesAreasDateTime;
    }

    internal static double GetAlignmentLength(object alignment)
    {
      return ((Alrinor.Sprout.Dom.Extended.Features.ExtendedAlignment)alignment).Length;
    }

    internal static double GetAlignmentLength2D(object alignment)
    {
      return ((Alrinor.Sprout.Dom.Extended.Features.ExtendedAlignment)alignment).Length2D;
    }

    internal static object GetPosition(object point)
    {
      return ((Alrinor.Sprout.Dom.ITechnicalPoint)point).Position;
    }

    internal static bool IsLocalGrid(object position)
    {
      return Alrinor.Sprout.Dom.PositionExtensions.IsLocalGrid((Alrinor.Sprout.Dom.IPosition)position);
    }

    internal static object GetLocalGridPosition(object transformationResult)
    {
      return ((Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ICoordinateTransformationResult)transformationResult).LocalGridPosition;
    }

    internal static object ConvertPosition(object transformationSetProvider, object dataSource, object position)
    {
      // Position and data source go to the provider unchanged; GetLocalGridPosition can read the
      // returned value only if it is an ICoordinateTransformationResult.
      return ((Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider)transformationSetProvider).Convert(
        (Alrinor.Sprout.Dom.IDataSource)dataSource,
        (Alrinor.Sprout.Dom.IPosition)position);
    }

    internal static void SetCrs(object position, object crs)
    {
      ((Alrinor.Sprout.Dom.IPosition)position).CRS = (Alrinor.Sprout.Dom.ICoordinateReferenceSystem)crs;
    }

    internal static bool HasXY(object position)
    {
      return Alrinor.Sprout.Dom.PositionExtensions.HasXY((Alrinor.Sprout.Dom.IPosition)position);
    }

    internal static bool HasZ(object position)
    {
      return Alrinor.Sprout.Dom.PositionExtensions.HasZ((Alrinor.Sprout.Dom.IPosition)position);
    }

    internal static double GetZ(object position)
    {
      return ((Alrinor.Sprout.Dom.IPosition)position).Z;
    }

    internal static int GetRequiredContentLength(object record)
    {
      // Each record computes its own required content length, so this helper holds no
      // per-record-type logic.
      return ((Alrinor.Sprout.Data.ShapeFile.Records.Record)record).GetRequiredContentLength();
    }

    internal static long GetStreamPosition(object stream)
    {
      // Reading Position on a stream that cannot seek throws NotSupportedException.
      return ((System.IO.Stream)stream).Position;
    }

    internal static void WriteInt32(object writer, int value, Alrinor.Sprout.Utility.ByteOrder byteOrder)
    {
      ((Alrinor.Sprout.Utility.EndianAwareBinaryWriter)writer).Write(value, byteOrder);
    }

    internal static object GetLogger()
    {
      // GetCurrentClassLogger names the logger after the class it is called from, which is
      // ShapeFileExport here, whichever code calls GetLogger.
      return NLog.LogManager.GetCurrentClassLogger();
    }
  }
}
