namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// A 3D contour line.
    /// Handles boundary points automatically.
    /// </summary>
    [Serializable]
    public class ContourLine3 : Curve, IList<IPoint3>
    {
        /// <summary>
        /// Holds only non-null points. Add skips a point that nearly equals the previous one, while
        /// the indexer, Insert and Remove bypass that check.
        /// </summary>
        [DataMember( Name = "p" )] readonly List<IPoint3> points;

        /// <summary>
        /// Contour lines are created with the XYH dimension, so height is carried as an attribute
        /// and not treated as a third axis for length.
        /// </summary>
        public ContourLine3() : base( DimensionKind.XYH )
        {
            this.points = new List<IPoint3>( );
        }

        public ContourLine3( IEnumerable<IPoint3> points ) : base( DimensionKind.XYH )
        {
            this.points = new List<IPoint3>( );
            // The list is created before the null check, so the field is never left unassigned.
            if ( points == null ) throw new ArgumentNullException( nameof( points ) );
            this.AddRange( points );
        }



        #region IList

        public int Capacity
        {
            get { return this.points.Capacity; }
            set
            {
                // Values of zero or less are ignored instead of being passed to the list, which
                // would throw on a negative value.
                if ( value > 0 ) this.points.Capacity = value;
            }
        }

        /// <summary>
        /// Returns the number of points of the contour line.
        /// </summary>
        public int Count
        {
            get { return this.points.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the points of the contour line.
        /// </summary>
        public IEnumerable<IPoint3> Points => this.points;

        /// <summary>
        /// Returns the point at a certain index.
        /// </summary>
        /// <param name="index">Index of the point.</param>
        /// <returns>Point at index.</returns>
        public IPoint3 this[int index]
        {
            get { return this.points[index]; }
            set
            {
                if ( value == null ) throw new ArgumentNullException( nameof( value ) );
                this.points[index] = value;
            }
        }


        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator( );
        }

        public void Add( IPoint3 item )
        {
            if ( item == null ) throw new ArgumentNullException( nameof( item ) );

            // Consecutive points within 1e-12 of each other are dropped. For example, adding
            // (0,0), (0,0) and then (1,0) stores two points. Only the last point is compared, so a
            // point that returns to an earlier position is kept.
            if ( this.points.Count == 0 || !Point3.AlmostEqual( this.points.Last( ), item, 1e-12 ) )
                this.points.Add( item );
        }

        public void AddRange( IEnumerable<IPoint3> items )
        {
            if ( items == null ) throw new ArgumentNullException( nameof( items ) );
            // Reserves space ahead of the loop; the skipped duplicates mean the final count can be
            // lower.
            this.points.Grow( items );
            items.ForEach( this.Add );
        }

        /// <summary>
        /// Clears the contour line.
        /// </summary>
        public void Clear( )
        {
            this.points.Clear( );
        }

        public bool Contains( IPoint3 item )
        {
            return this.points.Contains( item );
        }

        public void CopyTo( IPoint3[] array, int arrayIndex )
        {
            this.points.CopyTo( array, arrayIndex );
        }

        #endregion

        /// <summary>
        /// Extends an existing bounding box with the line's bounding box.
        /// </summary>
        /// <param name="existingBoundingBox">Bounding box to extend.</param>
        public override void ExtendBoundingBox( ref AxisAlignedBox existingBoundingBox )
        {
            foreach ( var point3 in this.points )
                existingBoundingBox.Merge( point3 );
        }

        /// <summary>
        /// Returns the end point of the contour line.
        /// </summary>
        /// <returns>End point.</returns>
        public override IPoint3 GetEndPoint()
        {
            ThrowIfEmpty( );
            // Returns a copy reduced to XYH, so changing the result does not alter the stored
            // point.
            return new Point3( this.points.Back(), DimensionKind.XYH );
        }

        /// <summary>
        /// Returns the length of the contour line.
        /// </summary>
        /// <returns>Length.</returns>
        public override double GetLength( )
        {
            return GetLength(DimensionKind.XY);
        }

        /// <summary>
        /// Returns the length of the contour line.
        /// </summary>
        /// <returns>Length.</returns>
        public override double GetLength( DimensionKind dimensionKind )
        {
            // Only the planimetric length is defined. Any kind other than X, Y or XY returns NaN
            // instead of throwing.
            switch ( dimensionKind )
            {
                default:
                    return double.NaN;

                case DimensionKind.XY:
                    // Every case uses XY segment lengths. With fewer than two points there are no
                    // segments and the sum is 0.
                    return GetLineSegments( ).Sum( lineSegment => lineSegment.GetLength( DimensionKind.XY ) );
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through all points.
        /// </summary>
        /// <returns>An enumerator to iterate through all points.</returns>
        public IEnumerator<IPoint3> GetEnumerator()
        {
            return this.points.GetEnumerator( );
        }

        /// <summary>
        /// Returns the line segments defined by two neighboring points.
        /// </summary>
        /// <returns>One line segment for each two neighboring points.</returns>
        public override IEnumerable<LineSegment> GetLineSegments( )
        {
            return LineSegment.Sequence( this.points, this.GetDimension( ), false );
        }

        /// <summary>
        /// Returns the point at a certain length, starting at the beginning of the
        /// contour line.
        /// </summary>
        /// <param name="length">Length (positive or negative).</param>
        /// <returns>Point at length.</returns>
        public override IPoint3 GetPointAtLength( double length )
        {
            return GetPointAtLength( length, DimensionKind.XYH );
        }

        /// <summary>
        /// Returns the point at a certain length, starting at the beginning of the
        /// contour line.
        /// </summary>
        /// <param name="length">Length (positive or negative).</param>
        /// <returns>Point at length.</returns>
        public override IPoint3 GetPointAtLength( double length, DimensionKind dimensionKind )
        {
            // Boundary positions, such as lengths before the start or past the end, are resolved
            // first. A length that interpolation cannot place falls back to the end point, which
            // throws when the line is empty.
            return 
                ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind) ??
                ShapeUtils.GetPointAtLength( GetLineSegments( ), length, dimensionKind ) ??
                this.GetEndPoint();
        }

        /// <summary>
        /// Returns the point at a certain length, starting at the beginning of the
        /// contour line, and computes the tangent.
        /// </summary>
        /// <param name="length">Length (positive or negative).</param>
        /// <param name="dimensionKind">Dimension present in shape of point.</param>
        /// <param name="tangent">Tangent.</param>
        /// <returns>Point at length.</returns>
        public override IPoint3 GetPointAtLength( double length, DimensionKind dimensionKind, out Vector3D tangent )
        {
            var p = ShapeUtils.GetBoundaryPointAtLength( this, length, dimensionKind, out tangent );
            if ( p != null ) return p;

            p = ShapeUtils.GetPointAtLength( GetLineSegments( ), length, dimensionKind, out tangent );
            if ( p != null ) return p;

            // In the fallback case the tangent of the last segment goes with the end point.
            tangent = GetTangentOut( );
            return this.GetEndPoint( );
        }

        /// <summary>
        /// Returns the start point of the contour line.
        /// </summary>
        /// <returns>Start point.</returns>
        public override IPoint3 GetStartPoint()
        {
            ThrowIfEmpty( );
            return new Point3( this.points.Front( ), DimensionKind.XYH );
        }

        /// <summary>
        /// Returns the tangent at a length of the path of the contour line.
        /// </summary>
        /// <param name="length">Length position of evaluation.</param>
        /// <returns>The tangent.</returns>
        public override Vector3D GetTangentAtLength( double length )
        {
            return this.GetTangentAtLength( length, DimensionKind.XYH );
        }

        /// <summary>
        /// Returns the tangent at a length of the path of the contour line.
        /// </summary>
        /// <param name="length">Length position of evaluation.</param>
        /// <param name="dimensionKind">Dimension present in shape of point.</param>
        /// <returns>The tangent.</returns>
        public override Vector3D GetTangentAtLength( double length, DimensionKind dimensionKind )
        {
            var tangent = ShapeUtils.GetBoundaryTangentAtLength( this, length, dimensionKind );
            // NaN from the boundary check means the length lies inside the line, so it is
            // interpolated along the segments.
            return tangent.IsNaN ?
                ShapeUtils.GetTangentAtLength( GetLineSegments( ), length, dimensionKind ) :
                tangent;
        }

        /// <summary>
        /// Returns the tangent of the first line-segment.
        /// </summary>
        /// <returns>Tangent vector.</returns>
        public override Vector3D GetTangentIn( )
        {
            // A line with fewer than two points has no direction, so the zero vector is returned
            // instead of throwing.
            if ( this.points.Count < 2 ) return Vector3D.Zero;
            return new LineSegment( new Point3( this.points[0] ), new Point3( this.points[1] ), Dimension ).GetTangentIn( );
        }

        /// <summary>
        /// Returns the tangent of the last line-segment.
        /// </summary>
        /// <returns>Tangent vector.</returns>
        public override Vector3D GetTangentOut( )
        {
            if ( this.points.Count < 2 ) return Vector3D.Zero;
            return new LineSegment(
                new Point3( this.points[this.points.Count - 2] ),
                new Point3( this.points[this.points.Count - 1] ),
                this.Dimension ).GetTangentOut( );
        }

        public override ICurve GetReversed()
        {
            // The reversed line passes through Add again, so duplicate removal is applied once
            // more to the reversed order.
            return new ContourLine3( Points.Reverse() );
        }

        /// <summary>
        /// Returns all points of the contour line.
        /// </summary>
        /// <returns>All points.</returns>
        public override IEnumerable<IPoint3> GetVertices( )
        {
            return this.points;
        }

        public int IndexOf( IPoint3 item )
        {
            return this.points.IndexOf( item );
        }

        public void Insert( int index, IPoint3 item )
        {
            if ( item == null ) throw new ArgumentNullException( nameof( item ) );
            this.points.Insert( index, item );
        }

        public bool Remove( IPoint3 item )
        {
            return this.points.Remove( item );
        }

        public void RemoveAt( int index )
        {
            this.points.RemoveAt( index );
        }

        /// <summary>
        /// Returns all vertices used for construction.
        /// </summary>
        /// <returns>Construction Vertices.</returns>
        public override IEnumerable<IPoint3> GetConstructionVertices( )
        {
            return this.GetVertices( );
        }

        /// <summary>
        /// Returns the shape without the specified point.
        /// </summary>
        /// <param name="point">Point to remove.</param>
        /// <param name="equalityComparer">Equality comparer to determine duplicate points.</param>
        /// <returns>A shape without the specified point and the result of the operation being successful.</returns>
        public override IShape RemovePoint( IPoint3 point, IEqualityComparer<IPoint3> equalityComparer )
        {
            return this;
        }

        public override void Transform( ref Matrix4D transform, TransformationContext context )
        {
            // The context records shapes that have already been transformed. A false from Add
            // means this line was handled earlier through a shared reference, so the points are
            // not transformed twice.
            if ( context != null && !context.Add( this ) ) return;
            // Points are transformed in place, so instances shared with other shapes move as well.
            foreach ( var point in this.points.WhereNotNull() ) point.Transform( ref transform, context );
        }

        public override bool Transform( IShapeTransform shapeTransform, TransformationContext context )
        {
            // A shape already in the context counts as done and returns true.
            if ( context != null && !context.Add( this ) ) return true;
            foreach (var point in this.points.WhereNotNull( ))
                if ( !point.Transform( shapeTransform, context ) ) return false;
            return true;
        }

        protected internal override Shape Accept( ShapeVisitor visitor )
        {
            return visitor.VisitContourLine3( this );
        }

        private void ThrowIfEmpty()
        {
            // The start and end point accessors require at least one point.
            if ( this.points.Count < 1 )
                throw new InvalidOperationException( "Contour lines is empty. No points defined." );
        }
    }
}
