using System ;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core ;
using SelviZa.LinearAlgebra ;

namespace SelviZa.CycloneModel.Geometry
{
	/// <summary>
	/// Steel section outline in local XY, extruded by Height along ZAxis from Origin.
	/// </summary>
	public class CmStdShapeExtrusion : CmSurface
	{
		public enum SteelShape
		{
			Bar = 0,
			WideFlange,
			Tee,
			Channel,
			RectangularTube,
			Angle,
			RoundBar,
		}

		//==================================================================
		// member variables
		//==================================================================

		private readonly List<Point2D>		_Vertices ;
		/// <summary>
		/// Lazy world-space copy of the vertices; it must be reset to null whenever Origin,
		/// Rotation or the vertices change.
		/// </summary>
		private List<Point3D>				_Vertices3D ;

		private double							_Height ;
		
		private readonly SteelShape				_SectionType ;
		private double							_Depth ;
		private double							_Width ;
		private double							_FlangeThickness ;
		private double							_WebThickness ;


		public int VertexCount
		{
			get { return _Vertices.Count ; }
		}
		
		//==================================================================
		
		public Point2D this[ int index ]
		{
			get { return _Vertices[index] ; }
		}

		//==================================================================

		public Point3D Vertex( int index )
		{
			// what we really have are 2D points in a plane to be extruded
			// in the z direction. having this method lets outsiders think of
			// the points as being just _Vertices[index] x ZAxis
			if( _Vertices3D == null )
			{
				_Vertices3D = new List<Point3D>( _Vertices.Count ) ;

				foreach( Point2D pt2d in _Vertices )
				{
					// Built from the current pose on first use, so a pose set through the Origin
					// or Rotation setters after this is not reflected.
					_Vertices3D.Add( Origin + Rotation * new Vector3D( pt2d.X, pt2d.Y, 0.0 ) ) ;
				}
			}

			return _Vertices3D[index] ;
		}

		//==================================================================

		public double Height
		{
			get { return _Height ; }
		}
		public SteelShape SectionType
		{
			get	{ return _SectionType ; }
		}

		public string SectionTypeName
		{
			get	{ return _SectionType.ToString() ; }
		}
		
		public double Depth
		{
			get { return _Depth ; }
		}

		public double Width
		{
			get { return _Width ; }
		}

		public double FlangeThickness
		{
			get { return _FlangeThickness ; }
		}

		public double WebThickness
		{
			get { return _WebThickness ; }
		}
		
		//==================================================================

		// since this shape may be defined without the last point being
		// equal to the first, check that the first is the same as the last
		// when making the query. we don't want this knowledge in the clients
		// of this class
		public bool IsClosed
		{
			// Requires at least one vertex; every outline from ComputeVertices repeats the origin
			// as its last point, so this is true for them.
			get { return _Vertices[0] == _Vertices[VertexCount - 1] ; }
		}

		
		//==================================================================
		// constructors
		//==================================================================

		
		public CmStdShapeExtrusion( CmStdShapeExtrusion other ) : base( other )
		{
			// The world-space cache is not copied; it is rebuilt lazily for the new pose.
			_Vertices = new List<Point2D>( other._Vertices ) ;
			_Height = other._Height ;

			_SectionType = other._SectionType ;
			_Depth = other._Depth ;
			_Width = other._Width ;
			_FlangeThickness = other._FlangeThickness ;
			_WebThickness = other._WebThickness ;
		}

		//==================================================================

		public CmStdShapeExtrusion( Point3D origin, Quaternion rotation, string sectionType,
					double height, double depth, double width,
					double flangeThickness, double webThickness ) : base( origin, rotation )
		{
			_SectionType = SteelShapeFromName( sectionType ) ;
			_Height = height ;
			_Depth = depth ;
			_Width = width ;
			_FlangeThickness  = flangeThickness ;
			_WebThickness = webThickness ;
			
			_Vertices = new List<Point2D>() ;
			ComputeVertices() ;
		}

		//==================================================================
		// ommitted points are not part of the input shape definition,
		// but are necessary to us since our algorithm requires being
		// able to iterate from one vertex to the next. this is ok since
		// the points in question are co-linear with the points we
		// explicitly define
		
