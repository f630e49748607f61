using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelSetupMetadata))]
    public interface ILevelSetup : ISetup, IMetadataProvider, IEquatable<ILevelSetup>
    {
        String StationId { get; set; }

        Boolean IsCompleted { get; set; }
        
        ILevelInstrumentInfo InstrumentInfo { get; set; }

        List<ILevelMeasurement> Measurements { get; }

        ILevelSetupResult Result { get; set; }
    }
}
