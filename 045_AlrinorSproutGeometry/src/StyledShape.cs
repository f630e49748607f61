using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Shape associated GeometryStyle.
    /// </summary>
    [Serializable]
    public class StyledShape : IContainsShape, IContainsShapeStyle
    {
        /// <summary>The shape.</summary>
        [DataMember(Name = "s")]
        private readonly IShape shape;

        /// <summary>
        /// The shape style.
        /// </summary>
        [DataMember(Name = "y")]
        private readonly IShapeStyle shapeStyle;

        /// <summary>
        /// Initializes a new instance of the <see cref="StyledShape" /> class.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="shapeStyle">The shape style.</param>
        public StyledShape(IShape shape, IShapeStyle shapeStyle)
        {
            // Both references are stored as given, with no null check, so either property may
            // return null when the caller passed null.
            this.shape = shape;
            this.shapeStyle = shapeStyle;
        }

        /// <summary>
        /// Gets the shape.
        /// </summary>
        /// <value>The shape.</value>
        public virtual IShape Shape
        {
            // The property is virtual so a derived type can supply a different shape. The
            // serialized field "s" holds only what was passed to the constructor.
            get { return this.shape; }
        }

        /// <summary>
        /// Gets the shape style.
        /// </summary>
        /// <value>The shape style.</value>
        public virtual IShapeStyle ShapeStyle
        {
            get { return this.shapeStyle; }
        }
    }
}
