namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for MVS host settings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(MvsHostSettingsMetadata))]        
    public interface IMvsHostSettings : IMetadataProvider, IEquatable<IMvsHostSettings>
    {
        /// <summary>
        /// Property for HostName.
        /// </summary>
        string HostName { get; set; }
        /// <summary>
        /// Property for HostPort.
        /// </summary>
        int HostPort { get; set; }

        /// <summary>
        /// Property for Credentials.
        /// </summary>
        INetworkCredentialInfo Credentials { get; set; }
    }
}
