/*
 * Maps a mobile site's descriptive record between the WCF contract and the Core model, in both
 * directions. The single-object mappers copy the label, the URL, the id and the sort id into a new
 * object. List overloads and the paged-result overload apply the single-object mapper to each
 * element and keep the input order. Null inputs map to null.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class MobileSiteInfoExtensions
    {
        /// <summary>
        /// Copies all four values as they are. SortId is carried over, but no mapper here reorders
        /// anything by it.
        /// </summary>
        public static CoreModel.MobileSiteInfo ToCoreModel ( this MobileSiteInfo wcfModel )
        {
            if ( wcfModel == null )
            {
                return null;
            }
            else
            {
                var MobileSiteInfoCoreModel = new CoreModel.MobileSiteInfo( )
                {
                    Label = wcfModel.Label,
                    Url = wcfModel.Url,
                    Id = wcfModel.Id,
                    SortId = wcfModel.SortId,
                };
                return MobileSiteInfoCoreModel;
            }
        }

        public static IList<CoreModel.MobileSiteInfo> ToCoreModel ( this IList<MobileSiteInfo> wcfModels )
        {
            if ( wcfModels == null )
            {
                return null;
            }
            else
            {
                // The output keeps the input order, not the SortId order. For example, items with
                // SortId 3, 1, 2 stay in the order 3, 1, 2.
                return wcfModels.Select( m => m.ToCoreModel( ) ).ToList( );
            }
        }

        /// <summary>
        /// Builds a new contract object holding the same four values as the Core object.
        /// </summary>
        public static MobileSiteInfo ToWcfModel ( this CoreModel.MobileSiteInfo coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                var wcfModel = new MobileSiteInfo( )
                {
                    Label = coreModel.Label,
                    Url = coreModel.Url,
                    Id = coreModel.Id,
                    SortId = coreModel.SortId,
                };
                return wcfModel;
            }
        }

        public static IList<MobileSiteInfo> ToWcfModel ( this IList<CoreModel.MobileSiteInfo> coreModels )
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

        public static MultipleResult<MobileSiteInfo> ToWcfModel ( this CoreModel.MultipleResult<CoreModel.MobileSiteInfo> coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                // TotalCount is copied verbatim, and Entries is mapped element by element into an
                // array. Entries must be non-null.
                return new MultipleResult<MobileSiteInfo>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select( m => m.ToWcfModel( ) ).ToArray( ),
                };
            }
        }
    }
}
