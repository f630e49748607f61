/*
 * Maps a mobile site item, which pairs a site info record with an image, between the WCF contract
 * and the Core model. It does this by handing each part to the info and image mappers defined
 * alongside it. List overloads and the paged-result overload call the item mapper per element. A
 * null item maps to null, and a null Info or Image inside a non-null item also maps to null,
 * because the part mappers return null for null input.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class MobileSiteItemExtensions
    {
        public static CoreModel.MobileSiteItem ToCoreModel ( this MobileSiteItem wcfModel )
        {
            if ( wcfModel == null )
            {
                return null;
            }
            else
            {
                // Calls the part mappers as static methods, which is the same as extension-method
                // syntax. An item with an Info but no Image becomes an item with a mapped Info and
                // a null Image.
                var MobileSiteItemCoreModel = new CoreModel.MobileSiteItem( )
                {
                    Info = MobileSiteInfoExtensions.ToCoreModel( wcfModel.Info ),
                    Image = MobileSiteImageExtensions.ToCoreModel( wcfModel.Image ),
                };
                return MobileSiteItemCoreModel;
            }
        }

        public static IList<CoreModel.MobileSiteItem> ToCoreModel ( this IList<MobileSiteItem> wcfModels )
        {
            if ( wcfModels == null )
            {
                return null;
            }
            else
            {
                return wcfModels.Select( m => m.ToCoreModel( ) ).ToList( );
            }
        }

        public static MobileSiteItem ToWcfModel ( this CoreModel.MobileSiteItem coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                // Uses the part mappers' extension syntax. Null Info or Image values do not throw,
                // because those mappers check for null first.
                var wcfModel = new MobileSiteItem( )
                {
                    Info = coreModel.Info.ToWcfModel( ),
                    Image = coreModel.Image.ToWcfModel( ),
                };
                return wcfModel;
            }
        }

        public static IList<MobileSiteItem> ToWcfModel ( this IList<CoreModel.MobileSiteItem> coreModels )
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

        public static MultipleResult<MobileSiteItem> ToWcfModel ( this CoreModel.MultipleResult<CoreModel.MobileSiteItem> coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                // Each entry goes through the item mapper and then through the part mappers, so
                // nested nulls survive. Entries itself must be set.
                return new MultipleResult<MobileSiteItem>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select( m => m.ToWcfModel( ) ).ToArray( ),
                };
            }
        }
    }
}
