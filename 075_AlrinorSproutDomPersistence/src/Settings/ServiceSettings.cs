namespace Alrinor.Sprout.Dom.Persistence.Settings
{
	using System;
	using System.Collections.Generic;
	using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq.Expressions;
	using System.Runtime.Serialization;
	
	/// <summary>
	/// Composite settings <see cref="Persistence"/> class.
	/// </summary>
	[Serializable, Alrinor.Sprout.Model.MetadataType(typeof(ServiceSettingsMetadata)), GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class ServiceSettings : PersistenceSettings, IServiceSettings, Alrinor.Sprout.Model.IMetadataProvider, IEquatable<IServiceSettings>, IEquatable<ServiceSettings>
	{
		#region Static Members
		
		private static readonly ServiceSettings DefaultSettingsField;
		/// <summary>Compiled Expressions.</summary>
		private static Alrinor.Sprout.Utility.EqualsBuilder<ServiceSettings> EqualsBuilder;
		private static Alrinor.Sprout.Utility.HashCodeBuilder<ServiceSettings> HashCodeBuilder;
		
		/// <summary>Default (empty) <see cref="ServiceSettings" />.</summary>
		public static ServiceSettings Default
		{
			get
			{
				return DefaultSettingsField;
			}
		}

		/// <inheritdoc />
		public override string SettingsKey
		{
			get
			{
				// This key names the section these settings are stored under. Changing it
				// separates this instance from settings already stored under the old key.
				return "services";
			}
		}

		static ServiceSettings()
		{
			// Default is created read-only, so code that wants to change settings must copy it
			// first with the copy constructor, since its setters throw.
			DefaultSettingsField = new ServiceSettings().AsReadOnly();
			// Equality and hashing are built from the same eleven members in the same order. Add
			// any new member to both builders, or equal instances could hash differently.
			EqualsBuilder = 
			new Alrinor.Sprout.Utility.EqualsBuilder<ServiceSettings>()
				.Include<IOAuth2Settings>(x => x.AutodeskBim360DocumentManagement)
				.Include<IAlrinorExchangeSettings>(x => x.AlrinorExchange)
				.Include<ISmartNetSettings>(x => x.SmartNet)
				.Include<ISmartNetSettings>(x => x.SmartNetOnPremise)
				.Include<ITelematicsSettings>(x => x.Telematics)
				.Include<List<IGeospatialServiceSettings>>(x => x.GeospatialServices)
				.Include<IAlrinorJetStreamSettings>(x => x.AlrinorJetStream)
				.Include<INetworkCredentialInfo>(x => x.Bricsys247)
				.Include<IBentleyWebServicesGatewaySettings>(x => x.BentleyWebServicesGateway)
				.Include<IOAuth2Settings>(x => x.ArcGISOnline)
				.Include<IOAuth2Settings>(x => x.Procore)
				.Compile();
			HashCodeBuilder = 
			new Alrinor.Sprout.Utility.HashCodeBuilder<ServiceSettings>()
				.Include<IOAuth2Settings>(x => x.AutodeskBim360DocumentManagement)
				.Include<IAlrinorExchangeSettings>(x => x.AlrinorExchange)
				.Include<ISmartNetSettings>(x => x.SmartNet)
				.Include<ISmartNetSettings>(x => x.SmartNetOnPremise)
				.Include<ITelematicsSettings>(x => x.Telematics)
				.Include<List<IGeospatialServiceSettings>>(x => x.GeospatialServices)
				.Include<IAlrinorJetStreamSettings>(x => x.AlrinorJetStream)
				.Include<INetworkCredentialInfo>(x => x.Bricsys247)
				.Include<IBentleyWebServicesGatewaySettings>(x => x.BentleyWebServicesGateway)
				.Include<IOAuth2Settings>(x => x.ArcGISOnline)
				.Include<IOAuth2Settings>(x => x.Procore)
				.Compile();
		}
		#endregion
		#region Fields
		
		/// <summary>
		/// The DataMember names are the keys in stored data. Renaming one means stored values of
		/// that member are no longer read back into it.
		/// </summary>
		[DataMember(Name="abdm")]
		private IOAuth2Settings autodeskBim360DocumentManagement;
		[DataMember(Name="le")]
		private IAlrinorExchangeSettings alrinorExchange;
		[DataMember(Name="sn")]
		private ISmartNetSettings smartNet;
		[DataMember(Name="snop")]
		private ISmartNetSettings smartNetOnPremise;
		[DataMember(Name="tl")]
		private ITelematicsSettings telematics;
		/// <summary>
		/// This holds a List, so the references to this field and to the property are the only
		/// place where its contents can change.
		/// </summary>
		[DataMember(Name="gss")]
		private List<IGeospatialServiceSettings> geospatialServices;
		[DataMember(Name="ljs")]
		private IAlrinorJetStreamSettings alrinorJetStream;
		[DataMember(Name="bri")]
		private INetworkCredentialInfo bricsys247;
		[DataMember(Name="bwsgs")]
		private IBentleyWebServicesGatewaySettings bentleyWebServicesGateway;
		[DataMember(Name="agiso")]
		private IOAuth2Settings arcGISOnline;
		[DataMember(Name="proc")]
		private IOAuth2Settings procore;
		#endregion
		#region Construction
		
		/// <summary>Initializes a new instance of ServiceSettings.</summary>
		public ServiceSettings()
		{}
		
		/// <summary>Initializes a new instance of ServiceSettings by copying the contents of another instance.</summary>
		public ServiceSettings(ServiceSettings other)
		{
			// The copy is filled by CloneFrom from the base class, so this constructor only copies
			// the state that CloneFrom handles.
			CloneFrom(other);
		}
		#endregion

		/// <summary>Gets and sets the AutodeskBim360DocumentManagement.</summary>
		/// <value>The AutodeskBim360DocumentManagement.</value>
		public IOAuth2Settings AutodeskBim360DocumentManagement
		{
			get
			{
				return autodeskBim360DocumentManagement;
			}
			set
			{
				// Every setter checks the read-only state before it writes, so a frozen instance
				// keeps its references. The objects behind those references can still be changed
				// through their own members.
				ThrowIfReadOnly();
				autodeskBim360DocumentManagement = value;
			}
		}

		/// <summary>Gets and sets the AlrinorExchange.</summary>
		/// <value>The AlrinorExchange.</value>
		public IAlrinorExchangeSettings AlrinorExchange
		{
			get
			{
				return alrinorExchange;
			}
			set
			{
				ThrowIfReadOnly();
				alrinorExchange = value;
			}
		}

		/// <summary>Gets and sets the SmartNet.</summary>
		/// <value>The SmartNet.</value>
		public ISmartNetSettings SmartNet
		{
			get
			{
				return smartNet;
			}
			set
			{
				ThrowIfReadOnly();
				smartNet = value;
			}
		}

		/// <summary>Gets and sets the SmartNetOnPremise.</summary>
		/// <value>The SmartNetOnPremise.</value>
		public ISmartNetSettings SmartNetOnPremise
		{
			get
			{
				return smartNetOnPremise;
			}
			set
			{
				ThrowIfReadOnly();
				smartNetOnPremise = value;
			}
		}

		/// <summary>Gets and sets the Telematics.</summary>
		/// <value>The Telematics.</value>
		public ITelematicsSettings Telematics
		{
			get
			{
				return telematics;
			}
			set
			{
				ThrowIfReadOnly();
				telematics = value;
			}
		}

		/// <summary>Gets and sets the GeospatialServices.</summary>
		/// <value>The GeospatialServices.</value>
		public List<IGeospatialServiceSettings> GeospatialServices
		{
			get
			{
				return geospatialServices;
			}
			set
			{
				ThrowIfReadOnly();
				// The list is stored as given, not copied, so the caller and this instance share
				// it. Later changes through either one are seen by both.
				geospatialServices = value;
			}
		}

		/// <summary>Gets and sets the AlrinorJetStream.</summary>
		/// <value>The AlrinorJetStream.</value>
		public IAlrinorJetStreamSettings AlrinorJetStream
		{
			get
			{
				return alrinorJetStream;
			}
			set
			{
				ThrowIfReadOnly();
				alrinorJetStream = value;
			}
		}

		/// <summary>Gets and sets the Bricsys247.</summary>
		/// <value>The Bricsys247.</value>
		public INetworkCredentialInfo Bricsys247
		{
			get
			{
				return bricsys247;
			}
			set
			{
				ThrowIfReadOnly();
				bricsys247 = value;
			}
		}

		/// <summary>Gets and sets the BentleyWebServicesGateway.</summary>
		/// <value>The BentleyWebServicesGateway.</value>
		public IBentleyWebServicesGatewaySettings BentleyWebServicesGateway
		{
			get
			{
				return bentleyWebServicesGateway;
			}
			set
			{
				ThrowIfReadOnly();
				bentleyWebServicesGateway = value;
			}
		}

		/// <summary>Gets and sets the ArcGISOnline.</summary>
		/// <value>The ArcGISOnline.</value>
		public IOAuth2Settings ArcGISOnline
		{
			get
			{
				return arcGISOnline;
			}
			set
			{
				ThrowIfReadOnly();
				arcGISOnline = value;
			}
		}

		/// <summary>Gets and sets the Procore.</summary>
		/// <value>The Procore.</value>
		public IOAuth2Settings Procore
		{
			get
			{
				return procore;
			}
			set
			{
				ThrowIfReadOnly();
				procore = value;
			}
		}

		/// <summary>Compare equality with an object of the same type.</summary>
		/// <param name="other">The object to compare with.</param>
		/// <returns>True if the objects are equal, False otherwise.</returns>
		public bool Equals(ServiceSettings other)
		{
			// The base class compares its own state first, so two instances with equal service
			// members are still unequal when their base state differs.
			if (!base.Equals(other))
				return false;
			
			return EqualsBuilder.AreEqual(this, other);
		}
		
		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			// An object that is not a ServiceSettings becomes null here, so the outcome is decided
			// by Equals(ServiceSettings) with a null argument.
			return Equals(obj as ServiceSettings);
		}
		
		/// <inheritdoc />
		public bool Equals(IServiceSettings other)
		{
			// The interface overload compares through the metadata type, not through
			// EqualsBuilder. This lets an instance be compared with any IServiceSettings, not only
			// a ServiceSettings.
			return ServiceSettingsMetadata.AreEqual(this, other);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			// The base hash is the seed, so the result covers the members of PersistenceSettings
			// as well as the eleven service members.
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		/// <summary>Set the object and all its members to read-only.</summary>
		public ServiceSettings AsReadOnly()
		{
			// MakeReadOnly comes from the base class. Returning this lets the freeze be chained
			// onto creation, as the static constructor does for Default.
			MakeReadOnly();
			return this;
		}

		/// <summary>Set the object and all its members to constant.</summary>
		public ServiceSettings AsConstant()
		{
			// This is the same pattern as AsReadOnly, but it calls MakeConstant on the base class.
			MakeConstant();
			return this;
		}
	}
}
