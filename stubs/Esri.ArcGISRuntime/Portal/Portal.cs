// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
// The portal keeps the items saved to it in memory; nothing is sent to an ArcGIS Online or Enterprise server.
using System;
using System.Collections.Generic;

namespace Esri.ArcGISRuntime.Portal
{
    public class ArcGISPortal
    {
        public ArcGISPortal(Uri uri)
        {
            this.Uri = uri;
        }

        public Uri Uri { get; }

        public IList<PortalItem> Items { get; } = new List<PortalItem>();
    }

    public class PortalUser
    {
        public PortalUser(ArcGISPortal portal, string userName)
        {
            this.Portal = portal;
            this.UserName = userName;
        }

        public ArcGISPortal Portal { get; }

        public string UserName { get; }
    }

    public class PortalFolder
    {
        public string Title { get; set; }
    }

    public class PortalItem
    {
        public PortalItem(ArcGISPortal portal, string title, string description, IList<string> tags, object content)
        {
            this.Portal = portal;
            this.Title = title;
            this.Description = description;
            this.Tags = tags;
            this.Content = content;
        }

        public ArcGISPortal Portal { get; }

        public string Title { get; }

        public string Description { get; }

        public IList<string> Tags { get; }

        /// <summary>What was saved as the item (for a web map, the Mapping.Map).</summary>
        public object Content { get; }
    }
}
