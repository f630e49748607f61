using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Level
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(LevelStaffCorrectionMetadata))]
    public interface ILevelStaffCorrection : IMetadataProvider, IEquatable<ILevelStaffCorrection>
    {
        Double ExpansionCoefficient { get; set; }

        Double Temperature { get; set; }

        Double CalibrationTemperature { get; set; }
    }
}
