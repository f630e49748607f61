/*
 * Maps the record of one site's fixed state between the WCF contract and the Core model, in both
 * directions. The single-object mappers copy the site id, the site server id, the network server
 * host name and the IsFixed flag into a new object without validating them. The list overloads and
 * the paged-result overload call the single-object mapper once per element, in order. A null
 * object or list at the top level comes back as null.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class LiveViewSiteStatusUpdateInfoExtensions
    {
        /// <summary>
        /// Returns null for null input. Otherwise it creates a new Core object holding the same
        /// four values.
        /// </summary>
        public static CoreModel.LiveViewSiteStatusUpdateInfo ToCoreModel ( this LiveViewSiteStatusUpdateInfo wcfModel )
        {
            if ( wcfModel == null )
            {
                return null;
            }
            else
            {
                var LiveViewSiteStatusUpdateInfoCoreModel = new CoreModel.LiveViewSiteStatusUpdateInfo( )
                {
                    SiteId = wcfModel.SiteId,
                    SiteServerId = wcfModel.SiteServerId,
                    NetworkServerHostName = wcfModel.NetworkServerHostName,
                    IsFixed = wcfModel.IsFixed,
                };
                return LiveViewSiteStatusUpdateInfoCoreModel;
            }
        }

        public static IList<CoreModel.LiveViewSiteStatusUpdateInfo> ToCoreModel ( this IList<LiveViewSiteStatusUpdateInfo> wcfModels )
        {
            if ( wcfModels == null )
            {
                return null;
            }
            else
            {
                // Null elements stay null in the output list, because the per-item mapper returns
                // null for them. The result is a new list, and the input list is not changed.
                return wcfModels.Select( m => m.ToCoreModel( ) ).ToList( );
            }
        }

        /// <summary>
        /// Copies the same four values back into a new contract object, so a round trip through
        /// both mappers gives equal values.
        /// </summary>
        public static LiveViewSiteStatusUpdateInfo ToWcfModel ( this CoreModel.LiveViewSiteStatusUpdateInfo coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                var wcfModel = new LiveViewSiteStatusUpdateInfo( )
                {
                    SiteId = coreModel.SiteId,
                    SiteServerId = coreModel.SiteServerId,
                    NetworkServerHostName = coreModel.NetworkServerHostName,
                    IsFixed = coreModel.IsFixed,
                };
                return wcfModel;
            }
        }

        public static IList<LiveViewSiteStatusUpdateInfo> ToWcfModel ( this IList<CoreModel.LiveViewSiteStatusUpdateInfo> coreModels )
        {
            if ( coreModels == null )
            {
                return null;
            }
            else
            {
                return coreModels.Select( m => m.ToWcfModel( ) ).ToList( );
            }
        }

        public static MultipleResult<LiveViewSiteStatusUpdateInfo> ToWcfModel ( this CoreModel.MultipleResult<CoreModel.LiveViewSiteStatusUpdateInfo> coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                // The paged result carries TotalCount over unchanged and turns Entries into an
                // array of the same length. Entries must be non-null, because Select is called on
                // it directly.
                return new MultipleResult<LiveViewSiteStatusUpdateInfo>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select( m => m.ToWcfModel( ) ).ToArray( ),
                };
            }
        }
    }
}
