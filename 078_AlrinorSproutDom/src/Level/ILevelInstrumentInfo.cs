using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level
{
    /// <summary>
    /// Store all transferred level instrument info in here.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelInstrumentInfoMetadata))]
    public interface ILevelInstrumentInfo : IMetadataProvider, IEquatable<ILevelInstrumentInfo>
    {
        DateTime Created { get; set; }

        String Manufacturer { get; set; }

        String Name { get; set; }

        String Type { get; set; }

        String SerialNumber { get; set; }

        VersionInfo FirmwareVersion { get; set; }

        Double CollimationError { get; set; }
    }
}
