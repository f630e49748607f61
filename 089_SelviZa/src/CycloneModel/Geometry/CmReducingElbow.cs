using System;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra ;

namespace SelviZa.CycloneModel.Geometry
{
	/// <summary>
	/// Elbow whose pipe radius changes along the sweep, from PipeRadius1 at the Origin cap to
	/// PipeRadius2 at the EndAngle cap.
	/// </summary>
	public class CmReducingElbow : CmElbow
	{
		private double									_MinorRadius2	;

		//==================================================================

		
		public double MinorRadius2
		{
			get { return _MinorRadius2 ; }
		}
		
		
		//==================================================================
		
		public double PipeRadius1
		{
			get { return MinorRadius ; }
		}
		
		//==================================================================
		
		public double PipeRadius2
		{
			get { return MinorRadius2; }
		}
		
		//==================================================================
		// constructors
		//==================================================================

		
		public CmReducingElbow( CmReducingElbow other ) : base( other )
		{
			_MinorRadius2 = other._MinorRadius2 ;
		}
		
		//==================================================================
		
		public CmReducingElbow( Point3D origin, Quaternion rotation,
					double minorRadius, double minorRadius2,
					double majorRadius, double endAngle, int miterCount )
					: base( origin, rotation, minorRadius, majorRadius, endAngle, miterCount )
		{
			_MinorRadius2 = minorRadius2 ;
		}

		//==================================================================
		// others
		//==================================================================

		
		public override void TransformBy(CmTransform transform)
		{
			base.TransformBy( transform ) ;
			// Only the uniform scale part matters for a radius; the base call handles the rest of
			// the transform and the first minor radius.
			double	scale = transform.Scale ;
			_MinorRadius2 *= scale ;
		}
		
		//==================================================================
		
		// this is called by CmElbow for computing bounding box and creating visual
		// capInd == 0 for the Origin end cap, 1 for the EndAngle end cap
		protected override double GetCapRadius( int capInd )
		{
			// Any index other than 0 or 1 yields -1.0, so callers must pass only 0 or 1.
			if( capInd == 0 )
				return PipeRadius1 ;
			else if( capInd == 1 )
				return PipeRadius2 ;
			else
				return -1.0 ;
		}
		
		//==================================================================
		
