/*
 * Helpers for stored catalog images. They compute tile counts and pixel size, recognize image
 * formats from leading bytes, import pictures and Deep Zoom pyramids into an ICatalogOperationUnit
 * as blobs, save image bytes to disk, and turn image points into world positions. Image bytes come
 * either from the file named by the image or from the blob named by its BlobKey, and TryGetImage
 * tries the file first. Import writes blob keys, sizes and thumbnails back onto the image, so
 * those properties change as a side effect. The save methods build on TryGetImage and the format
 * lookup.
 */
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using Vector3D = Alrinor.Sprout.Math.Vector3D;

namespace Alrinor.Sprout.Dom.Persistence
{
	public static class ImageExtensions
	{
		/// <summary>
		/// Leading byte prefixes. A table entry below matches when the image data starts with that
		/// entry's prefix.
		/// </summary>
		private static readonly byte[] BMP = { 66, 77 };

		private static readonly byte[] BPG = { 66, 80, 71, 251 };

		private static readonly byte[] CIN = { 128, 42, 95, 215 };

		private static readonly byte[] EXR = { 118, 47, 49, 1 };

		private static readonly byte[] GIF87a = { 71, 73, 70, 56, 55, 97 };

		private static readonly byte[] GIF89a = { 71, 73, 70, 56, 57, 97 };

		private static readonly byte[] JPG = { 255, 216, 255, 224 };

		private static readonly byte[] JPG2 = { 255, 216, 255, 225 };

		private static readonly byte[] JPG3 = { 255, 216, 255, 248 };

		/// <summary>
		/// Used only by ImportImage, to record failures while reading the size or making the
		/// thumbnail.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		private static readonly byte[] PNG = { 137, 80, 78, 71, 13, 10, 26, 10 };

		private static readonly byte[] SDPX = { 80, 88, 68, 83 };

		private static readonly byte[] TifII = { 73, 73, 42, 0 };

		private static readonly byte[] TifMM = { 77, 77, 0, 42 };

		private static readonly byte[] XPDS = { 83, 80, 68, 88 };

		/// <summary>
		/// Entries are tried in order and the first match wins. Several prefixes can map to the
		/// same extension.
		/// </summary>
		private static readonly KeyValuePair<byte[], string>[] DataFormatExtensions = {
			new KeyValuePair<byte[], string>(TifII, ".tif"),
			new KeyValuePair<byte[], string>(TifMM, ".tif"),
			new KeyValuePair<byte[], string>(JPG, ".jpg"),
			new KeyValuePair<byte[], string>(JPG2, ".jpg"),
			new KeyValuePair<byte[], string>(JPG3, ".jpg"),
			new KeyValuePair<byte[], string>(GIF87a, ".gif"),
			new KeyValuePair<byte[], string>(GIF89a, ".gif"),
			new KeyValuePair<byte[], string>(PNG, ".png")
		};

		/// <summary>
		/// Uses the same prefixes and order as DataFormatExtensions, but yields media type strings.
		/// SaveImageAsPng and SaveImageAsTiff compare against these strings.
		/// </summary>
		private static readonly KeyValuePair<byte[], string>[] DataFormats = {
			new KeyValuePair<byte[], string>(TifII, "image/tiff"),
			new KeyValuePair<byte[], string>(TifMM, "image/tiff"),
			new KeyValuePair<byte[], string>(JPG, "image/jpeg"),
			new KeyValuePair<byte[], string>(JPG2, "image/jpeg"),
			new KeyValuePair<byte[], string>(JPG3, "image/jpeg"),
			new KeyValuePair<byte[], string>(GIF87a, "image/gif"),
			new KeyValuePair<byte[], string>(GIF89a, "image/gif"),
			new KeyValuePair<byte[], string>(PNG, "image/png")
		};

