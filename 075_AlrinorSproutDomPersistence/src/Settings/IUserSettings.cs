using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// UserSettings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(UserSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IUserSettings : IMetadataProvider, IEquatable<IUserSettings> {
    
    IUnitSettings UnitSettings {
      get;
      set;
    }

    ImageGroupViewerWindowArrangement ImageGroupViewerWindowArrangement {
      get;
      set;
    }

    
    string GraphicsAdapter {
      get;
      set;
    }

    
    bool CheckForUpdateOnStartup {
      get;
      set;
    }

    
    string ProjectionType {
      get;
      set;
    }

    
    string CameraMode {
      get;
      set;
    }

    
    bool LightingEnabled {
      get;
      set;
    }

    
    bool WireframeEnabled {
      get;
      set;
    }

    
    bool SolidEnabled {
      get;
      set;
    }

    
    float LightIntensity {
      get;
      set;
    }

    
    float PointSize {
      get;
      set;
    }

    
    bool ReliefEnabled {
      get;
      set;
    }

    
    bool LookAroundEnabled {
      get;
      set;
    }

    
    Dictionary<string, DateTime> PredefinedTypesLastLoadTime {
      get;
      set;
    }

    
    bool ShowCrosshair {
      get;
      set;
    }

    
    Color BackgroundColor {
      get;
      set;
    }

    
    IProxySettings ProxySettings {
      get;
      set;
    }

    
    IMvsHostSettings MvsHostSettings {
      get;
      set;
    }

    
    DeviceKind SFMDevice {
      get;
      set;
    }
  }
}
