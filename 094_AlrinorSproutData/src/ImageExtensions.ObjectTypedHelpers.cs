/*
 * Gives object-typed access to images, camera calibrations, positions, RDF descriptions, streams,
 * file paths and TIFF export options. Each method casts its object arguments to the interface or
 * concrete type it needs, then reads one member, sets one member, or forwards to a library call,
 * returning the result as object or a primitive. That lets callers move values between
 * descriptions, calibrations and images without naming those types. The class keeps no state, and
 * no method depends on another having run first. A wrong argument type throws InvalidCastException
 * at the cast, and a null argument throws NullReferenceException wherever a member is then read or
 * set on it.
 */
namespace Alrinor.Sprout.Data
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Data;
  using Alrinor.Sprout.Dom.Extensions;
  using Alrinor.Sprout.Dom.Imaging;
  using Alrinor.Sprout.Dom.Imaging.Applications;
  using Alrinor.Sprout.Dom.Imaging.XmpMeta;
  using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
  using Alrinor.Sprout.Geomatics.Contracts.Imaging;
  using Alrinor.Sprout.Geomatics.CoordinateSystems;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Persistence.Contracts;

  /// <summary>
  /// Provides methods to export images
  /// </summary>
  public static partial class ImageExtensions
  {
    /// <summary>
    /// Reads PixelSize straight from the description. Paired with SetCalibrationXPixelSize, it lets
    /// a caller copy the description value into the calibration's X pixel size. Nothing is
    /// converted on the way.
    /// </summary>
    internal static double GetDescriptionPixelSize(object description)
    {
      return ((RDFDescription)description).PixelSize;
    }

    /// <summary>
    /// Casts to the concrete CameraCalibration type, not ICameraCalibration as the readers near the
    /// end do. Any other implementation of the interface therefore fails here with
    /// InvalidCastException. The same holds for every SetCalibration method in this class.
    /// </summary>
    internal static void SetCalibrationXPixelSize(object calibration, double value)
    {
      ((CameraCalibration)calibration).XPixelSize = value;
    }

    internal static double GetDescriptionPixelScale(object description)
    {
      return ((RDFDescription)description).PixelScale;
    }

    internal static void SetCalibrationYPixelScale(object calibration, double value)
    {
      ((CameraCalibration)calibration).YPixelScale = value;
    }

    /// <summary>
    /// Width is returned as int. SetDescriptionImageWidth further down takes a uint, so a caller
    /// copying one into the other must cast and decide what to do with a negative value.
    /// </summary>
    internal static int GetImageWidth(object image)
    {
      return ((IImage)image).Width;
    }

    internal static void SetCalibrationWidth(object calibration, int value)
    {
      ((CameraCalibration)calibration).Width = value;
    }

    internal static int GetImageHeight(object image)
    {
      return ((IImage)image).Height;
    }

    internal static void SetCalibrationHeight(object calibration, int value)
    {
      ((CameraCalibration)calibration).Height = value;
    }

    /// <summary>
    /// Reads only the flag and not the model itself. Checking it before calling
    /// GetDescriptionDistortionModel tells a caller whether the model value was marked as present.
    /// </summary>
    internal static bool GetDescriptionDistortionModelSpecified(object description)
    {
      return ((RDFDescription)description).DistortionModelSpecified;
    }

    /// <summary>
    /// Returns the description's DistortionModel type. SetCalibrationDistortionModel takes a
    /// different type, CameraDistortionModel, and no method in this class maps one to the other.
    /// </summary>
    internal static DistortionModel GetDescriptionDistortionModel(object description)
    {
      return ((RDFDescription)description).DistortionModel;
    }

    internal static void SetCalibrationDistortionModel(object calibration, CameraDistortionModel value)
    {
      ((CameraCalibration)calibration).DistortionModel = value;
    }

    internal static double GetDescriptionRadDistortion1(object description)
    {
      return ((RDFDescription)description).RadDistortion1;
    }

    internal static double GetDescriptionRadDistortion2(object description)
    {
      return ((RDFDescription)description).RadDistortion2;
    }

    /// <summary>
    /// The array is assigned as the cast gives it. A null argument passes the cast and is assigned
    /// as null. A float[] or object[] throws InvalidCastException even when its elements are
    /// numbers, because array casts never convert element types.
    /// </summary>
    internal static void SetCalibrationRadialDistortion(object calibration, object values)
    {
      ((CameraCalibration)calibration).RadialDistortion = (double[])values;
    }

    internal static double GetDescriptionTanDistortion1(object description)
    {
      return ((RDFDescription)description).TanDistortion1;
    }

    internal static double GetDescriptionTanDistortion2(object description)
    {
      return ((RDFDescription)description).TanDistortion2;
    }

    internal static double GetDescriptionRadDistortion3(object description)
    {
      return ((RDFDescription)description).RadDistortion3;
    }

    /// <summary>
    /// Follows the same double[] rule as SetCalibrationRadialDistortion. The description keeps its
    /// tangential terms as separate scalars (TanDistortion1 to TanDistortion6), so a caller must
    /// pack them into one array before calling this.
    /// </summary>
    internal static void SetCalibrationTangentialDistortion(object calibration, object values)
    {
      ((CameraCalibration)calibration).TangentialDistortion = (double[])values;
    }

    internal static double GetDescriptionRadDistortion4(object description)
    {
      return ((RDFDescription)description).RadDistortion4;
    }

    internal static double GetDescriptionSkew(object description)
    {
      return ((RDFDescription)description).Skew;
    }

    internal static void SetCalibrationSkew(object calibration, double value)
    {
      ((CameraCalibration)calibration).Skew = value;
    }

    internal static double GetDescriptionRadDistortionD3(object description)
    {
      return ((RDFDescription)description).RadDistortionD3;
    }

    /// <summary>
    /// Takes the denominator terms as one double[], while the description holds them as separate
    /// values such as RadDistortionD2 and RadDistortionD3. Packing them in the right order is left
    /// entirely to the caller.
    /// </summary>
    internal static void SetCalibrationRadialDistortionDenominator(object calibration, object values)
    {
      ((CameraCalibration)calibration).RadialDistortionDenominator = (double[])values;
    }

    internal static double GetDescriptionRadDistortion5(object description)
    {
      return ((RDFDescription)description).RadDistortion5;
    }

    internal static double GetDescriptionRadDistortion6(object description)
    {
      return ((RDFDescription)description).RadDistortion6;
    }

    internal static double GetDescriptionRadDistortionD2(object description)
    {
      return ((RDFDescription)description).RadDistortionD2;
    }

    internal static double GetDescriptionTanDistortion3(object description)
    {
      return ((RDFDescription)description).TanDistortion3;
    }

    internal static double GetDescriptionTanDistortion4(object description)
    {
      return ((RDFDescription)description).TanDistortion4;
    }

    internal static double GetDescriptionTanDistortion5(object description)
    {
      return ((RDFDescription)description).TanDistortion5;
    }

    internal static double GetDescriptionTanDistortion6(object description)
    {
      return ((RDFDescription)description).TanDistortion6;
    }

    internal static double GetDescriptionShearS1(object description)
    {
      return ((RDFDescription)description).ShearS1;
    }

    internal static void SetCalibrationShear(object calibration, double value)
    {
      ((CameraCalibration)calibration).Shear = value;
    }

    /// <summary>
    /// Returns the interior orientation as object, ready to pass to
    /// SetInteriorOrientationCameraCalibration or GetInteriorOrientationCameraCalibration.
    /// </summary>
    internal static object GetImageInteriorOrientation(object image)
    {
      return ((IImage)image).InteriorOrientation;
    }

    /// <summary>
    /// Casts through the IInteriorOrientation interface, so any implementation is accepted.
    /// SetOrientationCameraCalibration further down does the same assignment but needs the concrete
    /// InteriorOrientation type. A null calibration passes the cast and is assigned as-is.
    /// </summary>
    internal static void SetInteriorOrientationCameraCalibration(object interiorOrientation, object calibration)
    {
      ((IInteriorOrientation)interiorOrientation).CameraCalibration = (ICameraCalibration)calibration;
    }

    internal static double GetDescriptionYaw(object description)
    {
      return ((RDFDescription)description).Yaw;
    }

    internal static double GetDescriptionPitch(object description)
    {
      return ((RDFDescription)description).Pitch;
    }

    internal static double GetDescriptionRoll(object description)
    {
      return ((RDFDescription)description).Roll;
    }

    /// <summary>
    /// Passes the three angles to Matrix4D.CreateRotation in yaw, pitch, roll order, with no unit
    /// conversion. All three are doubles, so swapped arguments still compile. Values taken from
    /// GetDescriptionYaw, GetDescriptionPitch and GetDescriptionRoll must be passed in that same
    /// order.
    /// </summary>
    internal static Matrix4D CreateRotation(double yaw, double pitch, double roll)
    {
      return Matrix4D.CreateRotation(yaw, pitch, roll);
    }

    /// <summary>
    /// IsValueCreated reports whether the Lazy has built its value without running the factory.
    /// Checking it never forces the dictionary to be created. The cast needs exactly
    /// Lazy&lt;Dictionary&lt;string, object&gt;&gt;; a Lazy of any other type argument fails
    /// because Lazy&lt;T&gt; is invariant.
    /// </summary>
    internal static bool IsLazyDictionaryCreated(object lazyDictionary)
    {
      return ((Lazy<Dictionary<string, object>>)lazyDictionary).IsValueCreated;
    }

    /// <summary>
    /// Works like IsLazyDictionaryCreated, but the type argument must be exactly ITechnicalPoint.
    /// Reading the flag never creates the point.
    /// </summary>
    internal static bool IsLazyTechnicalPointCreated(object lazyPoint)
    {
      return ((Lazy<ITechnicalPoint>)lazyPoint).IsValueCreated;
    }

    /// <summary>
    /// HasXYZ is called through its static class because the argument stays typed as object until
    /// it is cast here.
    /// </summary>
    internal static bool TechnicalPointHasXYZ(object point)
    {
      return TechnicalPointExtensions.HasXYZ((ITechnicalPoint)point);
    }

    /// <summary>
    /// The type name is written out in full because XmpMeta names both a namespace imported above
    /// and the type inside it.
    /// </summary>
    internal static object GetXmpMetaRdf(object meta)
    {
      return ((Alrinor.Sprout.Dom.Imaging.XmpMeta.XmpMeta)meta).RDF;
    }

    internal static object GetTransformationSetEvaluator(object transformationSetProvider)
    {
      return ((ITransformationSetProvider)transformationSetProvider).GetTransformationSetEvaluator();
    }

    /// <summary>
    /// Takes no argument and returns whatever the static Instance member of GeoidUndulationProvider
    /// holds, typed as object.
    /// </summary>
    internal static object GetGeoidUndulationProvider()
    {
      return GeoidUndulationProvider.Instance;
    }

    /// <summary>
    /// The Y value comes from the GetY method of IPoint2, whereas GetPositionZ and GetPositionY
    /// read properties of IPosition.
    /// </summary>
    internal static double GetPointY(object point)
    {
      return ((IPoint2)point).GetY();
    }

    internal static double GetPositionZ(object position)
    {
      return ((IPosition)position).Z;
    }

    /// <summary>
    /// The quality is cast to IQuality before assignment. Null passes the cast and is assigned
    /// unchanged, while any object that is not an IQuality throws InvalidCastException.
    /// </summary>
    internal static void SetPositionQuality(object position, object quality)
    {
      ((IPosition)position).Quality = (IQuality)quality;
    }

    internal static Matrix4D GetIdentityMatrix()
    {
      return Matrix4D.Identity;
    }

    internal static bool IsPositionWGS84(object position)
    {
      return PositionExtensions.IsWGS84((IPosition)position);
    }

    internal static object GetDataSource(object groupable)
    {
      return ((IGroupable)groupable).DataSource;
    }

    /// <summary>
    /// Forwards to the geomatics Numerics routine with its four arguments in the same order,
    /// casting each object argument first. The attitude matrix goes in by value and the converted
    /// matrix comes back as the result.
    /// </summary>
    internal static Matrix4D ConvertLocalGridAttitudeToWGS84Cartesian(
      object transformationSetProvider,
      Matrix4D localGridAttitude,
      object dataSource,
      object position)
    {
      return Alrinor.Sprout.Geomatics.Imaging.Numerics.ConvertLocalGridAttitudeToWGS84Cartesian(
        (ITransformationSetProvider)transformationSetProvider,
        localGridAttitude,
        (IDataSource)dataSource,
        (IPosition)position);
    }

    internal static object GetWGS84CartesianReferenceSystem()
    {
      return CoordinateReferenceSystem.WGS84Cartesian;
    }

    /// <summary>
    /// Returns the bool result of the library conversion. The conversion works on the position
    /// object the caller passes in.
    /// </summary>
    internal static bool ConvertPositionWGS84EllipsoidalToCartesian(object position)
    {
      return PositionExtensions.ConvertWGS84EllipsoidalToCartesian((IPosition)position);
    }

    internal static Matrix4D SwapXY(Matrix4D matrix)
    {
      return Matrix4D.SwapXY(matrix);
    }

    internal static void SetPoseOmegaPhiKappa(object pose, Vector3D value)
    {
      ((CameraPose)pose).OmegaPhiKappa = value;
    }

    internal static void SetImageInstrumentSetup(object image, object setup)
    {
      ((IImage)image).InstrumentSetup = (ISetup)setup;
    }

    internal static object GetImageFileName(object image)
    {
      return ((IImage)image).FileName;
    }

    /// <summary>
    /// Stream.Read may return fewer bytes than count, and it returns 0 at the end of the stream. A
    /// caller that needs exactly count bytes must loop until it has them or gets 0. The buffer must
    /// be a byte[] with room for offset plus count bytes.
    /// </summary>
    internal static int ReadStream(object stream, object buffer, int offset, int count)
    {
      return ((Stream)stream).Read((byte[])buffer, offset, count);
    }

    internal static object GetImageThumbnail(object image)
    {
      return ((IImage)image).Thumbnail;
    }

    /// <summary>
    /// The full namespace is needed because, inside this class, the bare name ImageExtensions would
    /// resolve to this class instead of the persistence one. The data must be a byte[]. importFlag
    /// is passed through unchanged.
    /// </summary>
    internal static bool ImportImageData(object image, object operationUnit, object data, bool importFlag)
    {
      return Alrinor.Sprout.Dom.Persistence.ImageExtensions.ImportImage(
        (IImage)image,
        (ICatalogOperationUnit)operationUnit,
        (byte[])data,
        importFlag);
    }

    /// <summary>
    /// Path.GetExtension keeps the leading period, so "photo.jpg" gives ".jpg". A path without an
    /// extension gives an empty string, and a null path gives null.
    /// </summary>
    internal static object GetExtension(object path)
    {
      return Path.GetExtension((string)path);
    }

    /// <summary>
    /// Hands the raw bytes to the persistence helper, which works out the extension from the data
    /// itself and not from any file name.
    /// </summary>
    internal static object GetDataFormatExtension(object data)
    {
      return Alrinor.Sprout.Dom.Persistence.ImageExtensions.DataFormatExtensionFromImageData((byte[])data);
    }

    /// <summary>
    /// Path.ChangeExtension accepts the extension with or without its period, so "photo.tif" with
    /// "jpg" or ".jpg" both give "photo.jpg". A null extension removes the extension from the path.
    /// </summary>
    internal static object ChangeExtension(object path, object extension)
    {
      return Path.ChangeExtension((string)path, (string)extension);
    }

    /// <summary>
    /// Forwards the four arguments unchanged, in the same order, to UpdateEXIF of this class.
    /// </summary>
    internal static void UpdateExifMetadata(object image, object description, HeightKind heightKind, object transformation)
    {
      UpdateEXIF(image, description, heightKind, transformation);
    }

    internal static object GetDataFormat(object data)
    {
      return Alrinor.Sprout.Dom.Persistence.ImageExtensions.DataFormatFromImageData((byte[])data);
    }

    /// <summary>
    /// Stream.Write writes exactly count bytes starting at buffer[offset]. If offset plus count
    /// goes past the end of the buffer, it throws ArgumentException.
    /// </summary>
    internal static void WriteStream(object stream, object buffer, int offset, int count)
    {
      ((Stream)stream).Write((byte[])buffer, offset, count);
    }

    /// <summary>
    /// Needs the image to implement IGeoreferencedImage. A plain IImage without that interface
    /// fails the cast.
    /// </summary>
    internal static object GetGeoreferencedImageTransformation(object image)
    {
      return ((IGeoreferencedImage)image).Transformation;
    }

    internal static double GetTiffResolutionUserDefined(object options)
    {
      return ((IGeoreferencedImageExportOptions)options).TiffResolutionUserDefined;
    }

    /// <summary>
    /// Wraps ToDistanceInUnit from the units library, for example with the value from
    /// GetTiffResolutionUserDefined and the unit from GetLinearUnit.
    /// </summary>
    internal static double ConvertDistance(double value, LinearUnit unit)
    {
      return Alrinor.Sprout.Math.Units.Extensions.ToDistanceInUnit(value, unit);
    }

    internal static LinearUnit GetLinearUnit(object options)
    {
      return ((IGeoreferencedImageExportOptions)options).LinearUnit;
    }

    internal static Resolution GetTiffResolution(object options)
    {
      return ((IGeoreferencedImageExportOptions)options).TiffResolution;
    }

    internal static int GetTiffFileTileWidth(object options)
    {
      return ((IGeoreferencedImageExportOptions)options).TiffFileTileWidth;
    }

    internal static int GetTiffFileTileHeight(object options)
    {
      return ((IGeoreferencedImageExportOptions)options).TiffFileTileHeight;
    }

    /// <summary>
    /// Both tiling checks delegate to the persistence helpers. The tile sizes typically come from
    /// GetTiffFileTileWidth and GetTiffFileTileHeight.
    /// </summary>
    internal static bool CanTileImage(object image, int tileWidth, int tileHeight)
    {
      return Alrinor.Sprout.Dom.Persistence.ImageExtensions.CanTile((IImage)image, tileWidth, tileHeight);
    }

    internal static int CalculateTileColumns(object image, int tileWidth)
    {
      return Alrinor.Sprout.Dom.Persistence.ImageExtensions.CalculateNumberOfTileColumns((IImage)image, tileWidth);
    }

    /// <summary>
    /// Path.GetDirectoryName returns null for a root directory or a null path, so a caller that
    /// builds an output path from it must handle null.
    /// </summary>
    internal static object GetDirectoryName(object path)
    {
      return Path.GetDirectoryName((string)path);
    }

    /// <summary>
    /// For "C:\out\img.tif" this gives "img". The directory and extension are both dropped.
    /// </summary>
    internal static object GetFileNameWithoutExtension(object path)
    {
      return Path.GetFileNameWithoutExtension((string)path);
    }

    /// <summary>
    /// Passes the path, the compression kind and the three vectors in order to ITiff.SaveAsGeoTiff.
    /// The vectors share one type, so the compiler cannot catch them being swapped.
    /// </summary>
    internal static void SaveAsGeoTiff(
      object tiff,
      object path,
      TiffCompressionKind compressionKind,
      Vector2D firstVector,
      Vector2D secondVector,
      Vector2D thirdVector)
    {
      ((ITiff)tiff).SaveAsGeoTiff((string)path, compressionKind, firstVector, secondVector, thirdVector);
    }

    internal static TiffCompressionKind GetTiffCompressionKind(object options)
    {
      return ((IGeoreferencedImageExportOptions)options).TiffCompressionKind;
    }

    /// <summary>
    /// Compresses to the given path with the given kind. It is separate from SaveAsGeoTiff, which
    /// also receives a compression kind.
    /// </summary>
    internal static void CompressTiff(object tiff, object path, TiffCompressionKind compressionKind)
    {
      ((ITiff)tiff).Compress((string)path, compressionKind);
    }

    /// <summary>
    /// Forwards the six values in the order given. They are all doubles, so the caller must match
    /// the order WorldFile.TryWriteFile expects. A failed write is reported through the bool
    /// result, not by an exception from this method.
    /// </summary>
    internal static bool TryWriteWorldFile(
      object path,
      double value1,
      double value2,
      double value3,
      double value4,
      double value5,
      double value6)
    {
      return WorldFile.TryWriteFile((string)path, value1, value2, value3, value4, value5, value6);
    }

    internal static bool GetTiffCreateTransparentBackground(object options)
    {
      return ((IGeoreferencedImageExportOptions)options).TiffCreateTransparentBackground;
    }

    /// <summary>
    /// string.Split keeps empty entries, so "a,,b" split on ',' gives three elements, the middle
    /// one empty. A null or empty separator array splits on whitespace.
    /// </summary>
    internal static object SplitString(object text, object separators)
    {
      return ((string)text).Split((char[])separators);
    }

    /// <summary>
    /// Returned as object so callers can parse or format numbers the same way whatever the
    /// machine's regional settings.
    /// </summary>
    internal static object GetInvariantCulture()
    {
      return CultureInfo.InvariantCulture;
    }

    internal static double CalculatePixelSize(object image)
    {
      return Alrinor.Sprout.Dom.Persistence.ImageExtensions.CalculatePixelSize((IImage)image);
    }

    /// <summary>
    /// Same assignment as SetInteriorOrientationCameraCalibration, but the cast is to the concrete
    /// InteriorOrientation type. Any other implementation of IInteriorOrientation throws
    /// InvalidCastException here.
    /// </summary>
    internal static void SetOrientationCameraCalibration(object interiorOrientation, object calibration)
    {
      ((InteriorOrientation)interiorOrientation).CameraCalibration = (ICameraCalibration)calibration;
    }

    /// <summary>
    /// Qualified with Dom for the same reason as ImportImageData: the bare name would resolve to
    /// this class.
    /// </summary>
    internal static double GetImageFocalLength(object image)
    {
      return Alrinor.Sprout.Dom.ImageExtensions.FocalLength((IImage)image);
    }

    internal static void SetDescriptionImageWidth(object description, uint value)
    {
      ((RDFDescription)description).ImageWidth = value;
    }

    internal static void SetDescriptionImageHeight(object description, uint value)
    {
      ((RDFDescription)description).ImageHeight = value;
    }

    /// <summary>
    /// The latitude and longitude conversions call separate library routines, so the two must not
    /// be interchanged even though their signatures match.
    /// </summary>
    internal static double ConvertLatitude(double value, AngularUnit unit)
    {
      return Alrinor.Sprout.Math.Units.Extensions.ToLatitudeInUnit(value, unit);
    }

    internal static double GetPositionY(object position)
    {
      return ((IPosition)position).Y;
    }

    internal static double ConvertLongitude(double value, AngularUnit unit)
    {
      return Alrinor.Sprout.Math.Units.Extensions.ToLongitudeInUnit(value, unit);
    }

    internal static void SetDescriptionLongitude(object description, double value)
    {
      ((RDFDescription)description).Longitude = value;
    }

    internal static CameraKind GetImageCameraKind(object image)
    {
      return ((IImage)image).CameraKind;
    }

    internal static void SetDescriptionKindSpecified(object description, bool value)
    {
      ((RDFDescription)description).KindSpecified = value;
    }

    internal static void SetDescriptionKind(object description, PlatformKind value)
    {
      ((RDFDescription)description).Kind = value;
    }

    internal static object GetDataSourceFormat(object dataSource)
    {
      return ((IDataSource)dataSource).DataFormat;
    }

    /// <summary>
    /// string.Equals on two strings compares ordinally and is case-sensitive. "TIF" and "tif" are
    /// unequal, while two nulls are equal.
    /// </summary>
    internal static bool AreStringsEqual(object first, object second)
    {
      return string.Equals((string)first, (string)second);
    }

    internal static object GetPositionQuality(object position)
    {
      return ((IPosition)position).Quality;
    }

    /// <summary>
    /// Every Specified setter only changes the flag. Setting the matching value is a separate call,
    /// and neither call changes the other.
    /// </summary>
    internal static void SetDescriptionStdDevLatitudeSpecified(object description, bool value)
    {
      ((RDFDescription)description).StdDevLatitudeSpecified = value;
    }

    internal static void SetDescriptionStdDevLongitude(object description, double value)
    {
      ((RDFDescription)description).StdDevLongitude = value;
    }

    internal static void SetDescriptionStdDevLongitudeSpecified(object description, bool value)
    {
      ((RDFDescription)description).StdDevLongitudeSpecified = value;
    }

    internal static void SetDescriptionStdDevEllipsoidalHeight(object description, double value)
    {
      ((RDFDescription)description).StdDevEllipsoidalHeight = value;
    }

    internal static object GetInteriorOrientationCameraCalibration(object interiorOrientation)
    {
      return ((IInteriorOrientation)interiorOrientation).CameraCalibration;
    }

    internal static Vector2D GetInteriorOrientationPrincipalPoint(object interiorOrientation)
    {
      return ((IInteriorOrientation)interiorOrientation).PrincipalPoint;
    }

    internal static void SetDescriptionPrincipalPointY(object description, double value)
    {
      ((RDFDescription)description).PrincipalPointY = value;
    }

    internal static double GetInteriorOrientationFocalLength(object interiorOrientation)
    {
      return ((IInteriorOrientation)interiorOrientation).FocalLength;
    }

    internal static void SetDescriptionFocalLength(object description, double value)
    {
      ((RDFDescription)description).FocalLength = value;
    }

    internal static double GetDescriptionFocalLength(object description)
    {
      return ((RDFDescription)description).FocalLength;
    }

    internal static void SetDescriptionCameraConstantY(object description, double value)
    {
      ((RDFDescription)description).CameraConstantY = value;
    }

    /// <summary>
    /// Reads through the ICameraCalibration interface, so any implementation is accepted. Paired
    /// with SetDescriptionPixelSize, it copies in the direction opposite to GetDescriptionPixelSize
    /// and SetCalibrationXPixelSize.
    /// </summary>
    internal static double GetCalibrationXPixelSize(object calibration)
    {
      return ((ICameraCalibration)calibration).XPixelSize;
    }

    internal static void SetDescriptionPixelSize(object description, double value)
    {
      ((RDFDescription)description).PixelSize = value;
    }

    internal static double GetCalibrationYPixelScale(object calibration)
    {
      return ((ICameraCalibration)calibration).YPixelScale;
    }

    internal static void SetDescriptionPixelScale(object description, double value)
    {
      ((RDFDescription)description).PixelScale = value;
    }

    internal static void SetDescriptionPixelScaleSpecified(object description, bool value)
    {
      ((RDFDescription)description).PixelScaleSpecified = value;
    }

    internal static double GetDescriptionCameraConstantY(object description)
    {
      return ((RDFDescription)description).CameraConstantY;
    }

    /// <summary>
    /// Each K and P term is read through CameraCalibrationExtensions and not from a property, and
    /// then written to its own description field, often followed by the matching Specified flag.
    /// </summary>
    internal static double GetRadialDistortionK1(object calibration)
    {
      return CameraCalibrationExtensions.RadialDistortionK1((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionRadDistortion1(object description, double value)
    {
      ((RDFDescription)description).RadDistortion1 = value;
    }

    internal static void SetDescriptionRadDistortion1Specified(object description, bool value)
    {
      ((RDFDescription)description).RadDistortion1Specified = value;
    }

    internal static double GetRadialDistortionK2(object calibration)
    {
      return CameraCalibrationExtensions.RadialDistortionK2((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionRadDistortion2(object description, double value)
    {
      ((RDFDescription)description).RadDistortion2 = value;
    }

    internal static double GetRadialDistortionK3(object calibration)
    {
      return CameraCalibrationExtensions.RadialDistortionK3((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionRadDistortion3(object description, double value)
    {
      ((RDFDescription)description).RadDistortion3 = value;
    }

    internal static void SetDescriptionRadDistortion3Specified(object description, bool value)
    {
      ((RDFDescription)description).RadDistortion3Specified = value;
    }

    internal static double GetRadialDistortionK4(object calibration)
    {
      return CameraCalibrationExtensions.RadialDistortionK4((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionRadDistortion4(object description, double value)
    {
      ((RDFDescription)description).RadDistortion4 = value;
    }

    internal static void SetDescriptionRadDistortion4Specified(object description, bool value)
    {
      ((RDFDescription)description).RadDistortion4Specified = value;
    }

    internal static double GetRadialDistortionK5(object calibration)
    {
      return CameraCalibrationExtensions.RadialDistortionK5((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionRadDistortion5(object description, double value)
    {
      ((RDFDescription)description).RadDistortion5 = value;
    }

    internal static void SetDescriptionRadDistortion5Specified(object description, bool value)
    {
      ((RDFDescription)description).RadDistortion5Specified = value;
    }

    internal static double GetRadialDistortionK6(object calibration)
    {
      return CameraCalibrationExtensions.RadialDistortionK6((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionRadDistortion6Specified(object description, bool value)
    {
      ((RDFDescription)description).RadDistortion6Specified = value;
    }

    /// <summary>
    /// The denominator terms are read one at a time here. SetCalibrationRadialDistortionDenominator
    /// writes them as a single array.
    /// </summary>
    internal static double GetRadialDistortionDenominatorKD1(object calibration)
    {
      return CameraCalibrationExtensions.RadialDistortionDenominatorKD1((ICameraCalibration)calibration);
    }

    internal static double GetRadialDistortionDenominatorKD2(object calibration)
    {
      return CameraCalibrationExtensions.RadialDistortionDenominatorKD2((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionRadDistortionD2Specified(object description, bool value)
    {
      ((RDFDescription)description).RadDistortionD2Specified = value;
    }

    internal static double GetTangentialDistortionP1(object calibration)
    {
      return CameraCalibrationExtensions.TangentialDistortionP1((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionTanDistortion1Specified(object description, bool value)
    {
      ((RDFDescription)description).TanDistortion1Specified = value;
    }

    internal static void SetDescriptionTanDistortion2(object description, double value)
    {
      ((RDFDescription)description).TanDistortion2 = value;
    }

    internal static void SetDescriptionTanDistortion2Specified(object description, bool value)
    {
      ((RDFDescription)description).TanDistortion2Specified = value;
    }

    internal static double GetTangentialDistortionP3(object calibration)
    {
      return CameraCalibrationExtensions.TangentialDistortionP3((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionTanDistortion3(object description, double value)
    {
      ((RDFDescription)description).TanDistortion3 = value;
    }

    internal static void SetDescriptionTanDistortion3Specified(object description, bool value)
    {
      ((RDFDescription)description).TanDistortion3Specified = value;
    }

    internal static double GetTangentialDistortionP4(object calibration)
    {
      return CameraCalibrationExtensions.TangentialDistortionP4((ICameraCalibration)calibration);
    }

    internal static double GetTangentialDistortionP5(object calibration)
    {
      return CameraCalibrationExtensions.TangentialDistortionP5((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionTanDistortion5(object description, double value)
    {
      ((RDFDescription)description).TanDistortion5 = value;
    }

    internal static void SetDescriptionTanDistortion5Specified(object description, bool value)
    {
      ((RDFDescription)description).TanDistortion5Specified = value;
    }

    internal static double GetTangentialDistortionP6(object calibration)
    {
      return CameraCalibrationExtensions.TangentialDistortionP6((ICameraCalibration)calibration);
    }

    internal static void SetDescriptionTanDistortion6Specified(object description, bool value)
    {
      ((RDFDescription)description).TanDistortion6Specified = value;
    }

    /// <summary>
    /// Returns CameraDistortionModel. The description stores DistortionModel, a different type, so
    /// a caller copying it must map one to the other.
    /// </summary>
    internal static CameraDistortionModel GetCalibrationDistortionModel(object calibration)
    {
      return ((ICameraCalibration)calibration).DistortionModel;
    }

    internal static double GetCalibrationSkew(object calibration)
    {
      return ((ICameraCalibration)calibration).Skew;
    }

    internal static void SetDescriptionSkewT1Specified(object description, bool value)
    {
      ((RDFDescription)description).SkewT1Specified = value;
    }

    internal static void SetDescriptionShearS1(object description, double value)
    {
      ((RDFDescription)description).ShearS1 = value;
    }

    internal static void SetDescriptionShearS1Specified(object description, bool value)
    {
      ((RDFDescription)description).ShearS1Specified = value;
    }

    /// <summary>
    /// Sets the flag that GetDescriptionDistortionModelSpecified reads back. The model value itself
    /// is not changed.
    /// </summary>
    internal static void SetDescriptionDistortionModelSpecified(object description, bool value)
    {
      ((RDFDescription)description).DistortionModelSpecified = value;
    }
  }
}
