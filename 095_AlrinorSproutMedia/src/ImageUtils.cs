using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media.Exif;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Alrinor.Sprout.Media
{
	/// <summary>
	/// Image Utilities
	/// </summary>
	public static class ImageUtils
	{
		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <returns></returns>
		public static BitmapImage GetImage(string filename)
		{
			return GetImage(i => i.UriSource = new Uri(filename, UriKind.Absolute));
		}

		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <returns></returns>
		public static BitmapImage GetImage(Stream imageStream)
		{
			if (imageStream == null)
			{
				throw new ArgumentNullException("imageStream");
			}

			return GetImage(i => i.StreamSource = imageStream);
		}

		/// <summary>
		/// Gets the image bytes.
		/// </summary>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="encoder">The encoder.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetImageBytes(byte[] imageBytes, BitmapEncoder encoder)
		{
#if SQLCLR
#pragma warning disable 0618, 0612
#endif

			// Don't wrap this using Statement with that from here down, it will dispose this stream twice
			var s = new MemoryStream(imageBytes);

			try
			{
				return GetImageBytes(GetImage(s), encoder);
			}
			finally
			{
				s?.Dispose();
			}

#if SQLCLR
#pragma warning restore 0618, 0612
#endif
		}

		/// <summary>
		/// Gets the image bytes.
		/// </summary>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="encoder">The encoder.</param>
		/// <param name="desiredPixelFormat">The desired pixel format.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetImageBytes(byte[] imageBytes, BitmapEncoder encoder, string desiredPixelFormat)
		{
#if SQLCLR
#pragma warning disable 0618, 0612
#endif

			// Don't wrap this using statement with that from here down, it will dispose this stream twice
			var s = new MemoryStream(imageBytes);


			try
			{
				var converted = new FormatConvertedBitmap();
				converted.BeginInit();
				converted.Source = GetImage(s);
				converted.DestinationFormat = CreatePixelFormat(desiredPixelFormat);
				converted.EndInit();
				converted.Freeze();

				return GetImageBytes(converted, encoder);
			}
			finally
			{
				s?.Dispose();
			}


#if SQLCLR
#pragma warning restore 0618, 0612
#endif
		}

		/// <summary>
		/// Gets the image bytes.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <param name="encoder">The encoder.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetImageBytes(BitmapSource image, BitmapEncoder encoder)
		{
#if SQLCLR
#pragma warning disable 0618, 0612
#endif

			using (var stream = new MemoryStream())
			{
				WriteImageBytes(stream, image, encoder);
				return stream.ToArray();
			}

#if SQLCLR
#pragma warning restore 0618, 0612
#endif
		}

		/// <summary>
		/// Gets the size of the image.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <returns></returns>
		public static (int width, int height) GetImageSize(Stream imageStream)
		{
			if (imageStream == null)
			{
				throw new ArgumentNullException("imageStream");
			}

			var image = GetImage(imageStream);

			return (image.PixelWidth, image.PixelHeight);
		}

		/// <summary>
		/// Gets the size of the image.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <returns></returns>
		public static (int Width, int Height) GetImageSize(string filename)
		{
			if (string.IsNullOrEmpty(filename))
			{
				throw new ArgumentNullException("filename");
			}

			var image = GetImage(filename);

			return (image.PixelWidth, image.PixelHeight);
		}

		/// <summary>
		/// Gets the image thumbnail.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <param name="originalDimensions">The dimensions of the image allowing for the image rotation in camera.</param>
		/// <param name="desiredDimensions">The desired dimensions.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static BitmapImage GetImageThumbnail(Stream imageStream, (int Width, int Height) originalDimensions, (int Width, int Height) desiredDimensions)
		{
			if (imageStream == null)
			{
				throw new ArgumentNullException("imageStream");
			}

			if (!imageStream.CanSeek)
			{
				throw new ArgumentException("The stream must support Position", "imageStream");
			}


			try
			{
				using (var file = new ExifFile(imageStream, true))
				{
					// Get Thumbnail
					var imageBytes = file.GetJpegThumbnailBytes();

					// Convert to bitmap
					if (imageBytes != null)
						imageStream = new MemoryStream(imageBytes);
				}
			}
			catch (ExifNotFoundException)
			{
			}
			finally
			{
				// ReSharper disable once ConstantConditionalAccessQualifier
				imageStream.Position = 0;
			}


			var image = new BitmapImage();
			image.BeginInit();
			image.CacheOption = BitmapCacheOption.None;
			image.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;

			if (originalDimensions.Width / originalDimensions.Height < 1)
			{
				image.DecodePixelHeight = desiredDimensions.Height;
			}
			else
			{
				image.DecodePixelWidth = desiredDimensions.Width;
			}

			image.StreamSource = imageStream;
			image.EndInit();
			image.Freeze();

			return image;
		}

		/// <summary>
		/// Gets the image thumbnail.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="desiredDimensions">The desired dimensions.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static BitmapImage GetImageThumbnail(string filename, (int Width, int Height) originalDimensions, (int Width, int Height) desiredDimensions)
		{
			if (filename == null)
			{
				throw new ArgumentNullException("filename");
			}

			var image = new BitmapImage();
			image.BeginInit();
			image.CacheOption = BitmapCacheOption.None;
			image.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;

			if (originalDimensions.Width / originalDimensions.Height < 1)
			{
				image.DecodePixelHeight = desiredDimensions.Height;
			}
			else
			{
				image.DecodePixelWidth = desiredDimensions.Width;
			}

			try
			{
				using (var file = new ExifFile(filename))
				{
					// Get Thumbnail
					var imageBytes = file.GetJpegThumbnailBytes();

					// Convert to bitmap
					if (imageBytes != null)
						image.StreamSource = new MemoryStream(imageBytes);
				}
			}
			catch (ExifNotFoundException)
			{
			}

			//DelayLoad - only if it didn't load the thumbnail
			if (image.StreamSource == null)
			{
				image.UriSource = new Uri(filename, UriKind.Absolute);
			}

			image.EndInit();
			image.Freeze();

			return image;
		}

		/// <summary>
		/// Gets the image thumbnail bytes.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="desiredDimensions">The desired dimensions.</param>
		/// <returns></returns>
		public static byte[] GetImageThumbnailBytes(Stream imageStream, (int Width, int Height) originalDimensions, (int Width, int Height) desiredDimensions)
		{
			var encoder = new JpegBitmapEncoder();
			encoder.QualityLevel = 60;

			return GetImageThumbnailBytes(imageStream, originalDimensions, desiredDimensions, encoder);
		}

		/// <summary>
		/// Gets the image thumbnail bytes.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="desiredDimensions">The desired dimensions.</param>
		/// <param name="encoder">The encoder.</param>
		/// <returns></returns>
		public static byte[] GetImageThumbnailBytes(Stream imageStream, (int Width, int Height) originalDimensions, (int Width, int Height) desiredDimensions, BitmapEncoder encoder)
		{
			if (encoder == null)
			{
				throw new ArgumentNullException("encoder");
			}

			return GetImageBytes(GetImageThumbnail(imageStream, originalDimensions, desiredDimensions), encoder);
		}

		/// <summary>
		/// Gets the image tile.
		/// </summary>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="tileDesiredDimensions">The tile desired dimensions.</param>
		/// <param name="tileIndex">Index of the tile.</param>
		/// <param name="tileIndexExtents">The tile index extents.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "Body")]
		[SuppressMessage("Microsoft.Mobility", "CA1926:DontAssignByteArraysToOtherVariables", MessageId = "imageData")]
		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", MessageId = "width")]
		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", MessageId = "height")]
		public static BitmapSource GetImageTile(byte[] imageBytes, (int Width, int Height) tileDesiredDimensions, (int Width, int Height) tileIndex, (int Width, int Height) tileIndexExtents)
		{
			using (var s = new MemoryStream(imageBytes))
			{
				var image = GetImage(s);
				var sourceStride = image.PixelWidth * image.Format.BitsPerPixel / 8;
				var sourcePixels = new byte[sourceStride * image.PixelHeight];
				image.CopyPixels(sourcePixels, sourceStride, 0);

				var height = tileIndex.Height < tileIndexExtents.Height - 1 ?
					tileDesiredDimensions.Height : image.PixelHeight % tileDesiredDimensions.Height;
				var width = tileIndex.Width < tileIndexExtents.Width - 1 ?
					tileDesiredDimensions.Width : image.PixelWidth % tileDesiredDimensions.Width;

				// A last tile that fits exactly is a full tile
				if (height == 0)
					height = tileDesiredDimensions.Height;
				if (width == 0)
					width = tileDesiredDimensions.Width;

				var outputStride = width * image.Format.BitsPerPixel / 8;
				var outputPixels = new byte[outputStride * height];

				// Copy the pixel data from source to output
				var bytesPerPixel = image.Format.BitsPerPixel / 8;
				var sourceIndex = sourceStride * tileIndex.Height * tileDesiredDimensions.Height + tileDesiredDimensions.Width * tileIndex.Width * bytesPerPixel;
				var destIndex = 0;

				for (var y = 0; y < height; ++y)
				{
					for (var x = 0; x < width; ++x)
					{
						for (var byteIndex = 0; byteIndex < bytesPerPixel; byteIndex++)
						{
							outputPixels[destIndex + byteIndex] = sourcePixels[sourceIndex + byteIndex];
						}
						destIndex += bytesPerPixel;
						sourceIndex += bytesPerPixel;
					}
					sourceIndex += sourceStride - (width * bytesPerPixel);
				}


				return BitmapSource.Create(width, height, image.DpiX, image.DpiY, image.Format, image.Palette, outputPixels, outputStride);
			}
		}

		/// <summary>
		/// Gets the JPG image bytes.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <param name="jpegQuality">The jpeg quality.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetJpgImageBytes(BitmapSource image, int jpegQuality)
		{
			var encoder = new JpegBitmapEncoder
			{
				QualityLevel = jpegQuality
			};

			return GetImageBytes(image, encoder);
		}

		/// <summary>
		/// Gets the JPG image bytes.
		/// </summary>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="jpegQuality">The jpeg quality.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetJpgImageBytes(byte[] imageBytes, int jpegQuality)
		{
#if SQLCLR
#pragma warning disable 0618, 0612
#endif

			byte[] result;

			// Don't wrap this using statement with that from here down, it will dispose this stream twice
			var s = new MemoryStream(imageBytes);

			try
			{
				result = GetJpgImageBytes(GetImage(s), jpegQuality);
			}
			finally
			{
				s?.Dispose();
			}

			return result;

#if SQLCLR
#pragma warning restore 0618, 0612
#endif
		}

		/// <summary>
		/// Gets the PNG image bytes.
		/// </summary>
		/// <param name="imageBytes">The image bytes.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetPngImageBytes(byte[] imageBytes)
		{
			return GetImageBytes(imageBytes, new PngBitmapEncoder());
		}

		/// <summary>
		/// Gets the raw image bytes.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetRawImageBytes(BitmapSource image)
		{
			return GetImageBytes(image, new BmpBitmapEncoder());
		}

		/// <summary>
		/// Gets the raw image thumbnail bytes.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="desiredDimensions">The desired dimensions.</param>
		/// <returns></returns>
		public static byte[] GetRawImageThumbnailBytes(Stream imageStream, (int Width, int Height) originalDimensions, (int Width, int Height) desiredDimensions)
		{
			return GetImageThumbnailBytes(imageStream, originalDimensions, desiredDimensions, new BmpBitmapEncoder());
		}

		/// <summary>
		/// Gets the resized image.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <param name="desiredDimensions">The desired dimensions.</param>
		/// <returns></returns>
		public static BitmapImage GetResizedImage(Stream imageStream, (int Width, int Height) desiredDimensions)
		{
			if (imageStream == null)
			{
				throw new ArgumentNullException("imageStream");
			}

			return GetResizedImage(i => i.StreamSource = imageStream, desiredDimensions);
		}

		/// <summary>
		/// Gets the resized image bytes.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <param name="desiredDimensions">The desired dimensions.</param>
		/// <param name="encoder">The encoder.</param>
		/// <returns></returns>
		public static byte[] GetResizedImageBytes(Stream imageStream, (int Width, int Height) desiredDimensions, BitmapEncoder encoder)
		{
			return GetImageBytes(GetResizedImage(imageStream, desiredDimensions), encoder);
		}

		/// <summary>
		/// Gets the size limited image.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="maximumSize">Maximum size of the bitmap.</param>
		/// <returns></returns>
		public static BitmapImage GetSizeLimitedImage(string filename, (int Width, int Height) originalDimensions, int maximumSize)
		{
			if (filename == null)
			{
				throw new ArgumentNullException("filename");
			}

			return GetSizeLimitedImage(i => i.UriSource = new Uri(filename, UriKind.Absolute), originalDimensions, maximumSize);
		}

		/// <summary>
		/// Gets the size limited image.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="maximumSize">Maximum size to which the image should be constrained.</param>
		/// <returns></returns>
		public static BitmapImage GetSizeLimitedImage(Stream imageStream, (int Width, int Height) originalDimensions, int maximumSize)
		{
			if (imageStream == null)
			{
				throw new ArgumentNullException("imageStream");
			}

			return GetSizeLimitedImage(i => i.StreamSource = imageStream, originalDimensions, maximumSize);
		}

		/// <summary>
		/// Gets the size limited image bytes.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="maximumSize">Maximum size of the bitmap.</param>
		/// <param name="encoder">The encoder.</param>
		/// <returns></returns>
		public static byte[] GetSizeLimitedImageBytes(string filename, (int Width, int Height) originalDimensions, int maximumSize, BitmapEncoder encoder)
		{
			return GetImageBytes(GetSizeLimitedImage(filename, originalDimensions, maximumSize), encoder);
		}

		/// <summary>
		/// Gets the size limited image bytes.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="maximumSize">Maximum size of the bitmap.</param>
		/// <param name="encoder">The encoder.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "stopwatch", Justification = "Might be valauable for later performance tuning")]
		[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Really?")]

		public static byte[] GetSizeLimitedImageBytes(Stream imageStream, (int Width, int Height) originalDimensions, int maximumSize, BitmapEncoder encoder)
		{
			return GetImageBytes(GetSizeLimitedImage(imageStream, originalDimensions, maximumSize), encoder);
		}

		/// <summary>
		/// Gets the size limited image bytes.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="maximumSize">Maximum size of the bitmap.</param>
		/// <param name="encoder">The encoder.</param>
		/// <param name="newDimension">The new dimension.</param>
		/// <returns></returns>
		public static byte[] GetSizeLimitedImageBytes(string filename, (int Width, int Height) originalDimensions, int maximumSize, BitmapEncoder encoder, out (int Width, int Height) newDimension)
		{
			var image = GetSizeLimitedImage(filename, originalDimensions, maximumSize);
			newDimension = (image.PixelWidth, image.PixelHeight);

			return GetImageBytes(image, encoder);
		}

		/// <summary>
		/// Gets the size limited image bytes.
		/// </summary>
		/// <param name="imageStream">The image stream.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="maximumSize">Maximum size of the bitmap.</param>
		/// <param name="encoder">The encoder.</param>
		/// <param name="newDimension">The new dimension.</param>
		/// <returns></returns>
		public static byte[] GetSizeLimitedImageBytes(Stream imageStream, (int Width, int Height) originalDimensions, int maximumSize, BitmapEncoder encoder, out (int Width, int Height) newDimension)
		{
			var image = GetSizeLimitedImage(imageStream, originalDimensions, maximumSize);
			newDimension = (image.PixelWidth, image.PixelHeight);

			return GetImageBytes(image, encoder);
		}

		/// <summary>
		/// Gets the TIFF image bytes.
		/// </summary>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="desiredDimensions">The desired dimensions.</param>
		/// <param name="desiredPixelFormat">The desired pixel format.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentException"></exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose"), SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
		public static byte[] GetTiffImageBytes(byte[] imageBytes, (int Width, int Height) originalDimensions, (int Width, int Height) desiredDimensions, string desiredPixelFormat)
		{
			var resize = originalDimensions.Width != desiredDimensions.Width || originalDimensions.Height != desiredDimensions.Height;

			using (var s = new MemoryStream(imageBytes))
			{
				var converted = new FormatConvertedBitmap();
				converted.BeginInit();
				converted.Source = resize ? GetResizedImage(s, desiredDimensions) : GetImage(s);
				converted.DestinationFormat = CreatePixelFormat(desiredPixelFormat);
				converted.EndInit();
				converted.Freeze();

				return GetImageBytes(converted, new TiffBitmapEncoder());
			}
		}

		/// <summary>
		/// Gets the TIFF image bytes.
		/// </summary>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="desiredPixelFormat">The desired pixel format.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetTiffImageBytes(byte[] imageBytes, string desiredPixelFormat)
		{
			return GetImageBytes(imageBytes, new TiffBitmapEncoder(), desiredPixelFormat);
		}

		/// <summary>
		/// Gets the TIFF image bytes.
		/// </summary>
		/// <param name="imageBytes">The image bytes.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetTiffImageBytes(byte[] imageBytes)
		{
			return GetImageBytes(imageBytes, new TiffBitmapEncoder());
		}

		/// <summary>
		/// Gets the TIFF image tile bytes.
		/// </summary>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="tileDesiredDimensions">The tile desired dimensions.</param>
		/// <param name="tileIndex">Index of the tile.</param>
		/// <param name="tileIndexExtents">The tile index extents.</param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "There is no disposeable to dispose")]
		public static byte[] GetTiffImageTileBytes(byte[] imageBytes, (int Width, int Height) tileDesiredDimensions, (int Width, int Height) tileIndex, (int Width, int Height) tileIndexExtents)
		{
			return GetImageBytes(GetImageTile(imageBytes, tileDesiredDimensions, tileIndex, tileIndexExtents), new TiffBitmapEncoder());
		}

		/// <summary>
		/// Try to update image resolution in place (JPEG)
		/// </summary>
		/// <param name="imageData">bitmap data</param>
		/// <param name="dpiX">Horiz resolution</param>
		/// <param name="dpiY">Vert resolution</param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Ordering", "SA1129:DoNotUseDefaultValueTypeConstructors", Justification = "Default constructor is acceptable for structures")]
		public static bool TryUpdateImageResolution(byte[] imageData, int dpiX, int dpiY)
		{
			if (imageData == null)
			{
				throw new ArgumentNullException("imageData");
			}

			if (dpiX <= 0 || dpiY <= 0)
				throw new ArgumentException("DPI must be non-zero");

			var changed = false;

			// Look for a JFIF header
			for (int i = 0; i < 32; i++)
			{
				if (imageData[i] == 'J' && imageData[i + 1] == 'F' && imageData[i + 2] == 'I' && imageData[i + 3] == 'F' && imageData[i + 4] == 0x00)
				{
					int existingDpiX = (imageData[i + 8] << 8) | imageData[i + 9];
					int existingDpiY = (imageData[i + 10] << 8) | imageData[i + 11];

					if (existingDpiX != dpiX || existingDpiY != dpiY)
					{
						imageData[i + 8] = (byte)((dpiX >> 8) & 0xFF);
						imageData[i + 9] = (byte)((dpiX >> 0) & 0xFF);
						imageData[i + 10] = (byte)((dpiY >> 8) & 0xFF);
						imageData[i + 11] = (byte)((dpiY >> 0) & 0xFF);
					}

					changed = true;
				}
			}

			var exifUpdated = false;

			try
			{
				var file = new ExifFile(new MemoryStream(imageData));

				try
				{
					exifUpdated = file.UpdateTagValue<double>(ExifTags.XResolution, dpiX) && file.UpdateTagValue<double>(ExifTags.YResolution, dpiY);
				}
				finally
				{
					file?.Dispose();
				}
			}
			catch
			{
			}

			return changed | exifUpdated;
		}

		/// <summary>
		/// Writes the image bytes.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="encoder">The encoder.</param>
		/// <param name="desiredPixelFormat">The desired pixel format.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "That is what we are doing")]
		public static void WriteImageBytes(Stream target, byte[] imageBytes, BitmapEncoder encoder, string desiredPixelFormat)
		{
			// Don't wrap this using statement with that from here down, it will dispose this stream twice
			var s = new MemoryStream(imageBytes);

			try
			{
				var converted = new FormatConvertedBitmap();
				converted.BeginInit();
				converted.Source = GetImage(s);
				converted.DestinationFormat = CreatePixelFormat(desiredPixelFormat);
				converted.EndInit();
				converted.Freeze();

				WriteImageBytes(target, converted, encoder);
			}
			finally
			{
				s?.Dispose();
			}
		}

		/// <summary>
		/// Writes the image bytes.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="encoder">The encoder.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "That is what we are doing")]
		public static void WriteImageBytes(Stream target, byte[] imageBytes, BitmapEncoder encoder)
		{
			// Don't wrap this using statement with that from here down, it will dispose this stream twice
			var s = new MemoryStream(imageBytes);

			try
			{
				WriteImageBytes(target, GetImage(s), encoder);
			}
			finally
			{
				s?.Dispose();
			}
		}

		/// <summary>
		/// Writes the image bytes.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="image">The image.</param>
		/// <param name="encoder">The encoder.</param>
		/// <exception cref="System.ArgumentNullException">target</exception>
		public static void WriteImageBytes(Stream target, BitmapSource image, BitmapEncoder encoder)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			if (encoder == null)
			{
				throw new ArgumentNullException("encoder");
			}

			encoder.Frames.Add(BitmapFrame.Create(image));
			encoder.Save(target);
		}

		/// <summary>
		/// Writes the jpg image bytes.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="jpegQuality">The jpeg quality.</param>
		public static void WriteJpgImageBytes(Stream target, byte[] imageBytes, int jpegQuality)
		{
			var encoder = new JpegBitmapEncoder
			{
				QualityLevel = jpegQuality
			};

			WriteImageBytes(target, imageBytes, encoder);
		}

		/// <summary>
		/// Writes the PNG image bytes.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="imageBytes">The image bytes.</param>
		public static void WritePngImageBytes(Stream target, byte[] imageBytes)
		{
			WriteImageBytes(target, imageBytes, new PngBitmapEncoder());
		}

		/// <summary>
		/// Writes the TIFF image bytes.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="imageBytes">The image bytes.</param>
		public static void WriteTiffImageBytes(Stream target, byte[] imageBytes)
		{
			WriteImageBytes(target, imageBytes, new TiffBitmapEncoder());
		}

		/// <summary>
		/// Writes the TIFF image bytes.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="desiredPixelFormat">The desired pixel format.</param>
		public static void WriteTiffImageBytes(Stream target, byte[] imageBytes, string desiredPixelFormat)
		{
			WriteImageBytes(target, imageBytes, new TiffBitmapEncoder(), desiredPixelFormat);
		}

		/// <summary>
		/// Writes the TIFF image bytes.
		/// </summary>
		/// <param name="target">The target output stream.</param>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="originalDimensions">The original dimensions.</param>
		/// <param name="desiredDimensions">The desired dimensions.</param>
		/// <param name="desiredPixelFormat">The desired pixel format.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "It's ok to assign a stream to a variable and use using on the variable"), SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "DAMN IT")]
		public static void WriteTiffImageBytes(Stream target, byte[] imageBytes, (int Width, int Height) originalDimensions, (int Width, int Height) desiredDimensions, string desiredPixelFormat)
		{
			var resize = originalDimensions.Width != desiredDimensions.Width || originalDimensions.Height != desiredDimensions.Height;

			using (var s = new MemoryStream(imageBytes))
			{
				var converted = new FormatConvertedBitmap();
				converted.BeginInit();
				converted.Source = resize ? GetResizedImage(s, desiredDimensions) : GetImage(s);
				converted.DestinationFormat = CreatePixelFormat(desiredPixelFormat);
				converted.EndInit();
				converted.Freeze();

				WriteImageBytes(target, converted, new TiffBitmapEncoder());
			}


		}

		/// <summary>
		/// Writes the TIFF image tile bytes.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="imageBytes">The image bytes.</param>
		/// <param name="tileDesiredDimensions">The tile desired dimensions.</param>
		/// <param name="tileIndex">Index of the tile.</param>
		/// <param name="tileIndexExtents">The tile index extents.</param>
		public static void WriteTiffImageTileBytes(Stream target, byte[] imageBytes, (int Width, int Height) tileDesiredDimensions, (int Width, int Height) tileIndex, (int Width, int Height) tileIndexExtents)
		{
			var image = GetImageTile(imageBytes, tileDesiredDimensions, tileIndex, tileIndexExtents);

			WriteImageBytes(target, image, new TiffBitmapEncoder());
		}

		/// <summary>
		/// Creates the pixel format.
		/// </summary>
		/// <param name="pixelFormatName">Name of the pixel format.</param>
		/// <returns></returns>
		internal static PixelFormat CreatePixelFormat(string pixelFormatName)
		{
			return ((PixelFormat)(TypeDescriptor.GetConverter(typeof(PixelFormat)).ConvertFrom(pixelFormatName)));
		}

		private static BitmapImage GetImage(Action<BitmapImage> sourceSetter)
		{
			var image = new BitmapImage();
			image.BeginInit();
			image.CacheOption = BitmapCacheOption.None;
			image.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
			sourceSetter(image);
			image.EndInit();
			image.Freeze();

			return image;
		}

		private static BitmapImage GetResizedImage(Action<BitmapImage> sourceSetter, (int Width, int Height) desiredDimensions)
		{
			var image = new BitmapImage();
			image.BeginInit();
			image.CacheOption = BitmapCacheOption.None;
			image.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
			sourceSetter(image);

			image.DecodePixelHeight = desiredDimensions.Height;
			image.DecodePixelWidth = desiredDimensions.Width;

			image.EndInit();
			image.Freeze();

			return image;
		}

		private static BitmapImage GetSizeLimitedImage(Action<BitmapImage> sourceSetter, (int Width, int Height) originalDimensions, int maximumSize)
		{
			var image = new BitmapImage();
			image.BeginInit();
			image.CacheOption = BitmapCacheOption.None;
			image.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
			sourceSetter(image);

			if (originalDimensions.Width > maximumSize || originalDimensions.Height > maximumSize)
			{
				// Portrait
				if (originalDimensions.Width / originalDimensions.Height < 1)
				{
					image.DecodePixelHeight = maximumSize;
				}
				else
				{
					image.DecodePixelWidth = maximumSize;
				}
			}

			image.EndInit();
			image.Freeze();

			return image;
		}
	}
}
