namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for OAuth2 settings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(OAuth2SettingsMetadata))]    
    public interface IOAuth2Settings : IMetadataProvider, IEquatable<IOAuth2Settings>
    {
        /// <summary>
        /// Property for AccessToken.
        /// </summary>
        string AccessToken { get; set; }
        /// <summary>
        /// Property for RefreshToken.
        /// </summary>
        string RefreshToken { get; set; }
        /// <summary>
        /// Property for Issued.
        /// </summary>
        DateTime Issued { get; set; }
        /// <summary>
        /// Property for ExpiresIn.
        /// </summary>
        long ExpiresIn { get; set; }
    }
}
