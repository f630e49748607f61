/*
 * Keeps solids in two lists, so opaque geometry is drawn first and see-through geometry is drawn
 * after it in back-to-front order. Add builds a new drawable for each solid and places it either
 * in this list or in transparentSolids, depending on its color. Draw first renders the opaque list
 * through the base class. Then, holding the transparent list's lock, it sorts the visible
 * transparent drawables by squared distance from the camera and draws the farthest first.
 * Lifecycle, commit, freeze, clear and remove calls go to both lists, and IsDirty is true when any
 * drawable in either list is dirty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry {
	internal sealed partial class XnaIndexedSolids : XnaDrawableList<IXnaIndexedSolids>, IXnaIndexedSolids, IXnaLazyBufferedDrawables {
		/// <summary>
		/// Holds drawables whose filled faces are partly transparent; keeping them out of the base
		/// list lets Draw sort them by depth instead of drawing them in insertion order.
		/// </summary>
		private readonly XnaDrawableList<IXnaIndexedSolids> transparentSolids = new XnaDrawableList<IXnaIndexedSolids>();

		public bool IsDirty => this.Concat(this.transparentSolids).Any(d => d.IsDirty);

		internal XnaGeometryLayer GeometryLayer { get; }

		public void Add(ISolid solid, XnaShapeStyle style, XnaDrawableOptions options) {
			var drawable = this.CreateDrawable(style);
			// A fully transparent face color fills nothing, so in that case the vertex color's
			// alpha decides where the solid goes.
			var color = !style.FaceColor.IsTransparent() ? style.FaceColor : style.VertexColor;
			// Only solids that will show translucent filled faces need depth sorting; a solid with
			// no faces, with an opaque color (alpha 255) or with wireframe-only faces stays in the
			// base list.
			if (solid.GetFaceCount() == 0 || color.A == 255 || solid.GetFaceKind() == FaceKind.Wireframe)
				this.AddAndBind(drawable);
			else
				this.transparentSolids.AddAndBind(drawable);

			drawable.Add(solid, style, options);
			// The drawable is passed to options.ExclusiveDrawable.Value only after it has been
			// filled with the solid.
			options.ExclusiveDrawable.Value(drawable);
		}

		public override void Clear() {
			base.Clear();
			this.transparentSolids.Clear();
		}

		public override void ClearAndDispose() {
			base.ClearAndDispose();
			this.transparentSolids.ClearAndDispose();
		}

		public override void ClearAndUnbind() {
			base.ClearAndUnbind();
			this.transparentSolids.ClearAndUnbind();
		}

		public void Commit() {
			this.Concat(this.transparentSolids).ParallelForEach(d => d.Commit());
		}

		public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
			base.Draw(renderViewport, graphicsDevice);
			// Only visible drawables of the concrete vertex type are copied into a local list, so
			// the sort reorders that copy and not the stored list; the copy, sort and draw all
			// happen under the list's SyncRoot.
			lock (this.transparentSolids.SyncRoot) {
				var transparentSolids = this.transparentSolids.Where(d => d.IsVisible)
				                            .OfType<XnaIndexedSolidsPositionNormalColor>()
				                            .ToList();
				// Farthest first, so nearer translucent surfaces blend over the ones behind them.
				transparentSolids.Sort(new BackToFrontDistanceComparer(renderViewport.RenderCamera));
				transparentSolids.ForEach(d => d.Draw(renderViewport, graphicsDevice));
			}
		}

		public void Freeze() {
			this.Concat(this.transparentSolids).ParallelForEach(d => d.Freeze());
		}

		public override void Initialize(GraphicsDevice graphicsDevice) {
			base.Initialize(graphicsDevice);
			this.transparentSolids.Initialize(graphicsDevice);
		}

		public override bool Remove(IXnaDrawable drawable) {
			var r = base.Remove(drawable);
			// Both lists are tried, and the result is true if either one removed the drawable.
			if (this.transparentSolids.Remove(drawable)) r = true;
			return r;
		}

		public override bool RemoveAndDispose(IXnaDrawable drawable) {
			var r = base.RemoveAndDispose(drawable);
			if (this.transparentSolids.RemoveAndDispose(drawable)) r = true;
			return r;
		}

		public override bool RemoveAndUnbind(IXnaDrawable drawable) {
			var r = base.RemoveAndUnbind(drawable);
			if (this.transparentSolids.RemoveAndUnbind(drawable)) r = true;
			return r;
		}

		public override void Uninitialize(GraphicsDevice graphicsDevice) {
			base.Uninitialize(graphicsDevice);
			this.transparentSolids.Uninitialize(graphicsDevice);
		}

		private IXnaIndexedSolids CreateDrawable(XnaShapeStyle style) {
			if (style == null)
				throw new ArgumentNullException(nameof(style));

			return new XnaIndexedSolidsPositionNormalColor(this.GeometryLayer);
		}

		private sealed class BackToFrontDistanceComparer : IComparer<XnaIndexedSolidsPositionNormalColor> {
			private readonly Vector3 cameraPosition;

			internal BackToFrontDistanceComparer(ICamera camera) {
				this.cameraPosition = camera.Position.AsVector3();
			}

			/// <summary>
			/// Sorts in descending order of distance. If x is at squared distance 4 and y at 9,
			/// then dx &lt; dy and the method returns 1, so the nearer x is ordered after y and
			/// drawn later.
			/// </summary>
			public int Compare(XnaIndexedSolidsPositionNormalColor x, XnaIndexedSolidsPositionNormalColor y) {
				var dx = Distance(x);
				var dy = Distance(y);
				if (dx < dy)
					return 1;
				return dy < dx ? -1 : 0;
			}

			/// <summary>
			/// The squared length skips the square root but keeps the same order, since both
			/// distances are non-negative.
			/// </summary>
			private double Distance(XnaIndexedSolidsPositionNormalColor solid) => (solid.Center - this.cameraPosition).LengthSquared();
		}
	}
}
