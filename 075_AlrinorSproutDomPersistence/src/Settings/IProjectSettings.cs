using System;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// Project Settings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(ProjectSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IProjectSettings : IMetadataProvider, IEquatable<IProjectSettings> {
    
    IUnitSettings UnitSettings {
      get;
      set;
    }

    
    ICoordinateSystemSettings CoordinateSystemSettings {
      get;
      set;
    }

    
    IFeatureCodingSettings FeatureCodingSettings {
      get;
      set;
    }

    
    ICADConversionSettings CADConversionSettings {
      get;
      set;
    }

    
    bool ReverseEastAxis {
      get;
      set;
    }

    
    bool ReverseNorthAxis {
      get;
      set;
    }

    
    string TelematicsProject {
      get;
      set;
    }

    
    CutFillDefinitionKind CutFillDefinitionKind {
      get;
      set;
    }

    
    DimensionKind ArcDimensionKind {
      get;
      set;
    }

    
    IGNSSVRSSettings GNSSVRSSettings {
      get;
      set;
    }

  }
}
