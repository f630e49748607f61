/*
 * Describes a color mapping by distance from a center point, using a start distance and a step in
 * world units, on top of the shared CwColorMapping settings. Streaming writes the base settings
 * first, then start, delta and center, and reading consumes them in that order. The Cyclone import
 * and apply hooks do nothing for this mapping.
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
	[ComDefaultInterface( typeof( ICwDistanceMapping ) )]
	public class CwDistanceMapping : CwColorMapping, ICwDistanceMapping
	{
		private double _DistanceStart; // in world units
		private double _DistanceDelta; // in world units
		private Point3D _Center; // in world coordinate system

		public const string TheName = "CwDistanceMapping";

		#region Construction

		/// <summary>
		/// With no arguments it uses the multi-hue scheme, start 1, step 1 and the origin as
		/// center.
		/// </summary>
		public CwDistanceMapping() 
				: base( ColorMappingMode.DistanceMap )
		{
			Scheme = ColorMappingScheme.MultiHue;

			// Wild guesses, no constructor params for this type of map
			_DistanceStart = 1;
			_DistanceDelta = 1;
			_Center = Point3D.Origin;
		}

		/// <summary>
		/// Scheme is set through the base property after the base constructor has set it to
		/// Unspecified. The origin is converted to a Point3D.
		/// </summary>
		public CwDistanceMapping( ColorMappingScheme scheme, double start, double delta, CwDouble3D origin ) 
				: base( ColorMappingMode.DistanceMap )
		{
			Scheme = scheme;
			_DistanceStart = start;
			_DistanceDelta = delta;
			_Center = CwConvert.ToPoint3D( origin );
		}

		#endregion

		#region CwDbObject Support

		public override string DbName
		{
			get { return TheName; }
		}

		public override void ReadFromStream( Stream stream )
		{
			// The base fields must come first because WriteToStream wrote them first. Both sides
			// rely on leaveOpen so that the stream survives each reader or writer.
			base.ReadFromStream( stream );
			using( BinaryReader reader = new BinaryReader( stream, new System.Text.UTF8Encoding(), true ) )
			{
				_DistanceStart = reader.ReadDouble();
				_DistanceDelta = reader.ReadDouble();
				_Center = CwDbUtility.ReadPoint3D( reader );
			}
		}
  
		public override void WriteToStream( Stream stream )
		{
			base.WriteToStream( stream );			
			using( BinaryWriter writer = new BinaryWriter( stream, new System.Text.UTF8Encoding(false, true), true ) )
			{
				writer.Write( _DistanceStart );
				writer.Write( _DistanceDelta );
				CwDbUtility.WritePoint3D( writer, _Center );
			}
		}
		
		#endregion

		#region ICwDistanceMapping Support

		public double DistanceStart
		{
			set { _DistanceStart = value; }
			get { return _DistanceStart; }
		}

		public double DistanceDelta
		{
			set { _DistanceDelta = value; }
			get { return _DistanceDelta; }
		}

		public CwDouble3D Center
		{
			// The setter copies the components into a new Point3D; the getter converts back
			// through CwConvert.TOCW.
			set { _Center = new Point3D( value.X, value.Y, value.Z ); }
			get { return CwConvert.TOCW( _Center ); }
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