		private void ComputeVertices()
		{
			SteelShape	shape = SectionType ;
			switch( SectionType )
			{
			case SteelShape.WideFlange :	// fall through
			case SteelShape.Channel :
				// Degenerate dimensions, where the web fills the width or the flanges fill the
				// depth, reduce the section to a plain rectangle.
				if( Width == WebThickness || Depth == 2.0 * FlangeThickness )
					shape = SteelShape.Bar ;
				break ;
			case SteelShape.Tee :
				if( Width == WebThickness || Depth == FlangeThickness )
					shape = SteelShape.Bar ;
				break ;
			case SteelShape.RectangularTube :
				if( Width == 2.0 * WebThickness || Depth == 2.0 * FlangeThickness )
					shape = SteelShape.Bar ;
				break ;
			case SteelShape.Angle :
				if( Width == WebThickness || Depth == FlangeThickness )
					shape = SteelShape.Bar ;
				break ;
			default :
				break ;
			}
			
			Point2D[]	vp ;		// vp for vertex point
			switch( shape )
			{
			case SteelShape.WideFlange :
				// Default Point2D members are zero, so unset coordinates and the final closing
				// vertex stay at the origin, which closes the loop.
				vp = new Point2D[13] ;
				vp[1].X = Width ;
				vp[2].X = vp[1].X ;
				vp[2].Y = FlangeThickness ;
				vp[3].X = Width / 2.0 + WebThickness / 2.0 ;
				vp[3].Y = vp[2].Y ;
				vp[4].X = vp[3].X ;
				vp[4].Y = Depth - FlangeThickness ;
				vp[5].X = vp[1].X ;
				vp[5].Y = vp[4].Y ;
				vp[6].X = vp[5].X ;
				vp[6].Y = Depth ;
				vp[7].X = vp[0].X ;
				vp[7].Y = vp[6].Y ;
				vp[8].X = vp[7].X ;
				vp[8].Y = vp[5].Y ;
				vp[9].X = Width / 2.0 - WebThickness / 2.0 ;
				vp[9].Y = vp[8].Y ;
				vp[10].X = vp[9].X ;
				vp[10].Y = vp[3].Y ;
				vp[11].X = vp[0].X ;
				vp[11].Y = vp[10].Y ;
				break ;
			case SteelShape.Tee :
				vp = new Point2D[9] ;
				// The web is centred in Width; the last point repeats vp[0] to close the outline.
				vp[0].X = Width / 2.0 - WebThickness / 2.0 ;
				vp[1].X = vp[0].X + WebThickness ;
				vp[2].X = vp[1].X ;
				vp[2].Y = Depth - FlangeThickness ;
				vp[3].X = Width ;
				vp[3].Y = vp[2].Y ;
				vp[4].X = vp[3].X ;
				vp[4].Y = Depth ;
				vp[5].Y = vp[4].Y ;
				vp[6].Y = vp[3].Y ;
				vp[7].X = vp[0].X ;
				vp[7].Y = vp[6].Y ;
				vp[8].X = vp[0].X ;
				break ;
			case SteelShape.Channel :
				vp = new Point2D[9] ;
				vp[1].X = Width ;
				vp[2].X = vp[1].X ;
				vp[2].Y = FlangeThickness ;
				vp[3].X = WebThickness ;
				vp[3].Y = vp[2].Y ;
				vp[4].X = vp[3].X ;
				vp[4].Y = Depth - FlangeThickness ;
				vp[5].X = vp[2].X ;
				vp[5].Y = vp[4].Y ;
				vp[6].X = vp[5].X ;
				vp[6].Y = Depth ;
				vp[7].Y = vp[6].Y ;
				break ;
			case SteelShape.RectangularTube :
				// The outer loop runs 0 to 4, the inner loop 5 to 9, and 10 goes back to the outer
				// start, forming one path with a zero-width bridge.
				vp = new Point2D[11] ;
				vp[1].X = Width ;
				vp[2].X = vp[1].X ;
				vp[2].Y = Depth ;
				vp[3].Y = vp[2].Y ;
				vp[5].X = WebThickness ;
				vp[5].Y = FlangeThickness ;
				vp[6].X = vp[5].X ;
				vp[6].Y = Depth - FlangeThickness ;
				vp[7].X = Width - WebThickness ;
				vp[7].Y = vp[6].Y ;
				vp[8].X = vp[7].X ;
				vp[8].Y = vp[5].Y ;
				vp[9].X = vp[5].X ;
				vp[9].Y = vp[5].Y ;
				vp[10].X = vp[0].X ;
				vp[10].Y = vp[4].Y ;
				break ;
			case SteelShape.Angle :
				vp = new Point2D[7] ;
				vp[1].X = WebThickness ;
				vp[2].X = vp[1].X ;
				vp[2].Y = Depth - FlangeThickness ;
				vp[3].X = Width ;
				vp[3].Y = vp[2].Y ;
				vp[4].X = vp[3].X ;
				vp[4].Y = Depth ;
				vp[5].Y = vp[4].Y ;
				break ;
			default :
				vp = new Point2D[5] ;
				vp[1].X = Width ;
				vp[2].X = vp[1].X ;
				vp[2].Y = Depth ;
				vp[3].Y = vp[2].Y ;
				break ;
			}
			
			_Vertices.Clear() ;
			_Vertices.AddRange( vp ) ;
		}
		
