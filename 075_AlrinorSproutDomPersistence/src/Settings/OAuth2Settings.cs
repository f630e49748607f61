using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
	/// <summary>
	/// The OAuth2Settings domain class.
	/// </summary>
	[Serializable]
	[MetadataType(typeof(OAuth2SettingsMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class OAuth2Settings :
		DomainObject,
		IOAuth2Settings
	{

		/// <summary>
		/// Gets a value indicating whether the token is expired.
		/// </summary>
		public bool IsExpired
		{
			get { return ((Issued + TimeSpan.FromSeconds(ExpiresIn)) < DateTime.Now); }
		}
		
        #region Class Builders

		#region Equals Builder 
		
		static EqualsBuilder<OAuth2Settings> EqualsBuilder;
		
		static OAuth2Settings()
		{
			EqualsBuilder =
				new EqualsBuilder<OAuth2Settings>()
				.Include(a => a.AccessToken)
				.Include(a => a.RefreshToken)
				.Include(a => a.Issued)
				.Include(a => a.ExpiresIn)
				.Compile();
			HashCodeBuilder =
				new HashCodeBuilder<OAuth2Settings>()
				.Include(a => a.AccessToken)
				.Include(a => a.RefreshToken)
				.Include(a => a.Issued)
				.Include(a => a.ExpiresIn)
				.Compile();
		}
		
		#endregion

		#region Hash Code Builder 
		
		static HashCodeBuilder<OAuth2Settings> HashCodeBuilder;
		
		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the OAuth2Settings class.
		/// </summary>
		public OAuth2Settings()
		{			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OAuth2Settings"/> class.
		/// </summary>
		/// <param name="other">The other.</param>
		public OAuth2Settings(OAuth2Settings other)
			: this()
		{
			this.CloneFrom(other);
		}

		#endregion			

		#region Properties

		/// <summary>
		/// Gets or sets the AccessToken.
		/// </summary>
		public string AccessToken
		{
			get { return accessToken; }
			set
			{
				ThrowIfReadOnly();
				accessToken = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the RefreshToken.
		/// </summary>
		public string RefreshToken
		{
			get { return refreshToken; }
			set
			{
				ThrowIfReadOnly();
				refreshToken = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the Issued.
		/// </summary>
		public System.DateTime Issued
		{
			get { return issued; }
			set
			{
				ThrowIfReadOnly();
				issued = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the ExpiresIn.
		/// </summary>
		public long ExpiresIn
		{
			get { return expiresIn; }
			set
			{
				ThrowIfReadOnly();
				expiresIn = value;
			}
		}

		#endregion

		#region Private Data Members
		
		[DataMember(Name = "at")]
		private string accessToken;
		
		[DataMember(Name = "rt")]
		private string refreshToken;
		
		[DataMember(Name = "dti")]
		private DateTime issued;
		
		[DataMember(Name = "ei")]
		private long expiresIn;
				
		#endregion
	  
        #region Equals/GetHashCode
		
		public bool Equals(OAuth2Settings other)
		{
			if (other == null)
			{
				return false;
			}

			if (other.GetType() != this.GetType())
			{
				return false;
			}

			return EqualsBuilder.AreEqual(this, other);
		}
		
		public override bool Equals(object obj)
		{
			return Equals(obj as OAuth2Settings);
		}
	  
		public bool Equals(IOAuth2Settings other)
		{
			return OAuth2SettingsMetadata.AreEqual(this, other);
		}	
						
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}
        #endregion

        #region Read-Only
        
		public OAuth2Settings AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}
								
		public OAuth2Settings AsConstant()
		{
			MakeConstant();
			return this;
		}
		
        #endregion
	}


}
