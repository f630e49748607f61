using System;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// SmartNet Settings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(SmartNetSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface ISmartNetSettings : IMetadataProvider, IEquatable<ISmartNetSettings> {
    
    string Name {
      get;
      set;
    }

    
    string Username {
      get;
      set;
    }

    
    string EncryptedPassword {
      get;
      set;
    }

    
    bool UpdateRequired {
      get;
      set;
    }

    
    string ServiceUri {
      get;
      set;
    }
  }
}
