namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for Bentley Web Services Gateway settings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(BentleyWebServicesGatewaySettingsMetadata))]    
    public interface IBentleyWebServicesGatewaySettings : IMetadataProvider, IEquatable<IBentleyWebServicesGatewaySettings>
    {
        /// <summary>
        /// Property for Name.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Property for Url.
        /// </summary>
        string Url { get; set; }
        /// <summary>
        /// Property for UseFederatedIdentity.
        /// </summary>
        bool UseFederatedIdentity { get; set; }
        /// <summary>
        /// Property for Credentials.
        /// </summary>
        INetworkCredentialInfo Credentials { get; set; }
        /// <summary>
        /// Property for ConnectOnStartup.
        /// </summary>
        bool ConnectOnStartup { get; set; }
    }
}
