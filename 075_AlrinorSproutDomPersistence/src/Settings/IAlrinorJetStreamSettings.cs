namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for alrinor jet stream settings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(AlrinorJetStreamSettingsMetadata))]    
    public interface IAlrinorJetStreamSettings : IMetadataProvider, IEquatable<IAlrinorJetStreamSettings>
    {
        /// <summary>
        /// Property for HostName.
        /// </summary>
        string HostName { get; set; }
        /// <summary>
        /// Property for HostPort.
        /// </summary>
        int HostPort { get; set; }
    }
}
