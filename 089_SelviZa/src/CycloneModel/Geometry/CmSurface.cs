/*
 * Base class for placed surfaces: each holds an origin and a quaternion rotation, and its local X,
 * Y and Z axes come from rotating the world unit axes. TransformBy composes the incoming transform
 * with the current placement and clears the inherited cached bounding box. Derived classes
 * therefore call it first and then scale their own dimensions.
 */
using SelviZa.CycloneModel.Core ;
using SelviZa.LinearAlgebra ;

namespace SelviZa.CycloneModel.Geometry
{
	public abstract class CmSurface : CmGeometricObj
	{
		private Point3D				_Origin ;
		private Quaternion			_Rotation ;
		
		public Point3D Origin
		{
			set { _Origin = value ; }
			get { return _Origin ; }
		}

		public Quaternion Rotation
		{
			set { _Rotation = value ; }
			get { return _Rotation ; }
		}

		// the localized axes
		public Vector3D XAxis
		{
			get { return _Rotation * Vector3D.XAxis ; }
		}
		public Vector3D YAxis
		{
			get { return _Rotation * Vector3D.YAxis ; }
		}
		public Vector3D ZAxis
		{
			get { return _Rotation * Vector3D.ZAxis ; }
		}

		//==================================================================
		// constructors
		//==================================================================

		
		protected CmSurface()
		{
			_Origin = new Point3D();
			_Rotation = new Quaternion();
		}
		//==================================================================
		
		protected CmSurface( CmSurface other ) : base( other )
		{
			_Origin = other._Origin ;
			_Rotation = other._Rotation ;
		}

		//==================================================================

		protected CmSurface( Point3D origin, Quaternion rotation )
		{
			_Origin = origin ;
			_Rotation = new Quaternion( rotation ) ;
		}

		//==================================================================
		// methods
		//==================================================================
		
		
		public override void TransformBy(CmTransform transform)
		{
			// The placement is rebuilt as translation times rotation, with the incoming transform
			// multiplied on the left so that it acts after the current placement.
			CmTransform	temp = transform * new CmTransform( (Vector3D)_Origin ) * new CmTransform( _Rotation ) ;
			_Origin = (Point3D)temp.Translation ;
			_Rotation = temp.Rotation ;
			// Clearing the cache makes the next GetBoundingBox call recompute the box for the new
			// placement.
			_BoundingBox = null ;
		}
		
		//==================================================================
		public virtual bool SupportClipping()
		{
			return false;
		}

		public virtual ICmClipping GetClipping()
		{
			CmRectangularBox box;
			// Clipping comes from the range box only when a derived class reports one; otherwise
			// the result is null.
			if (GetRangeBox(out box))
			{
				return box.GetClipping();
			}
			return null;
		}
		//==================================================================
	}
}
