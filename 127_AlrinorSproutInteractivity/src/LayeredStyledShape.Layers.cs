using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// The constructors the factories call: a shape on a domain layer, with the entity it stands for.
    /// </summary>
    public partial class LayeredStyledShape
    {
        public LayeredStyledShape(IShape shape, IShapeStyle shapeStyle, ILayer layer)
            : this(null, shape, shapeStyle, layer)
        {
        }

        public LayeredStyledShape(IObjectReference objectReference, IShape shape, IShapeStyle shapeStyle, ILayer layer)
            : this(shape, shapeStyle, layer?.Name)
        {
            _objectReference = objectReference;
            Layer = layer;
        }

        /// <summary>The same shape, style and entity moved onto another layer.</summary>
        public LayeredStyledShape(LayeredStyledShape other, ILayer layer)
            : this(other.ObjectReference, other.Shape, other.ShapeStyle, layer)
        {
            _drawableKind = other.DrawableKind;
        }

        public ILayer Layer { get; }
    }
}
