using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using System.Linq.Expressions;

using Alrinor.Sprout.Dom;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  [Serializable]
  [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(SmartNetSettingsMetadata))]
  public class SmartNetSettings : DomainObject, ISmartNetSettings, IMetadataProvider, IEquatable<ISmartNetSettings>, IEquatable<SmartNetSettings>
  {
    private static readonly SmartNetSettings _default;
     
    private static EqualsBuilder<SmartNetSettings> EqualsBuilder;

    private static HashCodeBuilder<SmartNetSettings> HashCodeBuilder;

    /// <summary>
    /// The name of the smartnet stetting
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute(Name = "n")]
    private string name;

    /// <summary>
    /// The username for smartnet service
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute(Name = "u")]
    private string username;

    /// <summary>
    /// The encrypted password for the smartnet service
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute(Name = "p")]
    private string encryptedPassword;

    /// <summary>
    /// Was an update for the smartnet profile required
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute(Name = "r")]
    private bool updateRequired;

    /// <summary>
    /// Defines the uri for the smartnet service
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute(Name = "s")]
    private string serviceUri;

    /// <summary>
    /// Static constructor
    /// </summary>
    static SmartNetSettings()
    {
      // The default instance is frozen before it is published, so any setter called on Default
      // throws instead of changing the state every caller shares.
      _default = new SmartNetSettings().AsReadOnly();

      // Equality and hashing are both built over the same five properties; a property added to one
      // builder must be added to the other, or equal objects could hash differently.
      EqualsBuilder = new EqualsBuilder<SmartNetSettings>()
      .Include(m => m.Name)
      .Include(m => m.Username)
      .Include(m => m.EncryptedPassword)
      .Include(m => m.UpdateRequired)
      .Include(m => m.ServiceUri)
      .Compile();
      HashCodeBuilder = new HashCodeBuilder<SmartNetSettings>()
      .Include(m => m.Name)
      .Include(m => m.Username)
      .Include(m => m.EncryptedPassword)
      .Include(m => m.UpdateRequired)
      .Include(m => m.ServiceUri)
      .Compile();
    }

    /// <summary>
    /// Gets a default instance of this model
    /// </summary>
    public static SmartNetSettings Default
    {
      get { return _default; }
    }

    #region Constructors

    /// <summary>
    /// Default ctor
    /// </summary>
    public SmartNetSettings()
    {
    }

    /// <summary>
    /// Copy ctor
    /// </summary>
    public SmartNetSettings(SmartNetSettings other)
    {
      // Copies state from the other instance; what a null argument does depends on CloneFrom.
      CloneFrom(other);
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// The name of the smartnet stetting
    /// </summary>
    public string Name
    {
      get { return name; }
      set
      {
        // Every setter checks the read-only state before assigning, so a frozen instance keeps its
        // values.
        ThrowIfReadOnly();
        name = value;
      }
    }

    /// <summary>
    /// The username for smartnet service
    /// </summary>
    public string Username
    {
      get { return username; }
      set
      {
        this.ThrowIfReadOnly();
        username = value;
      }
    }

    /// <summary>
    /// The encrypted password for the smartnet service
    /// </summary>
    public string EncryptedPassword
    {
      get { return encryptedPassword; }
      set
      {
        ThrowIfReadOnly();
        encryptedPassword = value;
      }
    }

    /// <summary>
    /// Was an update for the smartnet profile required
    /// </summary>
    public bool UpdateRequired
    {
      get { return updateRequired; }
      set
      {
        this.ThrowIfReadOnly();
        updateRequired = value;
      }
    }

    /// <summary>
    /// Defines the uri for the smartnet service
    /// </summary>
    public string ServiceUri
    {
      get { return serviceUri; }
      set
      {
        ThrowIfReadOnly();
        serviceUri = value;
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="other">The object compare with the current object.</param>
    /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
    public bool Equals(SmartNetSettings other)
    {
      // Equality also requires the exact same runtime type, so a subclass instance with identical
      // field values is not equal to a base instance; the type check keeps Equals symmetric across
      // the hierarchy.
      return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="obj">The object compare with the current object.</param>
    /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
    public override bool Equals(object obj)
    {
      // A null or an object of another type fails the cast and yields null, which the typed
      // overload treats as not equal.
      return Equals(obj as SmartNetSettings);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="other">The object compare with the current object.</param>
    /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
    public bool Equals(ISmartNetSettings other)
    {
      // Comparison against the interface goes through the metadata type rather than the compiled
      // builder, so it is not bound by the exact-type check used for SmartNetSettings arguments.
      return SmartNetSettingsMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Serves as the default hash function. 
    /// </summary>
    /// <returns>A hash code for the current object.</returns>
    public override int GetHashCode()
    {
      // The runtime type's hash seeds the field hash, matching the exact-type rule in Equals so
      // instances of different types with the same fields hash apart.
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    /// <summary>
    /// Makes this object read only
    /// </summary>
    /// <returns>This object</returns>
    public SmartNetSettings AsReadOnly()
    {
      // Calling this again on an already read-only object is a no-op that returns the same
      // instance.
      if(IsReadOnly)
        return this;

      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Makes this object read only and constant
    /// </summary>
    /// <returns>This object</returns>
    public SmartNetSettings AsConstant()
    {
      // Calling this again on an already constant object is a no-op that returns the same
      // instance.
      if(IsConstant)
        return this;

      MakeConstant();
      return this;
    }

    #endregion Methods
  }
}
