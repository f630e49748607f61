/*
 * A layered styled shape whose geometry is produced on first read of Shape instead of at
 * construction.
 */
namespace Alrinor.Sprout.Interactivity {
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Media.Contracts;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility;

	public class LazyLayeredStyledShape : LayeredStyledShape {
		private readonly FastLazy<IShape> shape;

		internal LazyLayeredStyledShape(IObjectReference objectReference, FastLazy<IShape> shape, IShapeStyle shapeStyle, ILayer layer)
			: base(objectReference, null, shapeStyle, layer) => this.shape = shape;

		public override IShape Shape => this.shape.Value;
	}
}
