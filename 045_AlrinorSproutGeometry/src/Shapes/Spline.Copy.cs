namespace Alrinor.Sprout.Geometry.Shapes
{
    public partial class Spline
    {
        /// <summary>
        /// A copy of the spline: its fit points, interpolation, tangents and neighbouring shapes.
        /// </summary>
        public Spline(Spline other)
            : this(other.interpolationKind, other.fitPoints, other.Dimension)
        {
            tangentIn = other.tangentIn;
            tangentOut = other.tangentOut;
            previousShape = other.previousShape;
            nextShape = other.nextShape;
        }
    }
}