		public override bool GetBoundingBox( out CmBbox3d pBbox )
		{
			// The cached box is returned as a copy so callers cannot alter the cache; TransformBy
			// clears it.
			if( _BoundingBox != null )
			{
				pBbox = new CmBbox3d( _BoundingBox ) ;
				return true ;
			}

			pBbox = new CmBbox3d() ;

			Vector3D	xAx = RefXAxis ;
			Vector3D	yAx = RefYAxis ;
			Vector3D	zAx = ZAxis ;
			Vector3D	mid = (Vector3D)Origin ;
			
			// maximum x and y coordinates of points on center torus
			Vector3D	p_t = new Vector3D() ;
			
			// maximum x and y coordinates of points on the cross sections
			Vector3D	p_cs = new Vector3D() ;
			
			// most extreme radius
			double		maxRadius = MinorRadius > _MinorRadius2 ? MinorRadius : _MinorRadius2 ;
		
			for( int k = 0 ; k < 3 ; ++k )				
			{
				// Extent of a circle of radius MajorRadius along world axis k, for example
				// MajorRadius 10 with xAx[k]=0.6 and yAx[k]=0.8 gives 10.
				p_t[k] = MajorRadius * System.Math.Sqrt( xAx[k] * xAx[k] + yAx[k] * yAx[k] ) ;
				p_cs[k] = p_t[k] + maxRadius ;
			}
			
			// A closed elbow is a full torus, so the box is symmetric about Origin and needs no
			// sweep test.
			if( IsClosed )
			{		
				Point3D[]	pts = new Point3D[ 2 ] ;
				pts[0] = (Point3D)( mid - p_cs ) ;
				pts[1] = (Point3D)( mid + p_cs ) ;
				pBbox.Set( pts ) ;
			}
			else
			{
				// recall the angle is measured between this elbow's +x axis and instance's +x axis
				Point3D[]	pts = new Point3D[ 2 ] ;
				// Open elbow: start with the two sweep end points, then add axis extremes that
				// fall inside the sweep and the cap discs.
				GetEndSweepPoints( ref pts[0] , ref pts[1] ) ;
				
				Vector3D[] outExtVect = new Vector3D[ 6 ] ;
				Vector3D[] inExtVect = new Vector3D[ 6 ] ;
				
				int	k = 0 ;
				
				// extrema in x,y, and z directions
				for( ; k < 3 ; ++k )				
				{
					Vector3D	normal = new Vector3D( 0.0 ) ;
					normal[k] = p_t[k] ;
					
					Vector3D	normal_cs = new Vector3D( 0.0 ) ;
					normal_cs[k] = p_cs[k] ;
					
					// outExtVect gives the six axis-extreme directions of the center circle, and
					// inExtVect gives the matching offsets with the pipe radius added.
					outExtVect[k] = -normal ;
					outExtVect[k+3 ] = normal ;
					inExtVect[k] = -normal_cs ;
					inExtVect[k+3] = normal_cs ;
				}
				
				double	startAngle ;
				double	endAngle ;
				GetSweepAngles( out startAngle, out endAngle ) ;
				
				for( k = 0 ; k < 6; ++k )
				{
					// A zero vector means the circle has no extent along that axis, so Atan2 would
					// give a meaningless angle.
					if( outExtVect[k] != Vector3D.ZeroVector )
					{
						Vector3D	v = outExtVect[k] ;
						double		angleFromStart = System.Math.Atan2( yAx.Dot(v), xAx.Dot(v) ) ;
						// The extreme is only reached if its angle lies within the swept range;
						// 100.0 is passed as the tolerance argument.
						if( CmGeomUtils.AngleInRange( angleFromStart,
								startAngle, endAngle, 100.0 ) )
						{
							Point3D pt = (Point3D)( mid + inExtVect[k] ) ;
							pBbox.Add( pt ) ;
						}
					}
				}
				
				// Consider the extreme radius of the cross sections of the end caps
				Vector3D	zAxis = zAx ;
				for( k = 0 ; k < 2 ; ++k )
				{
					Point3D		ptCap = pts[k] ;
					Vector3D	vecFromEnd = ptCap - (Point3D)Origin ;
					vecFromEnd = vecFromEnd.UnitVector() ;
					
					CmBbox3d	box	= new CmBbox3d() ;
					Point3D[]	capPts = new Point3D[ 2 ] ;
					for( int j = 0 ; j < 3 ; ++j )
					{
						// Half-extent of a cap circle of radius maxRadius lying in the plane of
						// the radial direction and ZAxis, projected onto world axis j.
						double	max = System.Math.Sqrt( vecFromEnd[j]*vecFromEnd[j] + zAxis[j]*zAxis[j] ) ;
						max *= maxRadius ;
						capPts[0][j] = ptCap[j] - max ;
						capPts[1][j] = ptCap[j] + max ;
					}
					box.Set( capPts ) ;
					pBbox.Add( box ) ;
				}					
			}
			
			// The cache is filled only here, and every later call returns a copy of it.
			_BoundingBox = new CmBbox3d( pBbox ) ;
			return true ;
		}
		
		//==================================================================

