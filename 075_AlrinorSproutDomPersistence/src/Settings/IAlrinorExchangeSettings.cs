namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for alrinor exchange settings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(AlrinorExchangeSettingsMetadata))]    
    public interface IAlrinorExchangeSettings : IMetadataProvider, IEquatable<IAlrinorExchangeSettings>
    {
        /// <summary>
        /// Property for Username.
        /// </summary>
        string Username { get; set; }
        /// <summary>
        /// Property for EncryptedPassword.
        /// </summary>
        string EncryptedPassword { get; set; }
        /// <summary>
        /// Property for RememberCredentials.
        /// </summary>
        bool RememberCredentials { get; set; }
        /// <summary>
        /// Property for ConnectOnStartup.
        /// </summary>
        bool ConnectOnStartup { get; set; }
    }
}
