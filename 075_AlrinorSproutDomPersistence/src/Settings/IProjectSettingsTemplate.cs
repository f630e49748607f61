using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// Project Settings Template for GeoOffice Project
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(ProjectSettingsTemplateMetadata))]
  public partial interface IProjectSettingsTemplate : IMetadataProvider, IEquatable<IProjectSettingsTemplate> {
    
    string CodeTableName {
      get;
      set;
    }

    
    string CoordinateSystemName {
      get;
      set;
    }

    
    IProjectMetadata ProjectMetadata {
      get;
      set;
    }

    
    IProjectSettings ProjectSettings {
      get;
      set;
    }

    
    IAdjustmentSettings AdjustmentSettings {
      get;
      set;
    }

    
    ITPSSettings TPSSettings {
      get;
      set;
    }

    
    IGNSSSettings GNSSSettings {
      get;
      set;
    }

    
    ICogoSettings CogoSettings {
      get;
      set;
    }

    
    IContourSettings ContourSettings {
      get;
      set;
    }

    
    ICutFillMapSettings CutFillMapSettings {
      get;
      set;
    }

    
    IMeshingSettings MeshingSettings {
      get;
      set;
    }

    
    ILevelSettings LevelSettings {
      get;
      set;
    }

    IStakeoutSettings StakeoutSettings {
      get;
      set;
    }

    IInfrastructureSettings InfrastructureSettings {
      get;
      set;
    }

    IImagingSettings ImagingSettings {
      get;
      set;
    }
  }
}
