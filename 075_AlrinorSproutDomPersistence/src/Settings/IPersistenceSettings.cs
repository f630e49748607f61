namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Base interface for all settings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(PersistenceSettingsMetadata))]    
    public interface IPersistenceSettings : IMetadataProvider, IEquatable<IPersistenceSettings>
    {
        /// <summary>
        /// Gets the unique Id of the settings.
        /// </summary>
        string SettingsKey { get; }
    }
}
