namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    using Contracts;
    using Extensions;
    using Math;

    /// <summary>
    /// Symbol.
    /// </summary>
    /// <seealso cref="PlaneShape" />
    [Serializable()]
    public class Symbol : PlaneShape
    {
        /// <summary>
        /// Serialized member names are short keys, and changing them breaks reading of stored
        /// symbols.
        /// </summary>
        [DataMember(Name = "bk")]
        private BillboardKind billboardKind;

        [DataMember(Name = "n")]
        private Vector3D normal;

        [DataMember(Name = "p")]
        private IPoint3 position;

        [DataMember(Name = "r")]
        private float rotation;

        [DataMember(Name = "s")]
        private float size;

        [DataMember(Name = "sk")]
        private SymbolKind symbolKind;

        /// <summary>
        /// Initializes a new instance of the <see cref="Symbol"/> class.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        public Symbol(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            // A default symbol faces along +Z, billboards spherically and is drawn as a cross.
            // Position stays null until it is set.
            this.normal = Vector3D.UnitZ;
            this.BillboardKind = BillboardKind.Spherical;
            this.SymbolKind = SymbolKind.Cross;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Symbol" /> class.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="dimension">The dimension.</param>
        /// <exception cref="System.ArgumentNullException">position</exception>
        public Symbol(IPoint3 position, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            if (position == null)
            {
                throw new ArgumentNullException(nameof(position));
            }

            // This constructor sets the normal but not BillboardKind or SymbolKind, so those keep
            // their enum default values.
            this.normal = Vector3D.UnitZ;
            this.position = position;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Symbol"/> class.
        /// </summary>
        /// <param name="normal">The normal.</param>
        /// <param name="position">The position.</param>
        /// <param name="dimension">The dimension.</param>
        /// <exception cref="ArgumentNullException">position</exception>
        public Symbol(Vector3D normal, IPoint3 position, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            if (position == null)
            {
                throw new ArgumentNullException(nameof(position));
            }

            // The given normal is normalized into the field, so Normal is unit length whenever the
            // input is nonzero.
            Vector3D.Normalize(ref normal, out this.normal);
            this.position = position;
        }

        /// <summary>
        /// Gets or sets the billboard kind.
        /// </summary>
        public BillboardKind BillboardKind {
            get => this.billboardKind;
            set => this.billboardKind = value;
        }
        
        /// <summary>
        /// Gets the normal.
        /// </summary>
        /// <value>
        /// The normal.
        /// </value>
        public override Vector3D Normal => this.normal;

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public IPoint3 Position
        {
            get => this.position;
            // The setter accepts null, so a symbol can lose its position after construction. The
            // transform methods then do nothing.
            set => this.position = value;
        }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        public float Rotation
        {
            get => this.rotation;
            set => this.rotation = value;
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public float Size
        {
            get => this.size;
            set => this.size = value;
        }

        /// <summary>
        /// Gets or sets the symbol kind.
        /// </summary>
        public SymbolKind SymbolKind
        {
            get => this.symbolKind;
            set => this.symbolKind = value;
        }

        /// <summary>
        /// Extends the bounding box of specified shape by points of current shape.
        /// </summary>
        /// <param name="existingBoundingBox">Shape which will be extended.</param>
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
            => existingBoundingBox.Merge(this.position);

        /// <summary>
        /// Gets the construction vertices.
        /// <br />
        /// Those points are intended for selection and highlight of construction geometry.
        /// </summary>
        /// <returns>
        /// Points for highlighting that construction geometry.
        /// </returns>
        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // A symbol exposes no construction vertices for selection or highlighting.
            yield break;
        }

        /// <summary>
        /// Returns a new shape with points removed from the current one.
        /// <br />
        /// This method is intended for removing of individual points, being rendered by PointCloudKind.Additive.
        /// <br />
        /// Other shapes usually ignore this method.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="equalityComparer">The equality comparer.</param>
        /// <returns>
        /// New instance of this shape without the specified points.
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2301:EmbeddableTypesInContainersRule",
            MessageId = "Alrinor.Sprout.Geometry.Contracts.IPoint3",
            Justification = "We need to override base shape method's parameters.")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "1",
            Justification = "We need to override base shape method's parameters.")]
        public override IShape RemovePoint(
            IPoint3 point,
            IEqualityComparer<IPoint3> equalityComparer) => this;

        /// <summary>
        /// Transforms the geometry by the specified transform.
        /// </summary>
        /// <param name="transform">The transform.</param>
        /// <param name="context">Transformation context.</param>
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // context.Add marks this symbol as visited, so a symbol reached twice in one pass is
            // transformed only once.
            if (context == null || context.Add(this))
            {
                if (this.position != null)
                {
                    this.position.Transform(ref transform, context);
                    // The normal is transformed as a direction with the same matrix as the
                    // position, then renormalized before the scale and rotation are read from it.
                    Vector3D.TransformNormal(ref this.normal, ref transform, out this.normal);
                    this.normal.Normalize();
                    double scale = 0, rotation = 0;
                    Vector3D.ScaleAndRotation(ref this.normal, ref transform, out scale, out rotation);
                    // Size and rotation absorb the transform's scale and in-plane rotation. A
                    // scale of 2 turns size 5 into 10.
                    this.size = (float)(this.size * scale);
                    this.rotation = (float)(this.rotation + rotation);
                }
            }
        }

        /// <summary>
        /// Transforms the geometry by the specified transform.
        /// </summary>
        /// <param name="shapeTransform">The shapeTransform.</param>
        /// <param name="context">Transformation context.</param>
        /// <returns>
        /// Returns true if shape was transformed successfully and all subshapes were traversed.
        /// </returns>
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context == null || context.Add(this))
            {
                if (this.position != null)
                {
                    // The position is moved before the normal. A failure at any step returns false
                    // and leaves the later fields unchanged.
                    if (!this.position.Transform(shapeTransform, context))
                    {
                        return false;
                    }

                    if (!shapeTransform.TransformNormal(this, ref this.normal))
                    {
                        return false;
                    }

                    this.normal.Normalize();

                    // When scale and rotation cannot be derived, size and rotation are left
                    // unchanged and the transform still counts as successful.
                    if (Shape.ScaleAndRotation(ref this.normal, shapeTransform, out double scale, out double rotation))
                    {
                        this.size = (float)(this.size * scale);
                        this.rotation = (float)(this.rotation + rotation);
                    }
                }
            }

            // A symbol with no position, or one already visited, reports success without any
            // change.
            return true;
        }

        /// <summary>
        /// Determines whether the specified <see cref="IShape" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IShape" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="IShape" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
            Justification = "We are checking for null with with Equals.")]
        public override bool Equals(IShape other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Rotation, size and normal are compared with a tolerance, so NaN values compare equal
            // to each other. Base equality is checked last.
            return other is Symbol o
                   && this.billboardKind == o.billboardKind
                   && this.symbolKind == o.symbolKind
                   && MathPrecision.AlmostEqualNaNAware(this.rotation, o.rotation)
                   && MathPrecision.AlmostEqualNaNAware(this.size, o.size)
                   && this.normal.AlmostEqualNaNAware(ref o.normal)
                   && PointComparer.Equals(this.position, o.position)
                   && base.Equals(other);
        }

        /// <summary>
        /// Internal accepting of the visitor.
        /// </summary>
        /// <param name="visitor">The visitor instance.</param>
        /// <returns>Returns the visitor related shape.</returns>
        protected internal override Shape Accept(ShapeVisitor visitor) => visitor.VisitSymbol(this);
    }
}
