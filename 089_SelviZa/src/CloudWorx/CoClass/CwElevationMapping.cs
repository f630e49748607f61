/*
 * Describes a color mapping by elevation along a reference direction: a start value and a step in
 * world units, plus a reference origin and normal, on top of the shared CwColorMapping settings.
 * WriteToStream stores the base settings and then start, delta, origin and normal, and
 * ReadFromStream consumes them in the same order. The Cyclone import and apply hooks leave the
 * project untouched.
 */
using System.IO;
using System.Runtime.InteropServices;

using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( ICwElevationMapping ) )]
	public class CwElevationMapping : CwColorMapping, ICwElevationMapping
	{
		private double _ElevationStart; // in world units
		private double _ElevationDelta; // in world units
		private Point3D _ReferenceOrigin; //in world units
		private Vector3D _ReferenceNormal; // in world units

		public const string TheName = "CwElevationMapping";

		#region Construction

		/// <summary>
		/// Defaults are the multi-hue scheme, start 0, step 1, the origin and the Z axis; the float
		/// literals widen to double.
		/// </summary>
		public CwElevationMapping() 
				: base( ColorMappingMode.ElevationMap )
		{
			Scheme = ColorMappingScheme.MultiHue;

			// Wild guesses, no constructor params for this type of map
			_ElevationStart = 0.0f;
			_ElevationDelta = 1.0f;
			_ReferenceOrigin = Point3D.Origin;
			_ReferenceNormal = Vector3D.ZAxis;
		}

		/// <summary>
		/// Origin and normal are converted from CwDouble3D as given; the normal is not normalized
		/// here.
		/// </summary>
		public CwElevationMapping( ColorMappingScheme scheme, double start, double delta, CwDouble3D origin, CwDouble3D normal ) 
				: base( ColorMappingMode.ElevationMap )
		{
			Scheme = scheme;
			_ElevationStart = start;
			_ElevationDelta = delta;
			_ReferenceOrigin = CwConvert.ToPoint3D( origin );
			_ReferenceNormal = CwConvert.ToVector3D( normal );
		}

		#endregion

		#region CwDbObject Support

		public override string DbName
		{
			get { return TheName; }
		}

		public override void ReadFromStream( Stream stream )
		{
			// The base class reads its fields first, which leaves the stream positioned at the
			// elevation fields.
			base.ReadFromStream( stream );
			using( BinaryReader reader = new BinaryReader( stream, new System.Text.UTF8Encoding(), true ) )
			{
				_ElevationStart = reader.ReadDouble();
				_ElevationDelta = reader.ReadDouble();
				_ReferenceOrigin = CwDbUtility.ReadPoint3D( reader );
				_ReferenceNormal = CwDbUtility.ReadVector3D( reader );
			}
		}
  
		public override void WriteToStream( Stream stream )
		{
			base.WriteToStream( stream );			
			using( BinaryWriter writer = new BinaryWriter( stream, new System.Text.UTF8Encoding(false, true), true ) )
			{
				writer.Write( _ElevationStart );
				writer.Write( _ElevationDelta );
				CwDbUtility.WritePoint3D( writer, _ReferenceOrigin );
				CwDbUtility.WriteVector3D( writer, _ReferenceNormal );
			}
		}
		
		#endregion

		#region ICwElevationMapping Support

		public double ElevationStart
		{
			set { _ElevationStart = value; }
			get { return _ElevationStart; }
		}

		public double ElevationDelta
		{
			set { _ElevationDelta = value; }
			get { return _ElevationDelta; }
		}

		public CwDouble3D ReferenceOrigin
		{
			// These setters copy X, Y and Z into new Point3D or Vector3D values, and the getters
			// convert back through CwConvert.TOCW.
			set { _ReferenceOrigin = new Point3D( value.X, value.Y, value.Z ); }
			get { return CwConvert.TOCW( _ReferenceOrigin ); }
		}

		public CwDouble3D ReferenceNormal
		{
			set { _ReferenceNormal = new Vector3D( value.X, value.Y, value.Z ); }
			get { return CwConvert.TOCW( _ReferenceNormal ); }
		}

		#endregion

		internal override void ImportCyclone( CmProject project )
		{
		}

		internal override void ApplyCyclone( CmProject project )
		{
		}
	}
}
