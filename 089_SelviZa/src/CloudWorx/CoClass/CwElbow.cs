/*
 * Wraps a CmElbow geometry as a cappable shape, exposing its major and minor radius, sweep angle
 * and miter count. It can be built from an origin and rotation, or from start and end points with
 * a normal and bend ratio. The stream, however, always stores the pose form: a rigid transform,
 * the radii, the angle and the miter count, then the caps and the appearance.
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
	/// CwElbow models a truncated urc of circle.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( ICwElbow ) )]
	public class CwElbow : CwCappable, ICwElbow
	{
		#region Members

		public const string TheName = "CwElbow";

		#endregion

		#region Cm Geometry Access
		
		private CmElbow Geometry
		{
			get { return (CmElbow)_Geometry; }
		}

		#endregion

		#region Construction

		/// <summary>
		/// No geometry yet, so the geometry-based properties and WriteToStream throw until
		/// ReadFromStream calls Set.
		/// </summary>
		public CwElbow()
		{
			_Geometry = null;
		}

		public CwElbow( CmElbow cmElbow )
		{
			_Geometry = new CmElbow( cmElbow );
		}

		/// <summary>
		/// This is the pose form, the one ReadFromStream rebuilds from the stream.
		/// </summary>
		public CwElbow( Point3D origin, Quaternion rotation, double minorRadius, double majorRadius, double endAngle, int miterCount )
		{
			Set( origin, rotation, minorRadius, majorRadius, endAngle, miterCount );
		}

		/// <summary>
		/// The endpoint form is not what gets stored: after a write and a read, the elbow comes
		/// back through the pose-form Set with the inherited Pose, the radii, the angle and the
		/// miter count.
		/// </summary>
		public CwElbow( Point3D start, Point3D end, Vector3D normal, double minorRadius, double bendRatio )
		{
			Set( start, end, normal, minorRadius, bendRatio );
		}
	
		#endregion
	
		#region ICwShape Support

		private void Set( Point3D origin, Quaternion rotation, double minorRadius, double majorRadius, double endAngle, int miterCount )
		{
			_Geometry = new CmElbow( origin, rotation, minorRadius, majorRadius, endAngle,  miterCount );
		}

		private void Set( Point3D start, Point3D end, Vector3D normal, double minorRadius, double bendRatio )
		{
			_Geometry = new CmElbow( start, end, normal, minorRadius, bendRatio );
		}

		#endregion

		#region IShapeArc3d Support

		public double MajorRadius
		{
			get { return Geometry.MajorRadius; }
		}

		public double MinorRadius
		{
			get { return Geometry.MinorRadius; }
		}

		public int MiterCount
		{
			get { return  Geometry.MiterCount; }
		}

		/// <summary>
		/// EndAngle is the geometry's sweep angle, and that value is what the stream stores and
		/// passes back to Set as endAngle.
		/// </summary>
		public double EndAngle
		{
			get { return  Geometry.SweepAngle; }
		}

		#endregion

		#region CwDbObject Support

		public override string DbName
		{
			get { return TheName; }
		}

		public override void ReadFromStream( Stream stream )
		{		
			using ( BinaryReader reader = new BinaryReader( stream, new System.Text.UTF8Encoding(), true ) )
			{
				// The rigid transform supplies the origin from its translation and the rotation as
				// a quaternion, matching the pose WriteToStream writes from the inherited Pose.
				CwRigidTxf cwTxf = CwDbUtility.ReadRigidTxf( reader );
				Point3D origin = CwConvert.ToPoint3D( cwTxf.Translation );
				Quaternion rotation = CwConvert.ToQuaternion( cwTxf.Rotation );
				double majorRadius = reader.ReadDouble();
				double minorRadius = reader.ReadDouble();
				double endAngle = reader.ReadDouble();
				int miterCount = reader.ReadInt32();
				// Major radius is read before minor, but Set takes minor first, so the locals are
				// swapped in this call to match its parameter order.
				Set( origin, rotation, minorRadius, majorRadius, endAngle, miterCount );

				this.Cap0 = (RoundCapType)reader.ReadInt32();
				this.Cap1 = (RoundCapType)reader.ReadInt32();

				// Read appearance
				Appearance = (CwAppearance)CwDbObject.FromStream( stream );
			}
		}
  
		public override void WriteToStream( Stream stream )
		{			
			using( BinaryWriter writer = new BinaryWriter( stream, new System.Text.UTF8Encoding(false, true), true ) )
			{
				CwDbUtility.WriteRigidTxf( writer, Pose );
				writer.Write( this.MajorRadius );
				writer.Write( this.MinorRadius );
				writer.Write( this.EndAngle );
				writer.Write( this.MiterCount );

				writer.Write( (int)this.Cap0 );
				writer.Write( (int)this.Cap1 );

				// Write appearance
				CwDbObject.ToStream( stream, Appearance );
			}
		}
		
		#endregion
	}
}
