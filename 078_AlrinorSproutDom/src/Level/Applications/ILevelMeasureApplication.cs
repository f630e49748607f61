using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelMeasureApplicationMetadata))]
    public interface ILevelMeasureApplication : IApplication, IMetadataProvider, IEquatable<ILevelMeasureApplication>
    {
        String Name { get; set; }

        List<ILevelMeasurement> Measurements { get; }
    }
}
