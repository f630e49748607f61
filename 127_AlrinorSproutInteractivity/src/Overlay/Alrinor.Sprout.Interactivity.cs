/*
 * Overlay markers anchored at a 3D point, optionally tied to a predefined layer, plus a group that
 * holds other overlays. OverlayShape meets the IShape contract by casting its Position to IShape
 * and handing it bounding-box, dimension and transform calls. OverlayGroup overrides those calls
 * so they also reach each non-null child, and it checks Position for null first. GetBoundingBox
 * starts from an undefined box and lets the virtual ExtendBoundingBox grow it, so subclasses only
 * override the extend step.
 */
namespace Alrinor.Sprout.Interactivity.Overlay
{
    /// <summary>
    /// A group made with the parameterless constructor has a null Position, which is why every
    /// override here checks Position before using it.
    /// </summary>
    public sealed class OverlayGroup : OverlayShape
    {
        private readonly System.Collections.Generic.List<OverlayShape> group;
        private string layerId;
        public OverlayGroup()
        {
            this.group = new System.Collections.Generic.List<OverlayShape>();
        }
        public OverlayGroup(Alrinor.Sprout.Geometry.Contracts.IPoint3 position) : 
                base(position)
        {
            this.group = new System.Collections.Generic.List<OverlayShape>();
        }
        /// <summary>
        /// Returns the live list, so adding or removing items changes what the group walks. Null
        /// entries may be added; every loop below skips them through WhereNotNull.
        /// </summary>
        public System.Collections.Generic.ICollection<OverlayShape> Group
        {
            get
            {
                return this.group;
            }
        }
        public string LayerId
        {
            get
            {
                return this.layerId;
            }
            set
            {
                this.layerId = value;
            }
        }
        /// <summary>
        /// Falls back to a fixed id when LayerId is null or empty; for example, LayerId "" gives
        /// "Sprout.Annotation.OverlayGroup".
        /// </summary>
        internal string SafeLayerId
        {
            get
            {
                if (!string.IsNullOrEmpty(this.LayerId))
                {
                    return this.LayerId;
                }
                return "Sprout.Annotation.OverlayGroup";
            }
        }
        /// <summary>
        /// Each non-null child grows the box in turn, then the group's own position if it has one,
        /// so the result covers both.
        /// </summary>
        public override void ExtendBoundingBox(ref Alrinor.Sprout.Geometry.AxisAlignedBox existingBoundingBox)
        {
            foreach (OverlayShape current in Alrinor.Sprout.Extensions.EnumerableExtensions.WhereNotNull<OverlayShape>(this.group))
            {
                current.ExtendBoundingBox(ref existingBoundingBox);
            }
            if (this.Position != null)
            {
                ((Alrinor.Sprout.Geometry.Contracts.IShape)this.Position).ExtendBoundingBox(ref existingBoundingBox);
            }
        }
        /// <summary>
        /// Only the children are released; the group holds no other resource.
        /// </summary>
        public override void ReleaseResources()
        {
            foreach (OverlayShape current in Alrinor.Sprout.Extensions.EnumerableExtensions.WhereNotNull<OverlayShape>(this.group))
            {
                current.ReleaseResources();
            }
        }
        public override void Transform(ref Alrinor.Sprout.Math.Matrix4D transform)
        {
            this.Transform(ref transform, new Alrinor.Sprout.Geometry.TransformationContext());
        }
        /// <summary>
        /// The same matrix and context go to the position first and then to every child, so all of
        /// them move together under one transformation.
        /// </summary>
        public override void Transform(ref Alrinor.Sprout.Math.Matrix4D transform, Alrinor.Sprout.Geometry.TransformationContext context)
        {
            if (this.Position != null)
            {
                ((Alrinor.Sprout.Geometry.Contracts.IShape)this.Position).Transform(ref transform, context);
            }
            foreach (OverlayShape current in Alrinor.Sprout.Extensions.EnumerableExtensions.WhereNotNull<OverlayShape>(this.group))
            {
                current.Transform(ref transform, context);
            }
        }
        public override bool Transform(Alrinor.Sprout.Geometry.Contracts.IShapeTransform shapeTransform)
        {
            return this.Transform(shapeTransform, new Alrinor.Sprout.Geometry.TransformationContext());
        }
        /// <summary>
        /// Stops at the first element that reports false. Elements handled before it stay
        /// transformed. For example, if the second child fails, the position and the first child
        /// have already changed.
        /// </summary>
        public override bool Transform(Alrinor.Sprout.Geometry.Contracts.IShapeTransform shapeTransform, Alrinor.Sprout.Geometry.TransformationContext context)
        {
            if (this.Position != null && !((Alrinor.Sprout.Geometry.Contracts.IShape)this.Position).Transform(shapeTransform, context))
            {
                return false;
            }
            foreach (OverlayShape current in Alrinor.Sprout.Extensions.EnumerableExtensions.WhereNotNull<OverlayShape>(this.group))
            {
                if (!current.Transform(shapeTransform, context))
                {
                    return false;
                }
            }
            return true;
        }
    }
    public abstract class OverlayShape : Alrinor.Sprout.Geometry.Contracts.IShape
    {
        private string id;
        private bool isOverlayVisible;
        /// <summary>
        /// Null when a subclass uses a protected constructor; IsVisible treats a missing layer as
        /// visible.
        /// </summary>
        private readonly Alrinor.Sprout.Dom.Features.IPredefinedLayer layer;
        private readonly Alrinor.Sprout.Geometry.Contracts.IPoint3 position;
        public abstract void ReleaseResources();
        public OverlayShape(Alrinor.Sprout.Geometry.Contracts.IPoint3 position, Alrinor.Sprout.Dom.Features.IPredefinedLayer predefinedLayer)
        {
            // Both arguments are required here. The protected constructors allow subclasses to
            // have no layer, or neither.
            if (position == null)
            {
                throw new System.ArgumentNullException("position");
            }
            if (predefinedLayer == null)
            {
                throw new System.ArgumentNullException("predefinedLayer");
            }
            this.layer = predefinedLayer;
            this.position = position;
            // New overlays start visible.
            this.IsOverlayVisible = true;
        }
        protected OverlayShape()
        {
            this.IsOverlayVisible = true;
        }
        protected OverlayShape(Alrinor.Sprout.Geometry.Contracts.IPoint3 position)
        {
            this.position = position;
            this.IsOverlayVisible = true;
        }
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        public bool IsOverlayVisible
        {
            get
            {
                return this.isOverlayVisible;
            }
            set
            {
                this.isOverlayVisible = value;
            }
        }
        /// <summary>
        /// Requires both the overlay's own flag and the layer. For example, a flag of true with no
        /// layer gives true, and a flag of true with a hidden layer gives false.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                if (this.IsOverlayVisible)
                {
                    Alrinor.Sprout.Dom.Features.IPredefinedLayer layer = this.Layer;
                    return layer == null || layer.IsVisible;
                }
                return false;
            }
        }
        public Alrinor.Sprout.Dom.Features.IPredefinedLayer Layer
        {
            get
            {
                return this.layer;
            }
        }
        public Alrinor.Sprout.Geometry.Contracts.IPoint3 Position
        {
            get
            {
                return this.position;
            }
        }
        /// <summary>
        /// Requires Position to be set and to implement IShape; the cast throws otherwise.
        /// </summary>
        public virtual void ExtendBoundingBox(ref Alrinor.Sprout.Geometry.AxisAlignedBox existingBoundingBox)
        {
            ((Alrinor.Sprout.Geometry.Contracts.IShape)this.Position).ExtendBoundingBox(ref existingBoundingBox);
        }
        public Alrinor.Sprout.Geometry.AxisAlignedBox GetBoundingBox()
        {
            // Starts from the undefined box so that the first extension defines its extent, rather
            // than being merged with an arbitrary initial box.
            Alrinor.Sprout.Geometry.AxisAlignedBox result = Alrinor.Sprout.Geometry.AxisAlignedBox.UndefinedBox;
            this.ExtendBoundingBox(ref result);
            return result;
        }
        /// <summary>
        /// Overlays expose no construction vertices; the sequence is always empty.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Alrinor.Sprout.Geometry.Contracts.IPoint3> GetConstructionVertices()
        {
            yield break;
        }
        /// <summary>
        /// The dimension is that of the anchor point alone.
        /// </summary>
        public Alrinor.Sprout.Geometry.Contracts.DimensionKind GetDimension()
        {
            return ((Alrinor.Sprout.Geometry.Contracts.IShape)this.Position).GetDimension();
        }
        /// <summary>
        /// The point and comparer are ignored; the shape is returned unchanged.
        /// </summary>
        public Alrinor.Sprout.Geometry.Contracts.IShape RemovePoint(Alrinor.Sprout.Geometry.Contracts.IPoint3 point, System.Collections.Generic.IEqualityComparer<Alrinor.Sprout.Geometry.Contracts.IPoint3> equalityComparer)
        {
            return this;
        }
        /// <summary>
        /// All four Transform overloads move only the anchor point; subclasses that own more
        /// geometry must override them.
        /// </summary>
        public virtual void Transform(ref Alrinor.Sprout.Math.Matrix4D transform)
        {
            ((Alrinor.Sprout.Geometry.Contracts.IShape)this.Position).Transform(ref transform);
        }
        public virtual void Transform(ref Alrinor.Sprout.Math.Matrix4D transform, Alrinor.Sprout.Geometry.TransformationContext context)
        {
            ((Alrinor.Sprout.Geometry.Contracts.IShape)this.Position).Transform(ref transform, context);
        }
        public virtual bool Transform(Alrinor.Sprout.Geometry.Contracts.IShapeTransform shapeTransform)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.IShape)this.Position).Transform(shapeTransform);
        }
        public virtual bool Transform(Alrinor.Sprout.Geometry.Contracts.IShapeTransform shapeTransform, Alrinor.Sprout.Geometry.TransformationContext context)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.IShape)this.Position).Transform(shapeTransform, context);
        }
        /// <summary>
        /// Explicitly implemented, so it is reachable only through IShape; it always returns false.
        /// </summary>
        bool Alrinor.Sprout.Geometry.Contracts.IShape.ReConstruct()
        {
            return false;
        }
    }
}
