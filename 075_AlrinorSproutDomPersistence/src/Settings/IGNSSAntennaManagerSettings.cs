namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for gnssantennamanagersettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(GNSSAntennaManagerSettingsMetadata))]    
    public interface IGNSSAntennaManagerSettings : IMetadataProvider, IEquatable<IGNSSAntennaManagerSettings>
    {
        /// <summary>
        /// Property for UnitSettings.
        /// </summary>
        IUnitSettings UnitSettings { get; set; }
    }
}
