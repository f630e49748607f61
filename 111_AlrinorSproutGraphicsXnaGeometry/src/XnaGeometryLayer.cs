

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	using System;

	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Graphics.Xna;
	using Alrinor.Sprout.Graphics.Xna.Contracts;
	using Alrinor.Sprout.Media.Contracts;

	/// <summary>
	/// The XNA geometry layer base class.
	/// </summary>
	public abstract class XnaGeometryLayer : XnaOrderedDrawableList<XnaGeometryLayer>, IXnaOrderedBufferedDrawable
	{
		/// <summary>
		/// Creates a layer.
		/// </summary>
		/// <returns>A <see cref="XnaGeometryLayer"/> instance.</returns>
		public static XnaGeometryLayer CreateLayer()
		{
			// This always returns the concrete implementation; callers see only the abstract type.
			return new XnaGeometryLayerImpl();
		}

		#region IXnaOrderedBufferedDrawable Members

		/// <summary>
		/// Gets or sets a value indicating whether colored drawables should be checked.
		/// </summary>
		public abstract bool CheckForColoredItems
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether to draw on top.
		/// </summary>
		public abstract bool DrawOnTop
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the priority of drawing.
		/// </summary>
		public abstract int DrawOrder
		{
			get;
			set;
		}

		/// <summary>
		/// DrawTransformation states what space is used when drawing, allows to support
		/// drawing backgrounds and viewport filling items.
		/// </summary>
		/// <value>
		/// The <see cref="XnaDrawTransformation"/> enumeration value.
		/// </value>
		public abstract XnaDrawTransformation DrawTransformation
		{
			get;
			set;
		}

		/// <summary>
		/// Gets a value indicating whether the buffers must be refreshed.
		/// </summary>
		/// <value>
		/// <see langword="true" /> if the buffers must be refreshed; otherwise, <see langword="false" />.
		/// </value>
		public abstract bool IsDirty
		{
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is locked.
		/// </summary>
		/// <value>
		/// <see langword="true" /> if this instance is locked; otherwise, <see langword="false" />.
		/// </value>
		public abstract bool IsLocked
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is solid enabled.
		/// </summary>
		/// <value>
		/// <see langword="true" /> if this instance is enabled; otherwise, <see langword="false" />.
		/// </value>
		public abstract bool? IsSolidEnabled
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is wireframe enabled.
		/// </summary>
		/// <value>
		/// <see langword="true" /> if this instance is enabled; otherwise, <see langword="false" />.
		/// </value>
		public abstract bool? IsWireframeEnabled
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a callback mapping IShapeStyle to XnaShapeStyle style.
		/// </summary>
		/// <value>
		/// A <see cref="Func{T,TResult}"/> callback mapping IShapeStyle to XnaShapeStyle style.
		/// </value>
		public abstract Func<IShapeStyle, XnaShapeStyle> ShapeStyleProvider
		{
			get;
			set;
		}

		#endregion

		/// <summary>
		/// Adds an unordered drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		public abstract void AddDrawable(XnaLazyBufferedDrawables<IXnaLazyBufferedDrawables> drawable);

		/// <summary>
		/// Adds a shape given by shape.
		/// </summary>
		/// <param name="styledShape">The styled shape.</param>
		/// <returns>A <see cref="DrawableKind"/> instance.</returns>
		public abstract DrawableKind AddShape(StyledShape styledShape);

		/// <summary>
		/// Adds a shape.
		/// </summary>
		/// <param name="styledShape">The styled shape.</param>
		/// <param name="octreeComposerFactory">The octree composer factory.</param>
		/// <param name="exclusiveDrawable">The exclusive drawable.</param>
		/// <returns>A <see cref="DrawableKind"/> instance.</returns>
		public abstract DrawableKind AddShape(
			StyledShape styledShape,
			Func<StyledShape, OctreeComposer<StyledShape>> octreeComposerFactory,
			Action<StyledShape, IXnaDrawable> exclusiveDrawable);

		/// <summary>
		/// Adds a shape given by shape.
		/// </summary>
		/// <param name="shape">The shape.</param>
		/// <param name="style">The style.</param>
		/// <returns>A <see cref="DrawableKind"/> instance.</returns>
		public abstract DrawableKind AddShape(IShape shape, IShapeStyle style);

		/// <summary>
		/// Adds a shape given by shape.
		/// </summary>
		/// <param name="shape">The shape.</param>
		/// <param name="style">The style.</param>
		/// <returns>A <see cref="DrawableKind"/> instance.</returns>
		public abstract DrawableKind AddShape(IShape shape, XnaShapeStyle style);

		/// <summary>
		/// Clears the and dispose modified drawables.
		/// </summary>
		/// <param name="modifiedShapesFlag">The modified shapes flag.</param>
		public abstract void ClearAndDisposeModifiedDrawables(DrawableKind modifiedShapesFlag);

		/// <summary>
		/// Commits all drawable items.
		/// </summary>
		public abstract void Commit();

		/// <summary>
		/// Creates and binds a layer.
		/// </summary>
		/// <returns>A <see cref="XnaGeometryLayer"/> instance.</returns>
		public abstract XnaGeometryLayer CreateAndBindLayer();

		/// <summary>
		/// Creates and binds a layer.
		/// </summary>
		/// <param name="isVisiblePredicate">The visible predicate.</param>
		/// <returns>A <see cref="XnaGeometryLayer"/> instance.</returns>
		public abstract XnaGeometryLayer CreateAndBindLayer(Predicate<IXnaRenderViewport> isVisiblePredicate);

		/// <summary>
		/// Freezes all non-static drawable items.
		/// </summary>
		public abstract void Freeze();

		/// <summary>
		/// Gets the modified flag for shape.
		/// </summary>
		/// <param name="styledShape">The styled shape.</param>
		/// <returns>A <see cref="DrawableKind"/> instance.</returns>
		public abstract DrawableKind GetModifiedFlagForShape(StyledShape styledShape);

		/// <summary>
		/// Determines whether the shape is of flagged type.
		/// </summary>
		/// <param name="modifedShapesFlag">The modifed shapes flag.</param>
		/// <param name="styledShape">The styled shape.</param>
		/// <returns>
		///   <see langword="true" /> if the specified styled shape is type modified; otherwise, <see langword="false" />.
		/// </returns>
		public abstract bool IsShapeTypeModified(DrawableKind modifedShapesFlag, StyledShape styledShape);

		#region Nested type: DrawableKind

		/// <summary>
		/// Drawable objects kind.
		/// </summary>
		[Flags]
		public enum DrawableKind : uint
		{
			/// <summary>
			/// No drawable type.
			/// </summary>
			None = 0U,

			/// <summary>
			/// Point type of a drawable.
			/// </summary>
			Points = 0x00000001U,

			/// <summary>
			/// Labels type of a drawable.
			/// </summary>
			Labels = 0x00000002U,

			/// <summary>
			/// Symbols type of a drawable.
			/// </summary>
			Symbols = 0x00000004U,

			/// <summary>
			/// Line segments type of a drawable.
			/// Curves are made of multiple line segments.
			/// </summary>
			Curves = 0x00000008U,

			/// <summary>
			/// Unicolored line segments type of a drawable.
			/// </summary>
			CurvesUnicolored = 0x00000010U,

			/// <summary>
			/// Line strip type of a drawable.
			/// </summary>
			CurveStrips = 0x00000020U,

			/// <summary>
			/// Exclusive curve type of a drawable.
			/// </summary>
			CurvesEclusive = 0x00000040U,

			/// <summary>
			/// Face triangles type of a drawable.
			/// </summary>
			Faces = 0x00000080U,

			/// <summary>
			/// Face triangles with normal type of a drawable.
			/// </summary>
			FacesN = 0x00000100U,

			/// <summary>
			/// Face triangles type of a drawable.
			/// </summary>
			FacesUnicolored = 0x00000200U,

			/// <summary>
			/// Face triangles with normal type of a drawable.
			/// </summary>
			FacesUnicoloredN = 0x00000400U,

			/// <summary>
			/// Indexed face triangles type of a drawable.
			/// </summary>
			IndexedFaces = 0x00000800U,

			/// <summary>
			/// Indexed face triangles with normal type of a drawable.
			/// </summary>
			IndexedFacesN = 0x00001000U,

			/// <summary>
			/// Unicolored indexed face triangles type of a drawable.
			/// </summary>
			IndexedFacesUnicolored = 0x00002000U,

			/// <summary>
			/// Unicolored indexed face triangles with normal type of a drawable.
			/// </summary>
			IndexedFacesUnicoloredN = 0x00004000U,

			/// <summary>
			/// Solid with triangle strips triangles type of a drawable.
			/// </summary>
			IndexedSolids = 0x00008000U,

			/// <summary>
			/// Text type of a drawable.
			/// </summary>
			Text = 0x00010000U,

			/// <summary>
			/// Sprite type of a drawable.
			/// </summary>
			Sprite = 0x00020000U,

			/// <summary>
			/// Tiling type of a drawable.
			/// </summary>
			ImageTiles = 0x00040000U,

			/// <summary>
			/// All types of the drawable.
			/// </summary>
			All =
					Points | Labels | Symbols | Curves | CurveStrips | CurvesUnicolored | CurvesEclusive
					| Faces | FacesN | FacesUnicolored | FacesUnicoloredN | IndexedFaces | IndexedFacesN
					| IndexedFacesUnicolored | IndexedFacesUnicoloredN | IndexedSolids | Text | Sprite | ImageTiles,

					// Names that 127 (Alrinor.Sprout.Interactivity) uses.
					SolidDrawable = 0x00080000U,
					WireframeDrawable = 0x00100000U,
					SnappingTarget = 0x00200000U
		}

		#endregion
	}
}
