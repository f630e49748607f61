namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for cogosettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(CogoSettingsMetadata))]    
    public interface ICogoSettings : IMetadataProvider, IEquatable<ICogoSettings>
    {
        /// <summary>
        /// Property for AzimuthResidual.
        /// </summary>
        double ResidualsAzimuth { get; set; }
        /// <summary>
        /// Property for HeightResidual.
        /// </summary>
        double ResidualsHeight { get; set; }
        /// <summary>
        /// Property for HeightCalculationKind.
        /// </summary>
        CogoHeightCalculationKind HeightCalculationKind { get; set; }
    }
}
