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

        /// <summary>
        /// Whether the host is this machine (no host name, localhost or a local address).
        /// </summary>
        bool IsLocalAddress { get; }

        /// <summary>
        /// The host name and port of the MVS service, or null without a host name.
        /// </summary>
        string ServiceUrl { get; }

        /// <summary>
        /// The credential to connect with, or null when none is set.
        /// </summary>
        System.Net.NetworkCredential GetNetworkCredential();
    }
}
