using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// RoadSettings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(RoadSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IRoadSettings : IMetadataProvider, IEquatable<IRoadSettings> {
    bool UseHorizontalDeflection {
      get;
      set;
    }

    double HorizontalDeflection {
      get;
      set;
    }

    bool UseVerticalDeflection {
      get;
      set;
    }

    double VerticalDeflection {
      get;
      set;
    }

    double MaximalChordTolerance {
      get;
      set;
    }
  }
}
