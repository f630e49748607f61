namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;

    /// <summary>
    ///   Defines the Text class.
    /// </summary>
    [Serializable]
    public class Text : PlaneShape
    {
        /// <summary>
        /// The short DataMember names are the serialized keys; renaming them breaks reading of
        /// stored data.
        /// </summary>
        [DataMember(Name = "t")]
        private string value;

        [DataMember(Name = "p")]
        private IPoint3 position;

        [DataMember(Name = "r")]
        private float rotation;

        [DataMember(Name = "o")]
        private Vector2D offset;

        [DataMember(Name = "ra")]
        private bool rightAligned;

        [DataMember(Name = "ta")]
        private bool topAligned;

        public Text(string value, IPoint3 position) : base(DimensionKind.XYZ)
        {
            this.value = value;
            this.position = position;
        }

        /// <summary>
        /// Rotation and alignment flags start at their defaults, false and zero, in both
        /// constructors.
        /// </summary>
        public Text(string value, IPoint3 position, Vector2D offset) : base(DimensionKind.XYZ)
        {
            this.value = value;
            this.position = position;
            this.offset = offset;
        }

        /// <summary>
        /// Gets or sets the value of the text.
        /// </summary>
        /// <value>The value.</value>
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets the point of origin for the text.
        /// </summary>
        /// <value>The position.</value>
        public IPoint3 Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        public override Vector3D Normal { get { return Vector3D.UnitZ; } }


        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>
        /// The rotation.
        /// </value>
        public float Rotation
        {
            get { return this.rotation; }
            set { this.rotation = value; }
        }

        /// <summary>
        /// Gets or sets the 2D offset from the base point.
        /// </summary>
        public Vector2D Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [right aligned].
        /// </summary>
        /// <value><c>true</c> if [right aligned]; otherwise, <c>false</c>.</value>
        public bool RightAligned
        {
            get { return this.rightAligned; }
            set { this.rightAligned = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [top aligned].
        /// </summary>
        /// <value><c>true</c> if [top aligned]; otherwise, <c>false</c>.</value>
        public bool TopAligned
        {
            get { return this.topAligned; }
            set { this.topAligned = value; }
        }

        /// <summary>
        /// Extends the bounding box.
        /// </summary>
        /// <param name="existingBoundingBox">The existing bounding box.</param>
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            // Only the anchor point is merged, so the glyph extent of the text never enlarges the
            // box.
            existingBoundingBox.Merge(this.position);
        }

        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // Text has no construction vertices; callers enumerating vertices get an empty
            // sequence.
            yield break;
        }

        /// <summary>
        /// Does nothing; the text keeps its position.
        /// </summary>
        /// <param name="point">The point to remove from this shape.</param>
        /// <returns>
        /// This shape.
        /// </returns>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            return this;
        }

        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // A null context transforms unconditionally; otherwise Add returning false means this
            // text was already handled in this pass, which keeps a shared position from being
            // transformed twice.
            if (context == null || context.Add(this))
            {
                // A text without a position is left as is instead of failing.
                if (this.position != null)
                {
                    this.position.Transform(ref transform, context);
                }
            }
        }

        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context == null || context.Add(this))
            {
                if (this.position != null)
                {
                    // A failed point transform stops at once and reports false; an already visited
                    // or positionless text counts as success.
                    if (this.position.Transform(shapeTransform, context) == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitText(this);
        }
    }
}