		public override bool GetSignedDistanceToSurface( ref Point3D rPoint, out double rDistance,
			double distSqrCutoff )
		{
			bool	rCodeOut = false ;
			// Default distance is max(cutoff, 1) so any cap distance with a smaller magnitude
			// replaces it when the sweep test fails.
			rDistance = ( distSqrCutoff > 1.0 ) ? distSqrCutoff : 1.0 ;
			double	startAngle;
			double	endAngle;
			GetSweepAngles( out startAngle, out endAngle ) ;
					
			Vector3D	v = rPoint - Origin ;
			
			// First we get a rough estimate. Check against bounding sphere
			// radius of standard torus coupled with the radius of the
			// largest cross section
			double	sqrVecLength = v.LengthSquared ;
			double	distSqrWithCutOff = ( distSqrCutoff > 1.0 ) ? distSqrCutoff : 1.0 ;
			// Here a squared cutoff is added to a length, which enlarges the rejection sphere;
			// returning false leaves rDistance at its default.
			double	boundingSphereRadius = distSqrWithCutOff + MajorRadius +
						System.Math.Max( PipeRadius1, PipeRadius2 ) ;
						
			if( sqrVecLength > boundingSphereRadius * boundingSphereRadius )
				// the point is too far from the torus
				return false ;

			// Now we are fairly sure to be in the vicinity of the elbow, get
			// the x and y components of the point with respect to the
			// elbow's origin
			Vector3D	xAx = RefXAxis ;
			Vector3D	yAx = RefYAxis ;
			double		xComp = xAx.Dot( v ) ;
			double		yComp = yAx.Dot( v ) ;
			
			// Get the sweep angle of the x and y components
			double		thetaX = System.Math.Atan2( yComp, xComp ) ;
			
			// The torus formula is valid only inside the sweep; outside it, only the caps can give
			// a distance.
			if( CmGeomUtils.AngleInRange( thetaX, startAngle, endAngle ) )
			{
				// The radius is interpolated at the point's angle, which is how the pipe narrows.
				double		cutRadiusUnmitered = RadiusAtAngle( thetaX ) ;
				
				// normalized, right-hand, +z axis of the sweep
				Vector3D	zAxis = ZAxis ;
							
				// the point's distance with its z position removed
				// added to the torus' major radius, is one side of
				// a right triangle with the elbow's z component
				// and the point's z component as the other side
				double		z		= zAxis.Dot( v ) ;
				Vector3D	vecXY	= v - z * zAxis ;
				double		vecXYLEn = vecXY.Length - MajorRadius ;
				// Distance to the center circle minus the local pipe radius, negative inside the
				// pipe; for example vecXYLEn 3, z 4 and radius 2 gives 3.
				rDistance = System.Math.Sqrt( vecXYLEn * vecXYLEn + z * z ) - cutRadiusUnmitered ;
				rCodeOut = true ;
			}
			
			// Now check to see if this point is closer to one of the caps
			for( int k = 0 ; k < 2 ; k++ )
			{
				double	dist=0;
				if( GetSignedDistanceToCap( k, ref rPoint, out dist, distSqrCutoff )
						&& System.Math.Abs(dist) < System.Math.Abs( rDistance ) )
				{
					rDistance = dist ;
					rCodeOut = true ;
				}
			}
			return rCodeOut ;
		}
		
		//==================================================================
		
        private int Alg = 2;
		/// <summary>
		/// Alg picks the blend: 0 linear, 1 smoothstep cubic, 2 cosine.
		/// </summary>
		private const double				RadiusParamEps = 0.000001 ;
		private const int					ReducingElbowLinear = 0 ;
		private const int					ReducingElbowCubic = 1 ;
		private const int					ReducingElbowCosine = 2 ;
		
		/// <summary>
		/// convenience function to compute the radius
		/// </summary>
		/// <param name="currAngle">the sweep angle, in Radians</param>
		/// <returns>radius at that angle</returns>
		private double RadiusAtAngle( double currAngle )
		{
			double	startAngle	;
			double	endAngle	;
			
			GetSweepAngles( out startAngle, out endAngle ) ;
			// A non-positive range is wrapped by 2π, so a start equal to the end is treated as a
			// full turn.
			double	maxRange = endAngle - startAngle ;
			
			// make the sweep range positive
			while( maxRange <= 0.0 )
				maxRange += 2 * System.Math.PI ;

		    double currAngleFromStart = currAngle - startAngle;
			// Small negative offsets within the eps band are kept so they clamp to PipeRadius1
			// instead of wrapping to the far end.
			while( currAngleFromStart < -RadiusParamEps )
				currAngleFromStart += 2*System.Math.PI ;
			double	param = currAngleFromStart / maxRange ;
			
			// Outside (eps, 1-eps) the end radii are returned exactly, so the caps match the cap
			// radii.
			if( param <= RadiusParamEps )
				return PipeRadius1 ;
			else if( param >= 1-RadiusParamEps )
				return PipeRadius2 ;
			else
			{
				double	factor2 = 1.0 - param;
				double	factor1 = param;
						
				switch ( Alg )
				{
					case ReducingElbowLinear :
				    {
				        factor2 = 1.0 - param;
				        factor1 = param;
				    }
				        break;
					case ReducingElbowCubic :
					{
					    double	paramSq = param*param;
				        double	paramCube = paramSq*param;
				        // using the special cubic definition for this ...
						factor1 = -2.0*paramCube + 3.0*paramSq;
				        factor2 = 1.0 - factor1;
				    }
			        break;
					case ReducingElbowCosine:
				    {
				        // For param 0.5 the cosine is 0, so both factors are 0.5 and the result is
				        // the mean radius.
				        double	piParam = System.Math.Cos( param * System.Math.PI ) ;
				        
						factor2 = 0.5 * ( 1.0 + piParam ) ;
						factor1 = 0.5 * ( 1.0 - piParam ) ;
				    }
				        break;
			    }
				
				// The two factors always sum to 1, so the result lies between the two pipe radii.
				return factor2*PipeRadius1 + factor1*PipeRadius2 ;
			}
		}
    }
}
