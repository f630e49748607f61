using System;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// ProxySettings Settings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(ProxySettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IProxySettings : IMetadataProvider, IEquatable<IProxySettings> {
    
    bool UseSystemProxy {
      get;
      set;
    }

    
    bool UseProxy {
      get;
      set;
    }

    
    string ProxyHostName {
      get;
      set;
    }

    
    INetworkCredentialInfo ProxyCredentials {
      get;
      set;
    }

    
    int ProxyPort {
      get;
      set;
    }
  }
}
