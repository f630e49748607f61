using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Imaging.XmpMeta;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Exif;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using System;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Data
{
	/// <summary>
	/// Contains extension methods for images.
	/// </summary>
	public static partial class ImageExtensions
	{

		/// <summary>
		/// Sets the image to the appropriate spatial reference.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <param name="operationUnit">The operation unit.</param>
		/// <param name="transformationSetProvider">The transformation set provider for evaluating geoid undulation.</param>
		/// <param name="heightKind">The KIND of height considering or if unknown, the UNKNOWN height KIND.</param>
		/// <param name="imageFilename">The image filename.</param>
		public static bool ImportImage(this IImage image, ICatalogOperationUnit operationUnit, ITransformationSetProvider transformationSetProvider, HeightKind heightKind, string imageFilename)
		{
			if (image == null)
			{
				throw new ArgumentNullException(nameof(image));
			}

			if (operationUnit == null)
			{
				throw new ArgumentNullException(nameof(operationUnit));
			}

			// An empty filename is rejected with the same exception as null.
			if (string.IsNullOrEmpty(imageFilename))
			{
				throw new ArgumentNullException(nameof(imageFilename));
			}

			// A missing file is reported by returning false instead of throwing, so callers can
			// tell it apart from invalid arguments.
			if (!File.Exists(imageFilename))
			{
				return false;
			}

			byte[] arrBytes;

			using (FileStream fs = new FileInfo(imageFilename).OpenRead())
			{
				// The buffer is sized from the stream length, so the whole file is held in memory
				// before the import.
				arrBytes = new byte[ fs.Length ];

				fs.Read(arrBytes, 0, arrBytes.Length);
			}

			// Metadata detection from the bytes is requested only when the image has no interior
			// orientation yet, so an existing orientation is passed through to the catalog import
			// unchanged.
			return Alrinor.Sprout.Dom.Persistence.ImageExtensions.ImportImage(image, operationUnit, arrBytes,
				// if the image has no orientation information, then determine its metadata from its image arrBytes
				image.InteriorOrientation == null);
		}
	}
}
