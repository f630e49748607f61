/*
 * Wraps an ArcGIS portal item for display and exposes its fields as read-only properties. The
 * dates are shown in local time, the type keywords are joined into one string, and feature and map
 * service types get localized names.
 */
using System;
using System.Linq;
using Esri.ArcGISRuntime.Portal;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;


namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;

    public sealed class ArcGISPortalItemViewModel
    {
        private readonly PortalItem portalItem;

        public ArcGISPortalItemViewModel(PortalItem portalItem)
        {
            // A null item throws at construction, so every property getter can read PortalItem
            // without checking for null.
            this.portalItem = portalItem ?? throw new ArgumentNullException("portalItem");
        }

        public DateTime Created
        {
            get
            {
                // LocalDateTime converts the item's stored offset time to the machine's local
                // zone.
                return PortalItem.Created.LocalDateTime;
            }
        }

        public string Description => PortalItem.Description;

        public string Keywords
        {
            get
            {
                switch (PortalItem)
                {
                    // A null keyword list gives an empty string. Without this check, string.Join
                    // would receive null.
                    case { TypeKeywords: null }:
                        return string.Empty;
                }

                // For example, keywords "Data" and "Service" give "Data, Service".
                return string.Join(", ", PortalItem.TypeKeywords);
            }
        }

        public DateTime Modified
        {
            get
            {
                return PortalItem.Modified.LocalDateTime;
            }
        }

        public string Owner => PortalItem.Owner;

        public PortalItem PortalItem => portalItem;

        public Uri ThumbnailUri => PortalItem.ThumbnailUri;

        public string Title => PortalItem.Title;

        public string Type
        {
            get
            {
                var type = PortalItem.Type;

                // Any other item type falls back to the SDK's own TypeName text.
                return type switch
                       {
                           PortalItemType.FeatureService => Resources.PortalItemType_FeatureService,
                           PortalItemType.MapService => Resources.PortalItemType_MapService,
                           _ => PortalItem.TypeName
                       };
            }
        }
    }
}
