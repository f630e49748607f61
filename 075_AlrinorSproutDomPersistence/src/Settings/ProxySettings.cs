#nullable enable
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  /// <summary>
  /// Implementation of the <see cref="IProxySettings" /> interface.
  /// </summary>
  [Serializable]
  [MetadataType(typeof(ProxySettingsMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial class ProxySettings : DomainObject, IProxySettings, IEquatable<ProxySettings>
  {
    private static EqualsBuilder<ProxySettings> EqualsBuilder;
    private static HashCodeBuilder<ProxySettings> HashCodeBuilder;

    /// <summary>
    ///  Gets or sets the use system proxy.
    /// </summary>
    [DataMember(Name = "usp")]
    private bool useSystemProxy;

    /// <summary>
    ///  Gets or sets the use proxy.
    /// </summary>
    [DataMember(Name = "up")]
    private bool useProxy;

    /// <summary>
    ///  Gets or sets the proxy host name.
    /// </summary>
    [DataMember(Name = "ph")]
    private string? proxyHostName;

    /// <summary>
    ///  Gets or sets the proxy credentials.
    /// </summary>
    [DataMember(Name = "pc")]
    private INetworkCredentialInfo? proxyCredentials;

    /// <summary>
    ///  Gets or sets the proxy port.
    /// </summary>
    [DataMember(Name = "ppo")]
    private int proxyPort;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProxySettings"/> class.
    /// </summary>
    public ProxySettings()
    {
      useSystemProxy = true;
      proxyCredentials = new NetworkCredentialInfo();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProxySettings"/> class.
    /// </summary>
    /// <param name="other">The other.</param>
    public ProxySettings(ProxySettings other)
    {
      useSystemProxy = true;
      proxyCredentials = new NetworkCredentialInfo();
      CloneFrom(other);
    }

    /// <summary>
    /// Gets or sets the use system proxy.
    /// </summary>
    /// <value>The use system proxy.</value>
    public bool UseSystemProxy
    {
      get { return useSystemProxy;}
      set
      {
        ThrowIfReadOnly();
        useSystemProxy = value;
      }
    }

    /// <summary>
    /// Gets or sets the use proxy.
    /// </summary>
    /// <value>The use proxy.</value>
    public bool UseProxy
    {
      get { return useProxy;}
      set
      {
        ThrowIfReadOnly();
        useProxy = value;
      }
    }

    /// <summary>
    /// Gets or sets the name of the proxy host.
    /// </summary>
    /// <value>The name of the proxy host.</value>
    public string? ProxyHostName
    {
      get { return proxyHostName;} 
      set
      {
        ThrowIfReadOnly();
        proxyHostName = value;
      }
    }

    /// <summary>
    /// Gets or sets the proxy credentials.
    /// </summary>
    /// <value>The proxy credentials.</value>
    public INetworkCredentialInfo? ProxyCredentials
    {
      get { return proxyCredentials;} 
      set
      {
        ThrowIfReadOnly();
        proxyCredentials = value;
      }
    }

    /// <summary>
    /// Gets or sets the proxy port.
    /// </summary>
    /// <value>The proxy port.</value>
    public int ProxyPort
    {
      get { return proxyPort;}
      set
      {
        ThrowIfReadOnly();
        proxyPort = value;
      }
    }

    public bool Equals(ProxySettings? other)
    {
      if (other == null)
        return false;
      if (other.GetType() != GetType())
        return false;
      return EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object? obj)
    {
      return Equals(obj as ProxySettings);
    }

    public bool Equals(IProxySettings? other)
    {
      return ProxySettingsMetadata.AreEqual(this, other);
    }

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    /// <summary>
    /// Returns the current object as a readonly object.
    /// </summary>
    /// <returns>The current instance of the object as read-only.</returns>
    public ProxySettings AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Returns the current object as a constant object.
    /// </summary>
    /// <returns>The current instance of the object as constant.</returns>
    public ProxySettings AsConstant()
    {
      MakeConstant();
      return this;
    }
  }

  /// <summary>
  /// Metadata of the <see cref="ProxySettings" /> type.
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class ProxySettingsMetadata : MetadataObject
  {
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    private static readonly EqualsBuilder<IProxySettings> EqualsBuilder;

    static ProxySettingsMetadata()
    {
      EqualsBuilder = new EqualsBuilder<IProxySettings>()
          .Include(x => x.UseSystemProxy)
          .Include(x => x.UseProxy)
          .Include(x => x.ProxyHostName)
          .Include(x => x.ProxyCredentials)
          .Include(x => x.ProxyPort)
          .Compile();
    }

    /// <summary>
    ///  Dictionary of all public properties exposed in the metadata with their name as key.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    /// <summary>
    /// Type of the implementation class of the metadata interface.
    /// </summary>
    public override Type DomType
    {
      get { return typeof(ProxySettings); }
    }

    /// <summary>
    /// Type of the interface the metadata is created for.
    /// </summary>
    public override Type InterfaceType
    {
      get { return typeof(IProxySettings); }
    }

    public static bool AreEqual(IProxySettings? a, IProxySettings? b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object? a, object? b)
    {
      return AreEqual(a as IProxySettings, b as IProxySettings);
    }

    /// <summary>
    /// Creates the metadata of the property of the <see cref="ProxySettings" /> type.
    /// </summary>
    /// <returns>The new dictionary of properties metadata.</returns>
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
             {
                 { nameof(IProxySettings.UseSystemProxy), new PropertyMetadata<IProxySettings, bool>(nameof(IProxySettings.UseSystemProxy), (MeasureBase?)null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                 { nameof(IProxySettings.UseProxy), new PropertyMetadata<IProxySettings, bool>(nameof(IProxySettings.UseProxy), (MeasureBase?)null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                 { nameof(IProxySettings.ProxyHostName), new PropertyMetadata<IProxySettings, string>(nameof(IProxySettings.ProxyHostName), (MeasureBase?)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                 { nameof(IProxySettings.ProxyCredentials), new PropertyMetadata<IProxySettings, INetworkCredentialInfo>(nameof(IProxySettings.ProxyCredentials), (MeasureBase?)null, CheckedConstraints<INetworkCredentialInfo>.Empty, EnforcedConstraints<INetworkCredentialInfo>.Empty, false) },
                 { nameof(IProxySettings.ProxyPort), new PropertyMetadata<IProxySettings, int>(nameof(IProxySettings.ProxyPort), (MeasureBase?)null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
             };
    }
  }
}
