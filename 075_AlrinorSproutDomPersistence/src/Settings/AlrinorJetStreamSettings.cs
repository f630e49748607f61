#pragma warning disable 1591
 
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Dom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
		
	#region AlrinorJetStreamSettings 
	/// <summary>
	/// Settings for <see cref="Alrinor.Sprout.Persistence.Implementation.AlrinorJetStream"/>.
	/// </summary>
	[MetadataType(typeof(AlrinorJetStreamSettingsMetadata))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute(@"Alrinor.Sprout.Tools.CodeGen", @"1.0-SNAPSHOT")]
	[Serializable]
	public class AlrinorJetStreamSettings : DomainObject, IAlrinorJetStreamSettings, IMetadataProvider, IEquatable<IAlrinorJetStreamSettings>, IEquatable<AlrinorJetStreamSettings>
	{	
	
		private static readonly AlrinorJetStreamSettings DefaultSettingsField;
		
		/// <summary>
		/// Gets the unchangeable, default entity instance with default settings;
		/// </summary>
		public static new AlrinorJetStreamSettings Default
		{ 
			get
			{
				return DefaultSettingsField;
			}
		}

		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AlrinorJetStreamSettings"/> class.
		/// </summary>
		public AlrinorJetStreamSettings()
		{		
			this.hostPort = 9090;
		
		}
		
		/// <summary>
		/// Initializes an instance as a copy of an existing instance.
		/// </summary>
		/// <param name="other">The existing instance to copy from.</param>
		public AlrinorJetStreamSettings(AlrinorJetStreamSettings other)
		{		
			this.hostPort = 9090;
			this.CloneFrom(other);
		}
		#endregion
		private static EqualsBuilder<AlrinorJetStreamSettings> EqualsBuilder;
		private static HashCodeBuilder<AlrinorJetStreamSettings> HashCodeBuilder ;
		
		static AlrinorJetStreamSettings()
		{
			EqualsBuilder = new EqualsBuilder<AlrinorJetStreamSettings>()
					.Include(p => p.HostName)
					.Include(p => p.HostPort)
					;
			
			HashCodeBuilder = new HashCodeBuilder<AlrinorJetStreamSettings>()
					.Include(p => p.HostName)
					.Include(p => p.HostPort)
					;
			
			DefaultSettingsField = new AlrinorJetStreamSettings().AsReadOnly();
		}
	
		#region Private fields
		[DataMember(Name = @"hm")]
		private string hostName;
		
		[DataMember(Name = @"hp")]
		private int hostPort;
		#endregion
	
		// REMEMBER: Public properties must NEVER be marked virtual and must NEVER have a protected or private setter!

		/// <summary>
		/// The host where jetStream is running
		/// </summary>
		/// <remarks>_generated_property</remarks>
		public string HostName
		{
			get
			{
				return this.hostName;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.hostName = value;
			}
		}

		/// <summary>
		/// Port of the HostName
		/// </summary>
		/// <remarks>_generated_property</remarks>
		public int HostPort
		{
			get
			{
				return this.hostPort;
			}
			set
			{
				this.ThrowIfReadOnly();
				this.hostPort = value;
			}
		}
		
		#region Overridden Operators & Functions
		/// <inheritdoc />
		public bool Equals(AlrinorJetStreamSettings other)
		{
			if ((object)other == null) return false;
			if (this.GetType() != other.GetType()) return false;
			return EqualsBuilder.AreEqual(this, other);
		}
		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return this.Equals(obj as AlrinorJetStreamSettings);
		}

		/// <inheritdoc />
		public bool Equals(IAlrinorJetStreamSettings other)
		{
			return AlrinorJetStreamSettingsMetadata.AreEqual(this, other);
		}
		
		/// <inheritdoc />
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}
		#endregion
	
		#region Model Service Functions
	
		/// <inheritdoc />
		public AlrinorJetStreamSettings AsReadOnly()
		{
			this.MakeReadOnly();
			return this;
		}
	
		/// <inheritdoc />
		public AlrinorJetStreamSettings AsConstant()
		{
			this.MakeConstant();
			return this;
		}
	
		#endregion
	
	}
	#endregion

	#region AlrinorJetStreamSettingsMetadata 
	/// <summary>
	/// Metadata class for <see cref="AlrinorJetStreamSettings" />.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute(@"Alrinor.Sprout.Tools.CodeGen", @"1.0-SNAPSHOT")]
	[Serializable]
	public sealed class AlrinorJetStreamSettingsMetadata : MetadataObject
	{
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AlrinorJetStreamSettingsMetadata" /> class.
		/// </summary>
		public AlrinorJetStreamSettingsMetadata()
		{		
		
		}
		#endregion
		
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		
		static AlrinorJetStreamSettingsMetadata()
		{	
			EqualsBuilder = new EqualsBuilder<IAlrinorJetStreamSettings>()
					.Include(p => p.HostName)
					.Include(p => p.HostPort)
					;
	
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}
		
		/// <inheritdoc />
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}
		
		private static IDictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{ nameof(AlrinorJetStreamSettings.HostName), new PropertyMetadata<IAlrinorJetStreamSettings, string>(nameof(AlrinorJetStreamSettings.HostName), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty) },
				{ nameof(AlrinorJetStreamSettings.HostPort), new PropertyMetadata<IAlrinorJetStreamSettings, int>(nameof(AlrinorJetStreamSettings.HostPort), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty) }
			};
		}
		
		/// <inheritdoc />
		public override Type DomType
		{
			get
			{
				return typeof(AlrinorJetStreamSettings);
			}
		}
		
		/// <inheritdoc />
		public override Type InterfaceType
		{
			get
			{
				return typeof(IAlrinorJetStreamSettings);
			}
		}
		
		/// <summary>
		/// Checks if the public properties of the two objects are equal (ignoring public properties that are marked with <see cref="EqualityIgnorableAttribute"/>).
		/// </summary>
		/// <param name="a">First <see cref="IAlrinorJetStreamSettings"/> instance to compare to.</param>
		/// <param name="b">Second <see cref="IAlrinorJetStreamSettings"/> instance to compare to.</param>
		/// <returns>True if public properties of the two objects are equal.</returns>
		public static bool AreEqual(IAlrinorJetStreamSettings a, IAlrinorJetStreamSettings b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}
		private static EqualsBuilder<IAlrinorJetStreamSettings> EqualsBuilder;
		/// <inheritdoc />
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IAlrinorJetStreamSettings, b as IAlrinorJetStreamSettings);
		}
	}
	#endregion
}

#pragma warning restore 1591
