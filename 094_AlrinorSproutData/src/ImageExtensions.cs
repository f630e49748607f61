using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using System;
using System.Linq;

namespace Alrinor.Sprout.Data
{
	/// <summary>
	/// Extension methods for images.
	/// </summary>
	public static partial class ImageExtensions
	{
		/// <summary>Imports a planar image from the file system and initializes it</summary>
		/// <param name="image">The image to import and store.</param>
		/// <param name="operationUnit">Unit of work in which the image is to be inserted.</param>
		/// <param name="transformationSetProvider">Transformation set provider that determines the coordinate mapping between ImageInfo.PixelCenterCoordinates_NorthWest and Wgs84.</param>
		/// <param name="imageFilename">The fully qualified file name of the image file.</param>
		/// <returns>Returns whether the insert operation succeeded</returns>
		public static bool ImportImage(this IImage image, ICatalogOperationUnit operationUnit, ITransformationSetProvider transformationSetProvider, string imageFilename)
		{
			// Fixes the height reference to ellipsoidal heights, so callers of this overload
			// cannot choose another height kind. The return value comes from the overload that
			// takes the height kind.
			return ImportImage(image, operationUnit, transformationSetProvider, HeightKind.Ellipsoidal, imageFilename);
		}
	}
}
