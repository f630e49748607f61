/*
 * Wraps a CmEllipticArc3d, a part of an ellipse given by center, rotation, two radii, a start
 * angle and a sweep, as a 3D curve. Pose packs center and rotation into a rigid transform. The
 * stream holds that pose, both radii, the start angle and the sweep, followed by the appearance.
 * EndAngle is derived, not stored.
 */
using System.IO;
using System.Runtime.InteropServices;

using SelviZa.CycloneModel;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// The CwEllipticArc3d CoClass is a 3d elliptic arc (portion of an ellipse)
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( ICwEllipticArc3d ) )]
	public class CwEllipticArc3d : CwCurve3d, ICwEllipticArc3d
	{
		#region Members

		public const string TheName = "CwEllipticArc3d";

		#endregion

		#region Cm Geometry Access

		private CmEllipticArc3d Geometry
		{
			get { return (CmEllipticArc3d)_Geometry; }
		}

		#endregion

		#region Construction

		/// <summary>
		/// No geometry, so Pose, the radius and angle properties and WriteToStream throw until
		/// ReadFromStream calls Set.
		/// </summary>
		public CwEllipticArc3d()
		{
			_Geometry = null;
		}

		public CwEllipticArc3d( CmEllipticArc3d cmEllipticArc3d )
		{
			_Geometry = new CmEllipticArc3d( cmEllipticArc3d );
		}

		public CwEllipticArc3d( Point3D center, Quaternion rotation, double radiusx, double radiusy, double startAngle, double sweep )
		{
			Set( center, rotation, radiusx, radiusy, startAngle, sweep );
		}
	
		#endregion
	
		#region ICwGeometryObj Support

		private void Set( Point3D center, Quaternion rotation, double radiusx, double radiusy, double startAngle, double sweep )
		{
			_Geometry = new CmEllipticArc3d( center, rotation, radiusx, radiusy, startAngle, sweep );
		}

		#endregion

		#region ICwCurve3d Support

		/// <summary>
		/// Built fresh on each read from the geometry's center and rotation. WriteToStream stores
		/// this value, and ReadFromStream splits it back into center and rotation.
		/// </summary>
		public CwRigidTxf Pose
		{
			get
			{ 
				return  new CwRigidTxf( CwConvert.TOCW( Geometry.Center ), CwConvert.TOCW( Geometry.Rotation ) );
			}
		}

		#endregion

		#region ICwEllipticArc3d Suppor

		public double RadiusX
		{
			get { return Geometry.RadiusX; }
		}

		public double RadiusY
		{
			get { return Geometry.RadiusY; }
		}

		public double StartAngle
		{
			get { return Geometry.StartAngle; }
		}		

		/// <summary>
		/// The sum of start and sweep; for example, start 0.5 and sweep 1.0 give 1.5.
		/// </summary>
		public double EndAngle
		{
			get { return Geometry.StartAngle + Geometry.SweepAngle; }
		}		

		#endregion

		#region CwDbObject Support

		public override string DbName
		{
			get { return TheName; }
		}

		public override void ReadFromStream( Stream stream )
		{
			using( BinaryReader reader = new BinaryReader( stream, new System.Text.UTF8Encoding(), true ) )
			{
				CwRigidTxf pose = CwDbUtility.ReadRigidTxf( reader );
				double radius_x = reader.ReadDouble();
				double radius_y = reader.ReadDouble();
				double start_angle = reader.ReadDouble();
				// The fourth double is the sweep written from Geometry.SweepAngle, and it goes to
				// Set as the sweep. With start 0.5 and sweep 1.0, the arc comes back with EndAngle
				// 1.5.
				double end_angle = reader.ReadDouble();

				Point3D center = CwConvert.ToPoint3D( pose.Translation );
				Quaternion rotation = CwConvert.ToQuaternion( pose.Rotation );
				Set( center, rotation, radius_x, radius_y, start_angle, end_angle );

				// Read appearance
				Appearance = (CwAppearance)CwDbObject.FromStream( stream );
			}
		}
  
		public override void WriteToStream( Stream stream )
		{			
			using( BinaryWriter writer = new BinaryWriter( stream, new System.Text.UTF8Encoding(false, true), true ) )
			{
				CwDbUtility.WriteRigidTxf( writer, this.Pose );
				writer.Write( Geometry.RadiusX );
				writer.Write( Geometry.RadiusY );
				writer.Write( Geometry.StartAngle );
				// The sweep, not EndAngle, is written, so reading passes the stored value straight
				// to Set with no subtraction.
				writer.Write( Geometry.SweepAngle );

				// Write appearance
				CwDbObject.ToStream( stream, Appearance );
			}
		}
		
		#endregion
	}
}
