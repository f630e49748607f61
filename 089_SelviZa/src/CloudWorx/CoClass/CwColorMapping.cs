/*
 * Holds the settings every color mapping shares (mode, scheme, color repetition, color count,
 * gamma value and a single color) and moves them to and from a binary stream. Derived mappings
 * pass their mode to the constructor and call base.ReadFromStream or base.WriteToStream before
 * handling their own fields. They also supply the two Cyclone hooks.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// Implements the base behavior of all color mapping modes.
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( ICwColorMapping ) )]
	public abstract class CwColorMapping : CwDbObject, ICwColorMapping
	{
		private ColorMappingMode _Mode;
		private ColorMappingScheme _Scheme;
		private bool _RepeatColors;
		private int _ColorCount;
		private float _GammaCorrection;
		private CwRGBA _SingleColor;

		#region Construction

		/// <summary>
		/// The derived class fixes the mode; everything else gets a default: no scheme, no
		/// repetition, 256 colors, gamma 0.45 and a fixed single color. Derived constructors may
		/// then overwrite Scheme.
		/// </summary>
		protected CwColorMapping( ColorMappingMode mode )
		{
			_Mode = mode;
			_Scheme = ColorMappingScheme.Unspecified;
			_RepeatColors = false;
			_ColorCount = 256;
			_GammaCorrection = 0.45f;
			_SingleColor = new CwRGBA( 0, 255, 0, 0 );
		}

		#endregion

		#region Stream IO

		public override void ReadFromStream( Stream stream )
		{			
			// leaveOpen is true, so disposing the reader does not close the stream, and a derived
			// class or the caller can keep reading the fields that follow.
			using( BinaryReader reader = new BinaryReader( stream, new System.Text.UTF8Encoding(), true ) )
			{
				// Mode and scheme are stored by enum member name, so renaming a member breaks
				// older streams: Enum.Parse throws on a name it cannot find.
				_Mode = (ColorMappingMode)Enum.Parse( typeof( ColorMappingMode ), reader.ReadString() );
				_Scheme = (ColorMappingScheme)Enum.Parse( typeof( ColorMappingScheme ), reader.ReadString() );
				_RepeatColors = reader.ReadBoolean();
				_ColorCount = reader.ReadInt32();
				_GammaCorrection = reader.ReadSingle();
				_SingleColor = new CwRGBA( reader.ReadInt32() );
			}
    	}
  
		public override void WriteToStream( Stream stream )
		{			
			// Field order here must match ReadFromStream exactly. This encoding writes strings
			// without a byte order mark and throws on invalid characters.
			using( BinaryWriter writer = new BinaryWriter( stream, new System.Text.UTF8Encoding(false, true), true ) )
			{
				writer.Write( _Mode.ToString() );
				writer.Write( _Scheme.ToString() );
				writer.Write( _RepeatColors );
				writer.Write( _ColorCount );
				writer.Write( _GammaCorrection );
				// The color goes out as a single int and comes back through the CwRGBA(int)
				// constructor.
				writer.Write( _SingleColor.AsInt32() );
			}
    	}

		#endregion

		#region Properties

		public ColorMappingMode Mode
		{
			set { _Mode = value; }
			get { return _Mode; }
		}

		public ColorMappingScheme Scheme
		{
			set { _Scheme = value; }
			get { return _Scheme; }
		}

		public bool RepeatColors
		{
			set { _RepeatColors = value; }
			get { return _RepeatColors; }
		}

		public int ColorCount
		{
			set { _ColorCount = value; }
			get { return _ColorCount; }
		}

		public float GammaCorrection
		{
			set { _GammaCorrection = value; }
			get { return _GammaCorrection;  }
		}

		public CwRGBA SingleColor
		{
			set { _SingleColor = value; }
			get { return _SingleColor; }
		}

		#endregion

		#region Internal Interface

		/// <summary>
		/// Derived mappings implement these hooks for exchanging settings with a CmProject; the
		/// distance and elevation mappings leave both empty.
		/// </summary>
		internal abstract void ImportCyclone( CmProject project );
		internal abstract void ApplyCyclone( CmProject project );

		#endregion
	}
}
