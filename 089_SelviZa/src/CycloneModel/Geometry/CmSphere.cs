/*
 * Models a sphere as a center point plus a radius, with Rotation set only at construction so that
 * range boxes have an orientation. TransformBy lets the base class move the center and drop the
 * cached bounding box before scaling the radius. GetBoundingBox then rebuilds and caches an
 * axis-aligned cube around the center, while the signed distance needs only the center and the
 * radius.
 */
using SelviZa.CycloneModel.Core ;
using SelviZa.LinearAlgebra ;

namespace SelviZa.CycloneModel.Geometry
{
	public class CmSphere : CmSurface
	{
		private double				_Radius ;

		//==================================================================

		public double Radius
		{
			get { return _Radius ; }
		}
	
		//==================================================================
		// constructors
		//==================================================================

		
		public CmSphere( CmSphere other ) : base( other )
		{
			_Radius = other._Radius ;
		}

		
		//==================================================================

		public CmSphere( Point3D origin, double radius )
		{
			Origin = origin ;
			Rotation = new Quaternion() ;
			_Radius = radius ;
		}

		//==================================================================
		
		public override void TransformBy(CmTransform transform)
		{
			base.TransformBy( transform ) ;
			double	scale = transform.Scale ;
			// The radius scales by the transform's Scale factor: for example, radius 2 under scale
			// 3 becomes 6.
			_Radius *= scale ;
		}
		
		//==================================================================
		public override bool GetRangeBox( out CmRectangularBox range )
		{
			Vector3D	lengths = new Vector3D( 2.0*Radius, 2.0*Radius,
				2.0*Radius ) ;
			// Each edge length is the diameter, so the range box encloses the sphere in its own
			// rotated frame.
			range = new CmRectangularBox( Origin, Rotation, lengths ) ;
			return true ;
		}
		//==================================================================

		public override bool GetBoundingBox( out CmBbox3d pRBbox )
		{
			if( _BoundingBox != null )
			{
				pRBbox = new CmBbox3d( _BoundingBox ) ;
				return true ;
			}
				
			Point3D		orig = Origin ;
			Point3D[]	minmax = new Point3D[ 2 ] ;
			Vector3D	vect = new Vector3D( 1.0, 1.0, 1.0 ) ;
			minmax[0] = orig - Radius * vect ;
			minmax[1] = orig + Radius * vect ;
			// The axis-aligned box has half-size Radius and is cached; callers get a copy
			// on this first call.
			pRBbox = new CmBbox3d( 2, minmax ) ;
			
			_BoundingBox = new CmBbox3d( pRBbox ) ;
			return true ;
		}

		//==================================================================
		// Point is in world coordinates
		
		public override bool GetSignedDistanceToSurface( ref Point3D rPoint, out double rDistance,
			double distSqrCutoff )
		{
			// The result is negative inside, zero on the surface and positive outside: with radius
			// 2, a point 5 from the center gives 3, and the center itself gives -2.
			rDistance = ( rPoint - Origin ).Length - Radius ;
			return true ;
		}
	}
}
