namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for gnssvrssettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(GNSSVRSSettingsMetadata))]    
    public interface IGNSSVRSSettings : IMetadataProvider, IEquatable<IGNSSVRSSettings>
    {
        /// <summary>
        /// Property for ObservationSamplingRateMsec.
        /// </summary>
        int ObservationSamplingRateMsec { get; set; }
        /// <summary>
        /// Property for VRSStationName.
        /// </summary>
        string VRSStationName { get; set; }
        /// <summary>
        /// Property for MultipleVRS.
        /// </summary>
        bool MultipleVRS { get; set; }
    }
}
