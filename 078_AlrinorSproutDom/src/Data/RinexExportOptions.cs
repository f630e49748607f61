/*
 * Holds four RINEX export settings: version, separate files per track, ignore windows, and a set
 * of satellite-system flags. Each setter calls ThrowIfReadOnly before storing its value, so
 * AsReadOnly and AsConstant are meant to freeze an instance. Equality and hashing both work over
 * the same four properties, using builders compiled once in the static constructor.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Alrinor.Sprout;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Data;

namespace Alrinor.Sprout.Dom.Data
{
	[ Serializable ]
	[ System.CodeDom.Compiler.GeneratedCodeAttribute( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" ) ]
	[ MetadataType( typeof(RinexExportOptionsMetadata) ) ]
	public sealed class RinexExportOptions : DomainObject, IRinexExportOptions, IEquatable< IRinexExportOptions >, IEquatable< RinexExportOptions >
	{
		/// <summary>
		/// Shared by all instances and assigned only in the static constructor.
		/// </summary>
		static EqualsBuilder< RinexExportOptions > EqualsBuilder;
		static HashCodeBuilder< RinexExportOptions > HashCodeBuilder;

		#region	Constructors/Destructors
		public			RinexExportOptions()
		{
			version = RinexVersions.Version304;
			separateFilesForTracks = true;
			ignoreWindows = true;
			satelliteSystems = 
				Alrinor.Sprout.Dom.Gnss.SatelliteSystem.GPS
				| Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Glonass
				| Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Beidou;
		}

		/// <summary>
		/// The defaults are assigned before CloneFrom runs, so any values it copies from other
		/// replace them.
		/// </summary>
		public			RinexExportOptions( RinexExportOptions other )
		{
			version = RinexVersions.Version304;
			separateFilesForTracks = true;
			ignoreWindows = true;
			satelliteSystems = 
				Alrinor.Sprout.Dom.Gnss.SatelliteSystem.GPS
				| Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Glonass
				| Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Beidou;
			CloneFrom( other );
		}
		#endregion
		#region Properties
		/// <summary>
		/// The short DataMember names are the serialized keys, so renaming one changes the stored
		/// form.
		/// </summary>
		[ DataMember( Name = "v" ) ]
		private RinexVersions version;
		public RinexVersions Version
		{
			get { return version; }
			set 
			{
				ThrowIfReadOnly();
				version = value; 
			}
		}

		[ DataMember( Name = "sfft" ) ]
		private bool separateFilesForTracks;
		public bool SeparateFilesForTracks
		{
			get { return separateFilesForTracks; }
			set 
			{
				ThrowIfReadOnly();
				separateFilesForTracks = value; 
			}
		}

		[ DataMember( Name = "iw" ) ]
		private bool ignoreWindows;
		public bool IgnoreWindows
		{
			get { return ignoreWindows; }
			set 
			{
				ThrowIfReadOnly();
				ignoreWindows = value; 
			}
		}

		[ DataMember( Name = "ss" ) ]
		private Alrinor.Sprout.Dom.Gnss.SatelliteSystem satelliteSystems;
		public Alrinor.Sprout.Dom.Gnss.SatelliteSystem SatelliteSystems
		{
			get { return satelliteSystems; }
			set 
			{
				ThrowIfReadOnly();
				satelliteSystems = value; 
			}
		}
		#endregion
		public bool Equals( RinexExportOptions other )
		{
			if ( other == null ) return false;
			if ( GetType() != other.GetType() ) return false;
			return EqualsBuilder.AreEqual( this, other );
		}

		public override bool Equals( object obj )
		{
			// A non-matching obj becomes null through the as cast and so compares unequal.
			return this.Equals( obj as RinexExportOptions );
		}
		
		public bool Equals( IRinexExportOptions other )
		{
			// Compares through the interface, so an instance of another IRinexExportOptions
			// implementation can count as equal.
			return RinexExportOptionsMetadata.AreEqual( this, other );
		}

		public override int GetHashCode()
		{
			// Seeds the hash with the runtime type's hash, then mixes in the four included
			// properties.
			return HashCodeBuilder.ComputeHashCode( this, GetType().GetHashCode() );
		}
		
		/// <summary>
		/// Freezes this same instance and returns it for chaining; no copy is made.
		/// </summary>
		public RinexExportOptions AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}
		
		public RinexExportOptions AsConstant()
		{
			MakeConstant();
			return this;
		}
		
		public RinexExportOptions CreateWritableClone()
		{
			return new RinexExportOptions( this );
		}
		static RinexExportOptions()
		{
			// Both builders list the same four properties so that equal instances also hash
			// equally; a new property must be added to both.
			EqualsBuilder = 
				new EqualsBuilder< RinexExportOptions >()
				.Include( x => x.Version )
				.Include( x => x.SeparateFilesForTracks )
				.Include( x => x.IgnoreWindows )
				.Include( x => x.SatelliteSystems )
				.Compile();
			
			HashCodeBuilder = 
				new HashCodeBuilder< RinexExportOptions >()
				.Include( x => x.Version )
				.Include( x => x.SeparateFilesForTracks )
				.Include( x => x.IgnoreWindows )
				.Include( x => x.SatelliteSystems )
				.Compile();
		}
	}
}
