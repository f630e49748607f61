using System;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// Stakeout Settings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(StakeoutSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IStakeoutSettings : IMetadataProvider, IEquatable<IStakeoutSettings> {
    double EastingTolerance {
      get;
      set;
    }

    double HeightTolerance {
      get;
      set;
    }

    double NorthingTolerance {
      get;
      set;
    }

    double HorizontalDistanceTolerance {
      get;
      set;
    }

    double SlopeDistanceTolerance {
      get;
      set;
    }

    double HorizontalDistanceAlongTolerance {
      get;
      set;
    }

    double OffsetTolerance {
      get;
      set;
    }

    double ChainageTolerance {
      get;
      set;
    }

    double LowerHeightLimit {
      get;
      set;
    }

    double UpperHeightLimit {
      get;
      set;
    }
  }
}
