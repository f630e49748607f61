using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// RecentSettings for GeoOffice Project
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(RecentNewProjectSettingsMetadata))]
  public partial interface IRecentNewProjectSettings : IMetadataProvider, IEquatable<IRecentNewProjectSettings> {
    
    string ProjectLocation {
      get;
      set;
    }

    
    bool CreateFolderStructure {
      get;
      set;
    }

    
    string ProjectTemplate {
      get;
      set;
    }

    string ProjectTemplateLocation {
      get;
      set;
    }
  }
}