		//==================================================================
		
		public static SteelShape SteelShapeFromName( string sectionType )
		{
			// Long names match case-insensitively, but single-letter codes match case-sensitively,
			// so "b" does not match "B".
			if( String.Compare( sectionType, "SteelBar", true ) == 0
				|| String.Compare( sectionType, "Bar", true ) == 0
				|| String.Compare( sectionType, "Rectangle", true ) == 0
				|| String.Compare( sectionType, "B" ) == 0 )
				return SteelShape.Bar ;
				
			else if( String.Compare( sectionType, "SteelWideFlange", true ) == 0
				|| String.Compare( sectionType, "WideFlange", true ) == 0
				|| String.Compare( sectionType, "I-beam",	true ) == 0
				|| String.Compare( sectionType, "I" ) == 0 )
				return SteelShape.WideFlange ;
				
			else if( String.Compare( sectionType, "SteelTee", true ) == 0
				|| String.Compare( sectionType, "Tee", true ) == 0
				|| String.Compare( sectionType, "T" ) == 0 )
				return SteelShape.Tee ;

			else if( String.Compare( sectionType, "SteelChannel", true ) == 0
				|| String.Compare( sectionType, "Channel", true ) == 0
				|| String.Compare( sectionType, "C" ) == 0 )
				return SteelShape.Channel ;

			else if( String.Compare( sectionType, "SteelRectangularTube", true ) == 0
				|| String.Compare( sectionType, "RectangularTube", true ) == 0
				|| String.Compare( sectionType, "Tube", true ) == 0
				|| String.Compare( sectionType, "O" ) == 0 )
				return SteelShape.RectangularTube ;

			else if( String.Compare( sectionType, "SteelAngle", true ) == 0
				|| String.Compare( sectionType, "Angle", true ) == 0
				|| String.Compare( sectionType, "L" ) == 0 )
				return SteelShape.Angle ;
		
			// An unknown or null name becomes Bar with no error.
			return SteelShape.Bar ;
		}
		
		//==================================================================
		
		public override void TransformBy(CmTransform transform)
		{
			base.TransformBy( transform ) ;
			double	scale = transform.Scale ;
			// The 2D vertices are local, so only scale affects them; rotation and translation go
			// through Origin and Rotation.
			for( int k = 0 ; k < _Vertices.Count ; ++k )
				_Vertices[k] *= scale ;
		    _Height *= scale ;
		    _Width *= scale ;
		    _Depth *= scale ;
		    _FlangeThickness *= scale ;
		    _WebThickness *= scale ;
			// Dropped because the base transform moved the pose.
			_Vertices3D = null ;
		}
		
		//==================================================================
		public override bool GetBoundingBox( out CmBbox3d pBox )
		{		
			if( _BoundingBox != null )
			{
				pBox = new CmBbox3d( _BoundingBox ) ;
				return true;
			}				
				
			int	numVertices = VertexCount ;
			
			Point3D[]	pt3dArray = new Point3D[numVertices] ;
			int k = 0 ;
			for( ; k < numVertices ; ++k )
				pt3dArray[k] = Vertex(k) ;

			CmBbox3d	baseBox = new CmBbox3d( numVertices, pt3dArray ) ;
			
			// top box
			for( k = 0 ; k < numVertices ; ++k )
				pt3dArray[k] += _Height * ZAxis ;
			CmBbox3d	topBox = new CmBbox3d( numVertices, pt3dArray ) ;
			
			pBox = new CmBbox3d() ;
			pBox.Add( baseBox ) ;
			pBox.Add( topBox ) ;
			
			_BoundingBox = new CmBbox3d( pBox ) ;
			return true;
		}

