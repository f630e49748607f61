/*
 * Static setup of the geospatial service settings metadata. The property table is deferred until
 * first use, while the equality comparer is compiled as soon as the type is initialized. Both go
 * into static fields that the class's other members read, so they are ready before any of those
 * members runs.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public sealed partial class GeospatialServiceSettingsMetadata
    {
        /// <summary>
        /// Sets the property metadata and the comparer that the class declares and reads but does
        /// not assign: equality over every property of <see cref="IGeospatialServiceSettings"/>.
        /// </summary>
        static GeospatialServiceSettingsMetadata()
        {
            // Lazy defers CreateProperties until Value is first read; with this constructor the
            // default mode is thread-safe, so concurrent first reads still build the table once.
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            // Two settings compare equal only when all sixteen listed properties match; a property
            // added to the interface but not listed here has no effect on equality.
            EqualsBuilder = new EqualsBuilder<IGeospatialServiceSettings>()
                .Include(s => s.Name)
                .Include(s => s.Url)
                .Include(s => s.ServiceKind)
                .Include(s => s.LayerName)
                .Include(s => s.StyleName)
                .Include(s => s.Username)
                .Include(s => s.EncryptedPassword)
                .Include(s => s.RememberCredentials)
                .Include(s => s.ConnectOnStartup)
                .Include(s => s.TermsAndConditions)
                .Include(s => s.ProviderSite)
                .Include(s => s.IsActive)
                .Include(s => s.Title)
                .Include(s => s.Copyright)
                .Include(s => s.DisabledLayers)
                .Include(s => s.InvertAxisOrientation)
                .Compile();
        }
    }
}
