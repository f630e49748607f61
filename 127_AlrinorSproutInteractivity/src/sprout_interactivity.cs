/*
 * Gives image-tile shapes an identity made from their tile definition, and stores what a ray
 * intersection test found. ImageTileStyledShape turns its tile definition into a "zoom/x/y" key,
 * and its equality, hashing and ToString all go through that key. IntersectionResult is a
 * read-only holder for a hit object reference, with the optional shape, intersectable and two ray
 * distances.
 */
using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Model;
using AvaloniaUI_IShapeStyle = Alrinor.Sprout.Media.Contracts.IShapeStyle;

namespace Alrinor.Sprout.Interactivity
{
	internal sealed partial class ImageTileStyledShape : LayeredStyledShape, IEquatable<ImageTileStyledShape>
	{
		public ImageTileStyledShape(IShape shape, AvaloniaUI_IShapeStyle shapeStyle, ILayer layer)
			: base(shape, shapeStyle, layer)
		{
		}

		internal ImageTileStyledShape(IObjectReference objectReference, IShape shape, AvaloniaUI_IShapeStyle shapeStyle, ILayer layer)
			: base(objectReference, shape, shapeStyle, layer)
		{
		}

		internal ImageTileStyledShape(LayeredStyledShape other, ILayer layer)
			: base(other, layer)
		{
		}

		internal ImageTileStyledShape(LayeredStyledShape other, AvaloniaUI_IShapeStyle shapeStyle, ILayer layer)
			: base(other, shapeStyle, layer)
		{
		}

		public TileDefinition TileDefintion
		{
			get
			{
				return this.tileDefinition_;
			}
		}

		public string TileId
		{
			get
			{
				TileDefinition tileDefintion = this.TileDefintion;
				if (tileDefintion == null)
				{
					return null;
				}
				// The key joins zoom level, X and Y with slashes, so zoom 3, X 5, Y 2 gives
				// "3/5/2".
				return $"{tileDefintion.ZoomLevel}/{tileDefintion.X}/{tileDefintion.Y}";
			}
		}

		/// <summary>
		/// Equality uses only the tile key, so layer, style and shape are ignored. Two shapes that
		/// both lack a tile definition have null keys and compare equal.
		/// </summary>
		public bool Equals(ImageTileStyledShape other)
		{
			if (other != null)
			{
				return string.Equals(other.TileId, this.TileId);
			}
			return false;
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as ImageTileStyledShape);
		}

		/// <summary>
		/// Returns 0 for a null key, matching Equals treating all null-key shapes as equal, so such
		/// shapes can share a hash bucket.
		/// </summary>
		public override int GetHashCode()
		{
			if (this.TileId == null)
			{
				return 0;
			}
			return this.TileId.GetHashCode();
		}

		public override string ToString()
		{
			// Without a tile key this falls back to the base class text instead of returning null.
			if (this.TileId == null)
			{
				return base.ToString();
			}
			return this.TileId;
		}

		private readonly TileDefinition tileDefinition_;
	}

	public class IntersectionResult : IIntersectionResult
	{
		/// <summary>
		/// Only the reference is set here, so Shape and Intersectable stay null and both distances
		/// stay 0.
		/// </summary>
		public IntersectionResult(IObjectReference reference)
		{
			this.reference_ = reference;
		}

		public IntersectionResult(IObjectReference reference, IShape shape, IIntersectable intersectable, double distanceOnRay, double distanceToRay)
		{
			this.reference_ = reference;
			this.shape_ = shape;
			this.intersectable_ = intersectable;
			this.distanceOnRay_ = distanceOnRay;
			this.distanceToRay_ = distanceToRay;
		}

		public double DistanceOnRay
		{
			get
			{
				return this.distanceOnRay_;
			}
		}

		public double DistanceToRay
		{
			get
			{
				return this.distanceToRay_;
			}
		}

		public Alrinor.Sprout.Geometry.Contracts.IIntersectable Intersectable
		{
			get
			{
				return this.intersectable_;
			}
		}

		public IObjectReference Reference
		{
			get
			{
				return this.reference_;
			}
		}

		public IShape Shape
		{
			get
			{
				return this.shape_;
			}
		}

		private readonly double distanceOnRay_;

		private readonly double distanceToRay_;

		private readonly IIntersectable intersectable_;

		private readonly IObjectReference reference_;

		private readonly IShape shape_;
	}
}