		/// <summary>
		/// C runtime memcmp from msvcrt.dll, so format detection needs that Windows library. It
		/// returns 0 when the first count bytes are equal.
		/// </summary>
		[DllImport("msvcrt.dll", EntryPoint = "memcmp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int memcmp(byte[] b1, byte[] b2, long count);

		/// <summary>
		/// Returns 0 when tileWidth is zero or negative, or wider than the image, rather than
		/// throwing. CanTile depends on this.
		/// </summary>
		public static int CalculateNumberOfTileColumns(this IImage image, int tileWidth)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (tileWidth <= 0)
				return 0;

			if (tileWidth > image.Width)
				return 0;

			// Rounds up so a partial tile at the right edge still counts. For example, width 1000
			// with tileWidth 254 gives 3.94, which rounds to 4.
			return (int)System.Math.Ceiling((double)image.Width / tileWidth);
		}

		/// <summary>
		/// Same rules as the column count, applied to height.
		/// </summary>
		public static int CalculateNumberOfTileRows(this IImage image, int tileHeight)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (tileHeight <= 0)
				return 0;

			if (tileHeight > image.Height)
				return 0;

			return (int)System.Math.Ceiling((double)image.Height / tileHeight);
		}

		public static int CalculateNumberOfTiles(this IImage image, int tileWidth, int tileHeight)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			// If either count is 0, the product is 0.
			int w = image.CalculateNumberOfTileColumns(tileWidth);
			int h = image.CalculateNumberOfTileRows(tileHeight);
			return w*h;
		}

		/// <summary>
		/// Tries three sources in turn: the ratio of the two focal lengths, then the focal plane
		/// resolution tags, then CameraSensorInfoManager. A null image gives NaN.
		/// </summary>
		public static double CalculatePixelSize(this IImage image)
		{
			if (image == null)
				return double.NaN;

			var FocalLength = image.FocalLength();
			var FocalLength35mmFilm = image.FocalLengthIn35mmFilm();
			// Pixel diagonal of the image. Each branch divides a physical diagonal by this value
			// to get a size per pixel.
			var ImageDiagonal = System.Math.Sqrt(image.Width * image.Width + image.Height * image.Height);

			if (!double.IsNaN(FocalLength) && !double.IsNaN(FocalLength35mmFilm) &&
				!MathPrecision.AlmostZero(FocalLength) && !MathPrecision.AlmostZero(FocalLength35mmFilm))
			{
				// The crop factor shrinks a fixed diagonal to this camera's diagonal. For example,
				// focal length 10 with a 35 mm equivalent of 50 gives crop factor 5, so the
				// constant is divided by 5, then by the pixel diagonal, then by 1000.
				var FullFrameDiagonal = System.Math.Sqrt(1872d);
				var CropFactor = FocalLength35mmFilm / FocalLength;
				return FullFrameDiagonal / CropFactor / ImageDiagonal / 1000d;
			}

			var FocalPlaneX = image.FocalPlaneXResolution();
			var FocalPlaneY = image.FocalPlaneYResolution();

			// Missing, non-double or near-zero resolution tags hand the work to the sensor lookup.
			if (double.IsNaN(FocalPlaneX) || double.IsNaN(FocalPlaneY) ||
				MathPrecision.AlmostZero(FocalPlaneX) || MathPrecision.AlmostZero(FocalPlaneY))
				return CameraSensorInfoManager.Instance.CalculatePixelSize(image);

			// Sensor extent on each axis is the pixel count divided by the pixels per unit from
			// the tag. The sensor diagonal over the pixel diagonal gives the size of one pixel.
			var SensorWidth = image.Width / FocalPlaneX;
			var SensorHeight = image.Height / FocalPlaneY;
			return System.Math.Sqrt(SensorWidth * SensorWidth + SensorHeight * SensorHeight) / ImageDiagonal;
		}

