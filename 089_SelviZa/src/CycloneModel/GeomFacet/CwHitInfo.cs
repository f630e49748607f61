using System;
using System.Reflection;

namespace SelviZa.CycloneModel.GeomFacet
{
	/// <summary>
	/// Hit information
	/// </summary>
	/// <date>
	/// 10.1.2007
	/// </date>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public sealed class CwHitInfo : ICwHitInfo
	{
		// class data
		private HitObjectType _ObjectType;
		/// <summary>
		/// Always set by every constructor; for no hit it is the origin.
		/// </summary>
		private LinearAlgebra.Point3D _PointOn;
		private LinearAlgebra.Point3D _PointRef;
		/// <summary>
		/// Every constructor that takes a direction stores its unit vector; the others store ZAxis.
		/// </summary>
		private LinearAlgebra.Vector3D _Direction;

		// pubic properties
		/// <summary>
		/// Type of hit object
		/// </summary>
		public HitObjectType ObjectType { get { return _ObjectType; } }

		/// <summary>
		/// 3D coordinates on that were hit
		/// </summary>
		public LinearAlgebra.Point3D PointOn { get { return _PointOn; } }

		/// <summary>
		/// used only for double point hit objects as reference point
		/// </summary>
		public LinearAlgebra.Point3D PointRef { get { return _PointRef; } }

		/// <summary>
		/// Direction of object (if HasDirection is true)
		/// </summary>
		/// <note>
		/// Unit length vector in direction of line.<BR/>
		/// The sign of the components x,y,z reflect the line direction found in the geometry data.
		/// </note>
		public LinearAlgebra.Vector3D Direction { get { return _Direction; } }
        
		/// <summary>
		/// Is there a hit object
		/// </summary>
		public bool HasHit { get { return ObjectType != HitObjectType.NONE; } }

		/// <summary>
		/// Is there direction information
		/// </summary>
		public bool HasDirection { get { return ObjectType >= HitObjectType.EDGE; } }


		#region Constructor/destructor

		/// <summary>
		/// ctor, default for HitFlagged no hit
		/// </summary>
		public CwHitInfo()
		{
			// The no-hit state: HasHit and HasDirection are both false. Point and direction are
			// set only so the fields hold defined values.
			_ObjectType = HitObjectType.NONE;
			_PointOn = _PointRef = LinearAlgebra.Point3D.Origin;
			_Direction = LinearAlgebra.Vector3D.ZAxis;
		}

		/// <summary>
		/// Copy ctor
		/// </summary>
		public CwHitInfo(ICwHitInfo other)
		{
			// Copies values as they are, with no renormalising of Direction.
			_ObjectType = other.ObjectType;
			_PointOn = other.PointOn;
			_PointRef = other.PointRef;
			_Direction = other.Direction;
		}

		/// <summary>
		/// Construct with ObjectType=POINT.
		/// </summary>
		/// <param name="hitPoint">the point hit</param>
		/// <note>
		/// PointOn is set to <paramref name="hitPoint"/>; Direction=ZAxis; PointRef=PointOn
		/// </note>
		public CwHitInfo(LinearAlgebra.Point3D hitPoint)
		{
			// POINT carries no real direction; ZAxis is only a placeholder value.
			_ObjectType = HitObjectType.POINT;
			_PointOn = hitPoint;
			_PointRef = _PointOn;
			_Direction = LinearAlgebra.Vector3D.ZAxis;
		}

		/// <summary>
		/// Construct with the given object type.
		/// </summary>
		/// <param name="sot">Hit object type</param>
		/// <param name="hitPoint">the point hit</param>
		/// <param name="dir">the hit direction</param>
		/// <note>
		/// PointOn is set to <paramref name="hitPoint"/>; PointRef=PointOn
		/// </note>
		public CwHitInfo(HitObjectType sot, LinearAlgebra.Point3D hitPoint, LinearAlgebra.Vector3D dir)
		{
			_ObjectType = sot;
			_PointOn = hitPoint;
			_PointRef = hitPoint;
			// Normalised so that Direction stays a unit vector, as its doc states.
			_Direction = dir.UnitVector();
		}

		/// <summary>
		/// Construct with the given object type.
		/// </summary>
		/// <param name="sot">Hit object type</param>
		/// <param name="hitPoint">the point hit</param>
		/// <param name="refPt">ref point, use for hit objects that need 3 coordinates</param>
		/// <param name="dir">the hit direction</param>
		/// <note>
		/// PointOn is set to <paramref name="hitPoint"/>; PointRef=refPt; Direction=<paramref name="dir"/>
		/// </note>
		public CwHitInfo(HitObjectType sot, LinearAlgebra.Point3D hitPoint, LinearAlgebra.Point3D refPt, LinearAlgebra.Vector3D dir)
		{
			_ObjectType = sot;
			_PointOn = hitPoint;
			_PointRef = refPt;
			// Same rule: Direction is kept at unit length.
			_Direction = dir.UnitVector();
		}
		#endregion Constructor/destructor

	}
}
