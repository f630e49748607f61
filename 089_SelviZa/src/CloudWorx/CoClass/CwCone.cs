/*
 * Wraps a CmCone geometry as a cappable shape, exposing its two radii and height. It stores the
 * geometry, its cap types and its appearance in a binary stream. The geometry lives in the
 * inherited _Geometry field, which the constructors and ReadFromStream replace through Set. The
 * radius and height properties read it through the cast in Geometry.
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
	/// CwCone models a truncated circular cone.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( ICwCone ) )]
	public class CwCone : CwCappable, ICwCone
	{
		#region Members

		public const string TheName = "CwCone";

		#endregion

		#region Cm Geometry Access

		private CmCone Geometry
		{
			get { return (CmCone)_Geometry; }
		}

		#endregion

		#region Construction

		/// <summary>
		/// Leaves no geometry, so the radius and height properties and WriteToStream throw until
		/// ReadFromStream has called Set.
		/// </summary>
		public CwCone()
		{
			_Geometry = null;
		}

		/// <summary>
		/// Keeps its own CmCone built from the argument rather than holding the caller's instance.
		/// </summary>
		public CwCone( CmCone cmCone )
		{
			_Geometry = new CmCone( cmCone );
		}

		public CwCone( Point3D p1, Point3D p2, double radius1, double radius2 )
		{
			Set( p1, p2, radius1, radius2 );
		}
	
		#endregion

		#region ICwShape Support

		private void Set( Point3D p1, Point3D p2, double radius1, double radius2 )
		{
			_Geometry = new CmCone( p1, p2, radius1, radius2 );
		}

		#endregion
	
		#region ICwCone Support

		/// <summary>
		/// The index shifts here: Radius0 reads the geometry's Radius1, and Radius1 reads its
		/// Radius2. The stream keeps this order, so r0 and r1 go back into Set as radius1 and
		/// radius2.
		/// </summary>
		public double Radius0
		{
			get { return Geometry.Radius1; }
		}

		public double Radius1
		{
			get { return Geometry.Radius2; }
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
				Point3D bottom = CwDbUtility.ReadPoint3D( reader );
				Point3D top = CwDbUtility.ReadPoint3D( reader );
				double r0 = reader.ReadDouble();
				double r1 = reader.ReadDouble();
				Set( bottom, top, r0, r1 );

				// The two caps, then the appearance object, follow the geometry in the same order
				// WriteToStream uses. An int with no matching RoundCapType member is still cast
				// without error.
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
				writer.Write( Radius0 );
				writer.Write( Radius1 );

				writer.Write( (int)this.Cap0 );
				writer.Write( (int)this.Cap1 );

				// Write appearance
				CwDbObject.ToStream( stream, Appearance );
			}
		}
		#endregion
	}
}