		public static bool CanTile(this IImage image, int tileWidth, int tileHeight)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			// True only when the given tile size yields at least one row and one column.
			return image.CalculateNumberOfTiles(tileWidth, tileHeight) > 0;
		}

		/// <summary>
		/// Builds a Deep Zoom pyramid from a source file in a temporary location, then imports it
		/// through ImportDziImage. It returns false when the source file is absent or the import
		/// fails.
		/// </summary>
		public static bool CreateAndImportDziImage(this IMultiScaleImage image, ICatalogOperationUnit operationUnit, string imageFilename, int tileSize = 254, int overlap = 1, int minLevel = 8, int qualityLevel = 75)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (operationUnit == null)
				throw new ArgumentNullException("operationUnit");

			if (string.IsNullOrEmpty(imageFilename))
				throw new ArgumentNullException("imageFilename");

			if (!File.Exists(imageFilename))
				return false;

			// The finally block removes this temp file and the sibling directory named after it
			// with a _files suffix, whether or not the import succeeded.
			var targetPath = Path.GetTempFileName();

			try
			{
				// The whole source file is read into memory before the pyramid is built.
				// QualityLevel must be set before ParallelCreatePyramid runs.
				var builder = new MultiScaleImageTileBuilder(File.ReadAllBytes(imageFilename), tileSize, overlap, minLevel, targetPath);
				builder.QualityLevel = qualityLevel;
				builder.ParallelCreatePyramid();
				return image.ImportDziImage(operationUnit, targetPath);
			}
			finally
			{
				File.Delete(targetPath);
				Directory.Delete(Path.ChangeExtension(targetPath, null) + "_files", true);
			}
		}

		public static string DataFormatExtensionFromImageData(this byte[] imageData)
		{
			if (imageData == null)
			{
				throw new ArgumentNullException(nameof(imageData));
			}
			var DataFormatExtensions1 = DataFormatExtensions;
			for (var i = 0; i < DataFormatExtensions1.Length; i++)
			{
				var dataFormatExtension = DataFormatExtensions1[i];
				// Compares only the first min(data length, prefix length) bytes of the data with
				// the prefix.
				if (memcmp(imageData, dataFormatExtension.Key, System.Math.Min(imageData.Length, dataFormatExtension.Key.Length)) == 0)
				{
					return dataFormatExtension.Value;
				}
			}
			// Returns null when no prefix matches. SaveImage then leaves the filename without an
			// extension.
			return null;
		}

		public static string DataFormatFromImageData(this byte[] imageData)
		{
			if (imageData == null)
			{
				throw new ArgumentNullException(nameof(imageData));
			}
			var DataFormats1 = DataFormats;
			for (var i = 0; i < DataFormats1.Length; i++)
			{
				var imageFormat = DataFormats1[i];
				if (memcmp(imageData, imageFormat.Key, System.Math.Min(imageData.Length, imageFormat.Key.Length)) == 0)
				{
					return imageFormat.Value;
				}
			}
			// Returns an empty string rather than null on no match, unlike
			// DataFormatExtensionFromImageData.
			return "";
		}

		public static bool FileExists(this IImage image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			// An empty or null FileName counts as no file, without touching the file system.
			if (string.IsNullOrEmpty(image.FileName))
				return false;

			return File.Exists(image.FileName);
		}

		/// <summary>
		/// Reads a DZI descriptor and its tile files, stores every tile as a blob in the operation
		/// unit, and records the tile-to-blob-key map on the image. It returns false, leaving the
		/// image unchanged, when the descriptor or the tile list cannot be read.
		/// </summary>
		public static bool ImportDziImage(this IMultiScaleImage image, ICatalogOperationUnit operationUnit, string imageFilename)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (operationUnit == null)
				throw new ArgumentNullException("operationUnit");

			if (string.IsNullOrEmpty(imageFilename))
				throw new ArgumentNullException("imageFilename");

			string dziName = null;
			int width = 0, height = 0, tileSize = 0, tileOverlap = 0;

			if (!MultiScaleImage.TryParseDzi(imageFilename, out dziName, out width, out height, out tileSize, out tileOverlap))
				return false;

			// The level whose tiles are collected is log2 of the tile size, rounded. For example,
			// tileSize 254 gives log2 of about 7.99, which becomes level 8, and tileSize 256 gives
			// exactly 8.
			int pyramidLevel = (int)System.Math.Round(System.Math.Log(tileSize, 2));
			Dictionary<ImageTileId, string> tileFiles = null;
			if (!MultiScaleImage.TryGetImageTiles(imageFilename, dziName, pyramidLevel, out tileFiles))
				return false;

			// Size and tiling properties are set only after both parse steps have succeeded.
			image.Width = width;
			image.Height = height;
			image.TileWidth = tileSize;
			image.TileHeight = tileSize;
			image.TileOverlap = tileOverlap;

			// Tile (0, 0) of the collected level is the one whose bytes become the image
			// thumbnail.
			var thumbnailTileId = new ImageTileId(pyramidLevel, 0, 0);
			var tiles = new ConcurrentDictionary<ImageTileId, string>();

			// Tiles are processed in parallel. Each one is read whole, gets a blob id from the
			// operation unit and is put there. Results go into a ConcurrentDictionary because many
			// threads add to it.
			Parallel.ForEach(tileFiles, kv =>
			{
				var f = new FileInfo(kv.Value);
				var data = new byte[(int)f.Length];
				using (var fs = new FileStream(kv.Value, FileMode.Open, FileAccess.Read))
					fs.Read(data, 0, data.Length);

				var tileBlob = new Blob(data);
				var tid = tileBlob.GenerateAndUpdateId(operationUnit);
				operationUnit.Put(tileBlob, true);

				tiles.TryAdd(kv.Key, tid);
				if (kv.Key.Equals(thumbnailTileId))
					((IImage)image).Thumbnail = data;
			});

			// Copies into a plain Dictionary once every parallel iteration has finished.
			image.ImageTiles = new Dictionary<ImageTileId, string>(tiles);
			return true;
		}

		/// <summary>
		/// Imports image contents as a Blob into an operation unit.
		/// </summary>
		/// <returns>
		/// True, when operation is successful .
		/// </returns>
		/// <param name="image">
		/// The image to be updated
		/// </param>
		/// <param name="operationUnit">
		/// The operation unit into which the image content is to be imported.
		/// </param>
		/// <param name="imageData">
		/// The image content as an byte array.
		/// </param>
		/// <param name="createThumbnail">
		/// Update the thumbnail property of the image.
		/// </param>
		/// <remarks>
		/// This operation does not save the blob. This needs to be done either by automatic saving feature of the operation unit (Put()) or explicitely (PutBlob).
		///
		/// The blob key of the image is updated.
		///
		/// The display image data of the image are also computed and stored.
		/// </remarks>
		/// <exception cref="ArgumentNullException">
		/// Thrown when image parameter or operationUnit parameter are null.
		/// </exception>
		public static bool ImportImage(this IImage image, ICatalogOperationUnit operationUnit, byte[] imageData, bool createThumbnail)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			// Without a FileName the supplied bytes are stored as the image blob. With a FileName
			// the file must exist, and imageData is not stored.
			if (string.IsNullOrEmpty(image.FileName))
			{
				if (imageData == null)
				{
					throw new ArgumentNullException("imageData");
				}

				image.StoreImageBlob(operationUnit, imageData);
			}
			else if (!File.Exists(image.FileName))
			{
				throw new FileNotFoundException(@"Cannot find image file");
			}

			// A display copy is made only for georeferenced images larger than 16384 pixels on
			// either side that have no display blob yet.
			if (image.Width > 16384 || image.Height > 16384)
			{
				var gimage = image as IGeoreferencedImage;
				if (gimage != null && string.IsNullOrEmpty(gimage.DisplayBlobKey))
				{
					(int, int) displaySize = default;
					byte[] displayImageData;
					// Reads from the supplied bytes when there are any, otherwise from the image
					// file.
					using (Stream displayStream = imageData != null ? (Stream)new MemoryStream(imageData) : new FileStream(image.FileName, FileMode.Open, FileAccess.Read))
					{
						// Produces PNG bytes limited to 16384 and reports the resulting size
						// through displaySize.
						displayImageData = ImageUtils.GetSizeLimitedImageBytes(displayStream, (image.Width, image.Height), 16384, new PngBitmapEncoder(), out displaySize);
					}

					// An empty or null result leaves DisplayWidth, DisplayHeight and
					// DisplayBlobKey unchanged.
					if (displayImageData != null && displayImageData.Length != 0)
					{
						gimage.DisplayWidth = displaySize.Item1;
						gimage.DisplayHeight = displaySize.Item2;
						gimage.StoreDisplayImageBlob(operationUnit, displayImageData);
					}
				}
			}

			// Without a thumbnail request, the rest is needed only when the size is still unknown,
			// meaning Width or Height is 0.
			if (!createThumbnail && image.Width != 0 && image.Height != 0)
				return true;

			try
			{
				Stream stream;
				if (string.IsNullOrEmpty(image.FileName))
					stream = new MemoryStream(imageData);
				else
					stream = new FileStream(image.FileName, FileMode.Open, FileAccess.Read);
				try
				{
					// A Width of 0 marks the size as unknown. Reading the size consumes the
					// stream, so Position is reset before the thumbnail reads it again.
					if (image.Width == 0)
					{
						var sz = ImageUtils.GetImageSize(stream);
						image.Width = sz.Item1;
						image.Height = sz.Item2;
						stream.Position = 0;
					}

					if (createThumbnail)
					{
						// The thumbnail is limited to 256 by 256, based on the image size known at
						// this point.
						image.Thumbnail = ImageUtils.GetImageThumbnailBytes(stream, (image.Width, image.Height), (256, 256));
					}
					return true;
				}
				finally
				{
					stream?.Dispose();
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
			return true;
		}

		public static Blob LoadImageBlob(this IImage image, ICatalogOperationUnit operationUnit)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			// Loads by BlobKey as it stands, including a null or empty key.
			return operationUnit.LoadBlob(image.BlobKey);
		}

		/// <summary>
		/// Returns the size of an image pixel.
		/// </summary>
		/// <param name="image"></param>
		public static double PixelSize(this IImage image)
		{
			// A calibrated XPixelSize wins unless it is NaN. A null image or a missing calibration
			// falls through to CalculatePixelSize, which gives NaN for a null image.
			var calibration = image?.InteriorOrientation?.CameraCalibration;
			if (calibration != null && !double.IsNaN(calibration.XPixelSize))
			{
				return calibration.XPixelSize;
			}
			return image.CalculatePixelSize();
		}

		/// <param name='image'>
		/// Image.
		/// </param>
		/// <param name='imageFilename'>
		/// Image filename.
		/// </param>
		public static bool SaveImage(this IImage image, ICatalogOperationUnit operationUnit, string imageFilename)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			if (string.IsNullOrEmpty(imageFilename))
			{
				throw new ArgumentNullException("imageFilename");
			}

			// The bytes come from the image file if one exists, otherwise from the stored blob.
			// False means neither gave data.
			if (!TryGetImage(image, operationUnit, out var bytes))
			{
				return false;
			}

			// An extension is added only when the name has none and the data matches a known
			// prefix. An explicit extension is kept even if it disagrees with the data.
			if (string.IsNullOrEmpty(Path.GetExtension(imageFilename)))
			{
				var ext = DataFormatExtensionFromImageData(bytes);
				if (ext != null)
					imageFilename = Path.ChangeExtension(imageFilename, ext);
			}
			// FileMode.Create overwrites any existing file.
			using (var fs = new FileStream(imageFilename, FileMode.Create))
			{
				fs.Write(bytes, 0, bytes.Length);
				return true;
			}
		}

		/// <summary>
		/// Writes the bytes unchanged when they already start with the PNG prefix. Otherwise
		/// ImageUtils converts them to PNG.
		/// </summary>
		public static bool SaveImageAsPng(this IImage image, ICatalogOperationUnit operationUnit, string imageFilename)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			if (string.IsNullOrEmpty(imageFilename))
			{
				throw new ArgumentNullException("imageFilename");
			}

			if (TryGetImage(image, operationUnit, out var bytes))
			{
				using (var fs = new FileStream(imageFilename, FileMode.Create))
				{
					// Relies on DataFormatFromImageData returning exactly this media type string
					// for PNG data.
					if (DataFormatFromImageData(bytes) == "image/png")
						fs.Write(bytes, 0, bytes.Length);
					else
						ImageUtils.WritePngImageBytes(fs, bytes);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Mirror of SaveImageAsPng for TIFF. Data that does not match either TIFF prefix is
		/// converted.
		/// </summary>
		public static bool SaveImageAsTiff(this IImage image, ICatalogOperationUnit operationUnit, string imageFilename)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			if (string.IsNullOrEmpty(imageFilename))
			{
				throw new ArgumentNullException("imageFilename");
			}

			if (TryGetImage(image, operationUnit, out var bytes))
			{
				using (var fs = new FileStream(imageFilename, FileMode.Create))
				{
					if (DataFormatFromImageData(bytes) != "image/tiff")
						ImageUtils.WriteTiffImageBytes(fs, bytes);
					else
						fs.Write(bytes, 0, bytes.Length);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Stores the display image contents as a blob within the operation unit.
		/// </summary>
		/// <param name="image">
		/// The image
		/// </param>
		/// <param name="operationUnit">
		/// The operation unit
		/// </param>
		/// <param name="displayImageData">
		/// The display image data as a byte array
		/// </param>
		/// <remarks>
		/// The display blob key of the image is updated.
		/// </remarks>
		/// <exception cref="ArgumentNullException">
		/// Thrown when image, displayImageData or operationUnit are null.
		/// </exception>
		public static void StoreDisplayImageBlob(this IGeoreferencedImage image, ICatalogOperationUnit operationUnit, byte[] displayImageData)
		{
			if (image == null)
			{
				throw new ArgumentNullException(@"image");
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			if (displayImageData == null)
			{
				throw new ArgumentNullException(nameof(displayImageData));
			}

			var blob = new Blob(displayImageData);
			// The key is generated and assigned to the image before the blob is put, so the image
			// refers to the key even if Put fails.
			image.DisplayBlobKey = blob.GenerateAndUpdateId(operationUnit);

			operationUnit.Put(blob, true);
		}

		/// <summary>
		/// Stores the image contents as a blob within the operation unit.
		/// </summary>
		/// <param name="image">
		/// The image
		/// </param>
		/// <param name="operationUnit">
		/// The operation unit
		/// </param>
		/// <param name="imageData">
		/// The image data as a byte array
		/// </param>
		/// <remarks>
		/// The blob key of the image is updated.
		/// </remarks>
		/// <exception cref="ArgumentNullException">
		/// Thrown when image, imageData or operationUnit are null.
		/// </exception>
		public static void StoreImageBlob(this IImage image, ICatalogOperationUnit operationUnit, byte[] imageData)
		{
			if (image == null)
			{
				throw new ArgumentNullException(@"image");
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			if (imageData == null)
			{
				throw new ArgumentNullException(nameof(imageData));
			}

			var blob = new Blob(imageData);
			// Same order as StoreDisplayImageBlob, but it updates BlobKey instead of
			// DisplayBlobKey.
			image.BlobKey = blob.GenerateAndUpdateId(operationUnit);

			operationUnit.Put(blob, true);
		}

		public static bool TryGetDisplayImage(this IGeoreferencedImage image, ICatalogOperationUnit operationUnit, out byte[] imageData)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			// Without a display key the operation unit is not asked, and imageData is set to null.
			if (string.IsNullOrEmpty(image.DisplayBlobKey))
			{
				imageData = null;
				return false;
			}
			return operationUnit.TryGetBlob(image.DisplayBlobKey, out imageData);
		}

		/// <summary>
		/// Reads the contents of an image from a file and returns it. 
		/// </summary>
		/// <returns>
		/// True when success. False otherwise.
		/// </returns>
		/// <param name="image">
		/// Image
		/// </param>
		/// <param name="operationUnit">
		/// Operation unit
		/// </param>
		/// <param name="imageData">
		/// The image contents.
		/// </param>
		public static bool TryGetImage(this IImage image, ICatalogOperationUnit operationUnit, out byte[] imageData)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}

			// An existing file takes precedence over the stored blob. An empty file returns false
			// and does not fall back to the blob.
			if (!string.IsNullOrEmpty(image.FileName) && File.Exists(image.FileName))
			{
				imageData = File.ReadAllBytes(image.FileName);
				if (imageData != null)
					return imageData.Length != 0;
				return false;
			}

			// Reached when there is no FileName or the file is gone. The result depends entirely
			// on the blob lookup.
			return operationUnit.TryGetBlob(image.BlobKey, out imageData);
		}

		/// <summary>
		/// Uses the camera pose from InstrumentSetup. It returns NaN when the setup is missing or
		/// is not an ICameraPose.
		/// </summary>
		public static Vector3D Unproject(this IImage image, Vector3D imagePoint)
		{
			var instrumentSetup = image?.InstrumentSetup as ICameraPose;
			if (instrumentSetup == null)
				return Vector3D.NaN;

			var attitude = instrumentSetup.Attitude;
			// Attitude is copied into a local because a property cannot be passed by ref.
			return Unproject(image, instrumentSetup.Position(), instrumentSetup.AttitudeCRS, ref attitude, imagePoint);
		}

		/// <summary>
		/// Maps an image point with depth Z to a world position. It scales the offset from the
		/// principal point by pixel size and Z over focal length, rotates the result by the
		/// transposed attitude and adds the camera position.
		/// </summary>
		public static Vector3D Unproject(this IImage image, IPosition position, ICoordinateReferenceSystem attitudeCRS, ref Matrix4D attitude, Vector3D imagePoint)
		{
			if (image == null || position == null)
			{
				return Vector3D.NaN;
			}

			var interiorOrientation = (IInteriorOrientation)image.InteriorOrientation;
			var calibration = interiorOrientation?.CameraCalibration;

			double pixelSize;
			double px;
			double py;
			double cf;
			double ys;
			// Calibration supplies the pixel size, the Y pixel scale, the principal point and the
			// focal length.
			if (calibration != null)
			{
				pixelSize = calibration.XPixelSize;
				ys = calibration.YPixelScale;
				px = interiorOrientation.PrincipalPoint.X;
				py = interiorOrientation.PrincipalPoint.Y;
				cf = interiorOrientation.FocalLength;
			}
			else
			{
				// Without calibration the principal point is the image centre, the Y scale is 1
				// and the EXIF-derived focal length is used.
				pixelSize = image.CalculatePixelSize();
				ys = 1;
				px = image.Width / 2d;
				py = image.Height / 2d;
				cf = image.FocalLength();
			}

			// Only a NaN pixel size is rejected here. A NaN focal length passes through into the
			// result.
			if (double.IsNaN(pixelSize))
				return Vector3D.NaN;

			Vector3D tmp;
			if (attitudeCRS != null && attitudeCRS.IsCartesian())
			{
				// Cartesian attitude keeps image X on the first axis. For example, point (1100,
				// 600, 50) with principal point (1000, 500), pixel size 0.01, focal length 10 and
				// scale 1 gives (5, 5, 50) before rotation.
				tmp = new Vector3D((imagePoint.X-px)*pixelSize*imagePoint.Z/cf, (imagePoint.Y-py)*pixelSize*imagePoint.Z/(cf*ys), imagePoint.Z);
			}
			else
			{
				// For a non-Cartesian or missing attitude CRS the two image axes are swapped, and
				// the Y scale follows the image Y offset into the first component.
				tmp = new Vector3D((imagePoint.Y-py)*pixelSize*imagePoint.Z/(cf*ys), (imagePoint.X-px)*pixelSize*imagePoint.Z/cf, imagePoint.Z);
			}
			// The transposed attitude is applied, and the rotated vector is offset by the position
			// coordinates.
			var res = Vector3D.Transform(tmp, Matrix4D.Transpose(attitude));
			return new Vector3D(position.X+res.X, position.Y+res.Y, position.Z+res.Z);
		}

		/// <summary>
		/// Reads the media tag as a boxed double. A missing tag, a tag of another type, or null
		/// media tags gives NaN, which CalculatePixelSize treats as unavailable.
		/// </summary>
		private static double FocalPlaneXResolution(this object image)
		{
			object resolution = null;
			IDictionary<string, object> mediaTags = ((IImage)image)?.MediaTags;
			if (mediaTags != null && mediaTags.TryGetValue("FocalPlaneXResolution", out resolution) && resolution is double)
				return (double)resolution;
			return double.NaN;
		}

		/// <summary>
		/// Same lookup as FocalPlaneXResolution, for the Y tag.
		/// </summary>
		private static double FocalPlaneYResolution(this object image)
		{
			object resolution = null;
			IDictionary<string, object> mediaTags = ((IImage)image)?.MediaTags;
			if (mediaTags != null && mediaTags.TryGetValue("FocalPlaneYResolution", out resolution) && resolution is double)
				return (double)resolution;
			return double.NaN;
		}
	}
}