		//==================================================================

		// Uses the winding number of the projected point against the shape
		// outline to decide whether the point lies over the shape or not.
		
		public override bool GetSignedDistanceToSurface( ref Point3D rPoint, out double rDistance,
			double distSqrCutoff )
		{
			Vector3D	normalToPlane = ZAxis ;
			double	heightFromSweepLine = normalToPlane.Dot( rPoint - Vertex( 0 ) ) ;
			// The height is clamped to [0, Height] so points beyond the ends project onto the end
			// faces.
			if( heightFromSweepLine < 0.0 )
				heightFromSweepLine = 0.0 ;
			else if( heightFromSweepLine > Height )
				heightFromSweepLine = Height ;	
				
			Point3D		projectedPoint = rPoint - ZAxis * heightFromSweepLine ;
			
			CmPlaneWBasis	plane = new CmPlaneWBasis( Origin, ZAxis, XAxis ) ;

			// you'd think we wouldn't need to use the basis, but we must
			// because this plane is "directionalized" by the rotation
			// we provided
			Point3D		basisPoint = plane.ClosestPointTo( projectedPoint ) ;
			Point2D		pt = plane.Project( basisPoint ) ;

			// if the point is over the shape, the distance is the distance
			// to the plane; otherwise it is the distance to the outline
			bool	isNeg = false ;
					
			double winding ;
			// A failed winding computation is treated as being over the shape.
			bool boo = CmGeomUtils.WindingNumber( ref pt, _Vertices, out winding ) ;
			if( !boo )
				isNeg = true ;
			
			// A winding of magnitude at least 0.5 counts as inside, whether the loop runs
			// clockwise or counter-clockwise.
			if( System.Math.Abs( winding ) >= 0.5 ) //inside this shape
				isNeg = true ;

			if( isNeg == true )
			{
				normalToPlane = basisPoint - projectedPoint ;
				// Over the shape, the result is the distance between the projected point and the
				// plane's closest point; between the ends it is the negated distance to the nearest face.
				rDistance = normalToPlane.Length ;
				double	rawHeight = ZAxis.Dot( rPoint - Vertex( 0 ) ) ;
				if( rawHeight > 0.0 && rawHeight < Height )
					rDistance = -System.Math.Min( System.Math.Min( rawHeight, Height - rawHeight ),
						DistanceToOutline( ref projectedPoint ) ) ;
			}
			else
			{
				// finding unsigned distance from the point to the line segment
				// for each line segment and find the minimum
				double	minDist = Double.MaxValue ;
				int		size = VertexCount ;
				for( int k = 0 ; k < size-1 ; k++ )
				{
					// The tube's bridge and the closing repeats create zero-length edges, which
					// are skipped.
					if (Vertex(k) == Vertex(k+1)) 
						continue ; // prevent division by zero later by removing singularities

					Point3D	ptA = Vertex(k) ;
					Point3D	ptB = Vertex(k+1) ;
					// The projected point is compared against the base edges only; the unsigned
					// minimum is the result.
					double	dist = CmGeomUtils.GetDistFromPointToLineSegment( ref projectedPoint, ref ptA, ref ptB ) ;
					if( minDist > dist )
						minDist = dist ;
				}
				rDistance = minDist ;
			}

			return true ;
		}

		//==================================================================

		private double DistanceToOutline( ref Point3D point )
		{
			double	minDist = Double.MaxValue ;
			for( int k = 0 ; k < VertexCount - 1 ; k++ )
			{
				if( Vertex(k) == Vertex(k+1) )
					continue ;
				Point3D	ptA = Vertex(k) ;
				Point3D	ptB = Vertex(k+1) ;
				double	dist = CmGeomUtils.GetDistFromPointToLineSegment( ref point, ref ptA, ref ptB ) ;
				if( minDist > dist )
					minDist = dist ;
			}
			return minDist ;
		}
	}
}
