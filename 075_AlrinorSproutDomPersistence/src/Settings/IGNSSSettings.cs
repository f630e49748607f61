namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Math.Units;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for gnsssettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(GNSSSettingsMetadata))]    
    public interface IGNSSSettings : IMetadataProvider, IEquatable<IGNSSSettings>
    {
        /// <summary>
        /// Property for ProcessingParameters.
        /// </summary>
        IGNSSProcessingParameters ProcessingParameters { get; set; }
        /// <summary>
        /// Property for TimeFormatPrecision.
        /// </summary>
        int TimeFormatPrecision { get; set; }
        /// <summary>
        /// Property for ProcessingConfiguration.
        /// </summary>
        IGNSSProcessingConfiguration ProcessingConfiguration { get; set; }
        /// <summary>
        /// Indicates whether to immediately store fixed results .
        /// </summary>
        bool StoreFixedResultsImmediately { get; set; }
        /// <summary>
        /// Property for StoreResultFilter.
        /// </summary>
        StoreProcessingResultFilter StoreResultFilter { get; set; }
        /// <summary>
        /// Property for SwitchToResultsAfterProcessing.
        /// </summary>
        bool SwitchToResultsAfterProcessing { get; set; }
        /// <summary>
        /// Property for ProcessAfterImport.
        /// </summary>
        bool ProcessNavigatedTracksAfterImport { get; set; }
        /// <summary>
        /// Property for SetAsAutomaticAfterImport.
        /// </summary>
        bool SetAsAutomaticAfterImport { get; set; }
        /// <summary>
        /// Gets the value whether process mode is set to process or analyze.
        /// </summary>
        GNSSProcessingMode ProcessingMode { get; set; }
        /// <summary>
        /// Specifies the time system chosen by the user.
        /// </summary>
        TimeSystemKind TimeSystemKind { get; set; }
    }
}
