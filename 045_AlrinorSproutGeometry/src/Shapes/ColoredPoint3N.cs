/*
 * Extends a point that has a normal (Point3N) with one color, so it can be used wherever a colored
 * point is expected. Every constructor hands its coordinates, normal and dimension to the base
 * class and then stores the color. Equality and hashing combine the inherited coordinate handling
 * with the color. The IColored members report that single color for any vertex.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Media.Contracts;
    using Alrinor.Sprout.Math;



    [Serializable]
    public class ColoredPoint3N : Point3N, IColoredPoint3
    {
        #region fields
        [DataMember( Name = "c" )] private Color color;
        #endregion

        #region constructors

        public ColoredPoint3N( )
        {
        }

        /// <summary>
        /// Only the color is given; coordinates and normal stay at whatever the base parameterless
        /// constructor sets.
        /// </summary>
        public ColoredPoint3N( Color color )
        {
            Color = color;
        }

        public ColoredPoint3N(
            double     x,
            double     y,
            double     z,
            double     nx,
            double     ny,
            double     nz,
            Color      color,
            DimensionKind dimension = DimensionKind.XYZ ) :
            base( x, y, z, nx, ny, nz, dimension )
        {
            Color = color;
        }

        public ColoredPoint3N( double x, double y, double z, Vector3D n, Color color, DimensionKind dimension = DimensionKind.XYZ ) :
            base( x, y, z, n, dimension )
        {
            Color = color;
        }

        public ColoredPoint3N(
            Vector3D    p,
            Vector3D    n,
            Color       color,
            DimensionKind dimension = DimensionKind.XYZ ) :
            base( p, n, dimension )
        {
            Color = color;
        }

        /// <summary>
        /// Takes the position from an existing point and the normal separately; no dimension is
        /// passed, so the base constructor decides it.
        /// </summary>
        public ColoredPoint3N( IPoint3 p, Vector3D n, Color color ) :
            base( p, n )
        {
            Color = color;
        }

        public ColoredPoint3N( Point3N p, Color color ) :
            base( p )
        {
            Color = color;
        }

        #endregion

        #region properties
        public Color Color
        {
            get { return this.color; }
            set { this.color = value; }
        }

        /// <summary>
        /// The point carries one color that is shared by every vertex index.
        /// </summary>
        int IColored.ColorCount
        {
            get { return 1; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Coordinates are compared within maximumError via Point3.AlmostEqual, but the colors must
        /// match exactly. Two nulls count as equal through the reference check, while a single null
        /// gives false.
        /// </summary>
        new public static bool AlmostEqual( ColoredPoint3N a, ColoredPoint3N b, double maximumError )
        {
            if ( ReferenceEquals( a, b ) ) return true;
            return ( a != null && b != null &&
                     Point3.AlmostEqual( a as IPoint3, b as IPoint3, maximumError ) &&
                     a.Color.Equals( b.Color ) );
        }

        public static bool AreEqual( ColoredPoint3N a, ColoredPoint3N b )
        {
            // Both null returns true through ReferenceEquals; a null a with a non-null b returns
            // false.
            return ReferenceEquals( a, b ) || ( a != null && a.Equals( b as IColoredPoint3 ) );
        }

        public override bool Equals( object obj )
        {
            // Any object that does not implement IColoredPoint3 becomes null here and compares as
            // false.
            return Equals( obj as IColoredPoint3 );
        }

        public bool Equals( IColoredPoint3 other )
        {
            if ( other == null ) return false;
            if ( ReferenceEquals( this, other ) ) return true;

            // The other side's color is read through GetColor, so any IColoredPoint3
            // implementation can compare equal, not only ColoredPoint3N.
            return ( base.Equals( other as IPoint3 ) && Color.Equals( other.GetColor( ) ) );
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode( )
        {
            // Coordinates are rounded to GeometryPrecision.HashCodeDecimalPlaces before hashing,
            // and the normal is left out of the hash. The multipliers 17, 23 and 31 weight each
            // term, so swapping values between coordinates, as in (1,2,0) versus (2,1,0), usually
            // changes the result.
            return X.GetHashCodeInDecimalPlaces( GeometryPrecision.HashCodeDecimalPlaces )    ^
                   17 * Y.GetHashCodeInDecimalPlaces( GeometryPrecision.HashCodeDecimalPlaces ) ^
                   23 * Z.GetHashCodeInDecimalPlaces( GeometryPrecision.HashCodeDecimalPlaces ) ^
                   31 * Color.GetHashCode( );
        }

        IPoint3 IPoint3.Clone( double x, double y, double z, DimensionKind dimension )
        {
            // The clone keeps this point's normal and color and takes the new coordinates and dimension.
            return new ColoredPoint3N(
                x, y, z,
                this.Normal,
                this.Color,
                dimension );
        }

        /// <summary>
        /// Returns the point's color.
        /// </summary>
        /// <returns>Color of the point.</returns>
        Color IColored.GetColor( )
        {
            return this.Color;
        }

        /// <summary>
        /// Returns the point's color.
        /// </summary>
        /// <param name="vertex">Not used.</param>
        /// <returns>Color of the point.</returns>
        Color IColored.GetColor( int vertex )
        {
            // The vertex index is ignored, and every index returns the same color.
            return this.Color;
        }

        #endregion
    }
}
