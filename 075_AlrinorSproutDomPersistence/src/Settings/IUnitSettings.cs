using System;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  [MetadataType(typeof(UnitSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IUnitSettings : IMetadataProvider, IEquatable<IUnitSettings> {
    
    AngularUnit AngularUnit {
      get;
      set;
    }

    
    int AngularUnitPrecision {
      get;
      set;
    }

    
    AreaUnit AreaUnit {
      get;
      set;
    }

    
    int AreaUnitPrecision {
      get;
      set;
    }

    
    string DateFormat {
      get;
      set;
    }

    
    LinearUnit DistanceUnit {
      get;
      set;
    }

    
    int DistanceUnitPrecision {
      get;
      set;
    }

    
    AngularUnit LatLongUnit {
      get;
      set;
    }

    
    int LatLongUnitPrecision {
      get;
      set;
    }

    
    PressureUnit PressureUnit {
      get;
      set;
    }

    
    int PressureUnitPrecision {
      get;
      set;
    }

    
    TemperatureUnit TemperatureUnit {
      get;
      set;
    }

    
    int TemperatureUnitPrecision {
      get;
      set;
    }

    
    VolumeUnit VolumeUnit {
      get;
      set;
    }

    
    int VolumeUnitPrecision {
      get;
      set;
    }

    
    SlopeUnit GradeUnit {
      get;
      set;
    }

    
    int GradeUnitPrecision {
      get;
      set;
    }

    
    SlopeUnit SlopeUnit {
      get;
      set;
    }

    
    int SlopeUnitPrecision {
      get;
      set;
    }
  }
}
