/*
 * Converts live-view site status data between the WCF contract types of this namespace and the
 * Core model types, in both directions. Single-object mappers copy the fixed-site percentage and
 * the two threshold values field by field into a new object. List and paged-result mappers hand
 * each element to the single-object mapper, keeping the input order. Null input gives null output
 * instead of an exception, except that a non-null paged result must have its Entries set.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class LiveViewSiteStatusInfoExtensions
    {
        /// <summary>
        /// Builds a new Core object from the three values and leaves the WCF object unchanged.
        /// </summary>
        public static CoreModel.LiveViewSiteStatusInfo ToCoreModel ( this LiveViewSiteStatusInfo wcfModel )
        {
            if ( wcfModel == null )
            {
                return null;
            }
            else
            {
                var LiveViewSiteStatusInfoCoreModel = new CoreModel.LiveViewSiteStatusInfo( )
                {
                    FixedSitePercentage = wcfModel.FixedSitePercentage,
                    FixedSitesLowerboundThreshold = wcfModel.FixedSitesLowerboundThreshold,
                    FixedSitesUpperboundThreshold = wcfModel.FixedSitesUpperboundThreshold,
                };
                return LiveViewSiteStatusInfoCoreModel;
            }
        }

        public static IList<CoreModel.LiveViewSiteStatusInfo> ToCoreModel ( this IList<LiveViewSiteStatusInfo> wcfModels )
        {
            if ( wcfModels == null )
            {
                return null;
            }
            else
            {
                // Select keeps length and order. A three-element list whose second element is null
                // maps to a new three-element list whose second element is null.
                return wcfModels.Select( m => m.ToCoreModel( ) ).ToList( );
            }
        }

        /// <summary>
        /// Mirrors the WCF-to-Core mapper above, copying the same three values into a new contract
        /// object.
        /// </summary>
        public static LiveViewSiteStatusInfo ToWcfModel ( this CoreModel.LiveViewSiteStatusInfo coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                var wcfModel = new LiveViewSiteStatusInfo( )
                {
                    FixedSitePercentage = coreModel.FixedSitePercentage,
                    FixedSitesLowerboundThreshold = coreModel.FixedSitesLowerboundThreshold,
                    FixedSitesUpperboundThreshold = coreModel.FixedSitesUpperboundThreshold,
                };
                return wcfModel;
            }
        }

        public static IList<LiveViewSiteStatusInfo> ToWcfModel ( this IList<CoreModel.LiveViewSiteStatusInfo> coreModels )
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

        public static MultipleResult<LiveViewSiteStatusInfo> ToWcfModel ( this CoreModel.MultipleResult<CoreModel.LiveViewSiteStatusInfo> coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                // TotalCount is copied as is and is not recomputed from Entries. Entries is
                // enumerated without a null check, so it must be set whenever the result itself is
                // not null.
                return new MultipleResult<LiveViewSiteStatusInfo>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select( m => m.ToWcfModel( ) ).ToArray( ),
                };
            }
        }
    }
}
