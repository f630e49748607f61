/*
 * Wraps a CmCylinder geometry as a cappable shape, exposing its radius and height. It saves the
 * bottom point, top point, radius, both cap types and appearance to a binary stream. Set rebuilds
 * the inherited _Geometry from scratch, and ReadFromStream goes through Set, so a read replaces
 * the whole shape.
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
	/// CwCylinder models a truncated circular cylinder.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( ICwCylinder ) )]
	public class CwCylinder : CwCappable, ICwCylinder
	{
		#region Members

		public const string TheName = "CwCylinder";

		#endregion

		#region Cm Geometry Access
		
		private CmCylinder Geometry
		{
			get { return (CmCylinder)_Geometry; }
		}

		#endregion

		#region Construction

		/// <summary>
		/// With no geometry, Radius, Height and WriteToStream throw until ReadFromStream runs.
		/// </summary>
		public CwCylinder()
		{
			_Geometry = null;
		}

		/// <summary>
		/// Stores a new CmCylinder built from the argument, not the caller's object.
		/// </summary>
		public CwCylinder( CmCylinder cmCylinder )
		{
			_Geometry = new CmCylinder( cmCylinder );
		}

		public CwCylinder( Point3D bottom, Point3D top, double radius )
		{
			Set( bottom, top, radius );
		}
	
		#endregion
	
		#region ICwShape Support

		private void Set( Point3D bottom, Point3D top, double radius )
		{
			_Geometry = new CmCylinder( bottom, top, radius );
		}

		#endregion

		#region ICwCylinder Support

		public double Radius
		{
			get { return Geometry.Radius; }
		}

		public double Height
		{
			get { return Geometry.Height; }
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
				// The first point read is the one WriteToStream writes from Geometry.Bottom, and
				// it goes to Set as the bottom.
				Point3D center = CwDbUtility.ReadPoint3D( reader );
				Point3D top = CwDbUtility.ReadPoint3D( reader );
				double radius = reader.ReadDouble();
				Set( center, top, radius );

				// Cap types are stored as plain ints and cast back without range checks; the
				// appearance object comes right after them.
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
				CwDbUtility.WritePoint3D( writer, Geometry.Bottom );
				CwDbUtility.WritePoint3D( writer, Geometry.Top );
				writer.Write( Radius );

				writer.Write( (int)this.Cap0 );
				writer.Write( (int)this.Cap1 );

				// Write appearance
				CwDbObject.ToStream( stream, Appearance );
			}
		}
		
		#endregion
	}
}
