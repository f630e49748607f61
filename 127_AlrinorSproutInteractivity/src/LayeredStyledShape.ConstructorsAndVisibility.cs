using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// The other constructors the callers use, and the shape's availability and visibility.
    /// </summary>
    public partial class LayeredStyledShape
    {
        private readonly bool isAvailable = true;

        /// <summary>A shape on a layer known only by its id.</summary>
        public LayeredStyledShape(IObjectReference objectReference, IShape shape, IShapeStyle shapeStyle, string layerId)
            : this(shape, shapeStyle, layerId)
        {
            _objectReference = objectReference;
        }

        /// <summary>A shape that takes part in picking and selection only when available.</summary>
        public LayeredStyledShape(IShape shape, IShapeStyle shapeStyle, ILayer layer, bool isAvailable)
            : this(null, shape, shapeStyle, layer)
        {
            this.isAvailable = isAvailable;
        }

        /// <summary>The same shape and entity with another style on another layer.</summary>
        public LayeredStyledShape(LayeredStyledShape other, IShapeStyle shapeStyle, ILayer layer)
            : this(other.ObjectReference, other.Shape, shapeStyle, layer)
        {
            _drawableKind = other.DrawableKind;
            isAvailable = other.isAvailable;
        }

        /// <summary>The same shape, entity and layer with another style.</summary>
        public LayeredStyledShape(LayeredStyledShape other, IShapeStyle shapeStyle)
            : this(other, shapeStyle, other.Layer)
        {
        }

        /// <summary>A shape of the entity drawn with its layer's style.</summary>
        public LayeredStyledShape(IObjectReference objectReference, IShape shape, ILayer layer)
            : this(objectReference, shape, (IShapeStyle)layer.Style, layer)
        {
        }

        /// <summary>False for shapes that are only shown (temporary shapes), never picked.</summary>
        public bool IsAvailable => isAvailable;

        /// <summary>Visible while its layer is (a shape without a domain layer always is).</summary>
        public bool Visible => Layer == null || Layer.IsVisible;

        public bool IsHidden => !Visible;
    }
}
