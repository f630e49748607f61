// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
// The portal keeps the items saved to it in memory; nothing is sent to an ArcGIS Online or Enterprise server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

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

        /// <summary>The ArcGIS Online portal (held in memory; nothing is fetched).</summary>
        public static Task<ArcGISPortal> CreateAsync()
        {
            return Task.FromResult(new ArcGISPortal(new Uri("https://www.arcgis.com")));
        }

        /// <summary>A page of the portal's items: the query text is not evaluated here, every held item matches.</summary>
        public Task<PortalQueryResultSet<PortalItem>> FindItemsAsync(PortalQueryParameters parameters)
        {
            var start = Math.Max(1, parameters.StartIndex);
            var page = this.Items.Skip(start - 1).Take(parameters.Limit).ToList();
            var next = start - 1 + page.Count < this.Items.Count
                           ? new PortalQueryParameters(parameters.Query) { Limit = parameters.Limit, StartIndex = start + page.Count, SortField = parameters.SortField }
                           : null;
            return Task.FromResult(new PortalQueryResultSet<PortalItem>(page, this.Items.Count, next));
        }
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

        public string OrganizationId { get; set; }

        public string FavoritesGroupId { get; set; }

        public IList<PortalGroup> Groups { get; } = new List<PortalGroup>();

        public IList<PortalPrivilege> Privileges { get; } = new List<PortalPrivilege>();

        /// <summary>The signed-in user of a portal; no account is looked up, so the user has no groups or privileges.</summary>
        public static Task<PortalUser> CreateAsync(ArcGISPortal portal, string userName)
        {
            return Task.FromResult(new PortalUser(portal, userName));
        }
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

        public string ItemId { get; set; }

        public Uri ServiceUrl { get; set; }

        public DateTimeOffset Created { get; set; }

        public DateTimeOffset Modified { get; set; }

        public string Owner { get; set; }

        public Uri ThumbnailUri { get; set; }

        public PortalItemType Type { get; set; }

        public string TypeName { get; set; }

        public IList<string> TypeKeywords { get; set; }

        public string TermsOfUse { get; set; }
    }
}
