using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// TelematicsSettings ModuleSettings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(TelematicsSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface ITelematicsSettings : IMetadataProvider, IEquatable<ITelematicsSettings> {
    INetworkCredentialInfo DefaultCredential {
      get;
      set;
    }

    Dictionary<string, string> IntegrationTokens {
      get;
    }

    Dictionary<string, INetworkCredentialInfo> ProjectCredentials {
      get;
    }
  }
}
