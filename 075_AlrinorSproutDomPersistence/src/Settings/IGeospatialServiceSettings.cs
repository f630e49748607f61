namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for geospatialservicesettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(GeospatialServiceSettingsMetadata))]    
    public interface IGeospatialServiceSettings : IMetadataProvider, IEquatable<IGeospatialServiceSettings>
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
        /// Property for ServiceKind.
        /// </summary>
        string ServiceKind { get; set; }

        /// <summary>
        /// Property for LayerName.
        /// </summary>
        string LayerName { get; set; }

        /// <summary>
        /// Property for StyleName.
        /// </summary>
        string StyleName { get; set; }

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

        /// <summary>
        /// Property for TermsAndConditions.
        /// </summary>
        string TermsAndConditions { get; set; }

        /// <summary>
        /// Property for ProviderURI.
        /// </summary>
        string ProviderSite { get; set; }

        /// <summary>
        /// Property for IsActive.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Property for Title.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Property for Copyright.
        /// </summary>
        string Copyright { get; set; }

        /// <summary>
        /// Property for DisabledLayers.
        /// </summary>
        ISet<string> DisabledLayers { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the axis orientation is inverted (NE or EN) 
        /// </summary>
        bool InvertAxisOrientation { get; set; }

        // Appended for 076 (Alrinor.Sprout.Windows.Components.Geospatial): the zoom level whose tiles the feature-info pick tool queries (null: none).
        int? AssociatedZoomLevel { get; set; }
    }
}
