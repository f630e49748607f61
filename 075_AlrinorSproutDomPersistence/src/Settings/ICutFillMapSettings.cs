namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for cutfillmapsettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(CutFillMapSettingsMetadata))]    
    public interface ICutFillMapSettings : IMetadataProvider, IEquatable<ICutFillMapSettings>
    {
        /// <summary>
        /// Property for CalculationOptions.
        /// </summary>
        CutFillMapCalculationOptions CalculationOptions { get; set; }
        /// <summary>
        /// Property for DirectionKind.
        /// </summary>
        CutFillMapDirectionKind DirectionKind { get; set; }
        /// <summary>
        /// Property for MaxCutTolerance.
        /// </summary>
        double MaxCutTolerance { get; set; }
        /// <summary>
        /// Property for MaxFillTolerance.
        /// </summary>
        double MaxFillTolerance { get; set; }
        /// <summary>
        /// Property for MinContourLength.
        /// </summary>
        double MinContourLength { get; set; }
        /// <summary>
        /// Property for ContourDecimationTolerance.
        /// </summary>
        double ContourDecimationTolerance { get; set; }
        /// <summary>
        /// Property for ColorMode.
        /// </summary>
        ColorMode ColorMode { get; set; }
        /// <summary>
        /// Property for ColorDistributionKind.
        /// </summary>
        ColorDistributionKind ColorDistributionKind { get; set; }
        /// <summary>
        /// Property for ColorRamps.
        /// </summary>
        IDictionary<ColorMode, ColorRamp> ColorRamps { get; set; }
    }
}
