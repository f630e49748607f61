/*
 * Maps mobile site images between the WCF contract and the Core model, in both directions. Each
 * image carries two values, Data and ContentType, which are assigned into a new object of the
 * other type. List overloads and the paged-result overload call the single-image mapper per
 * element, in order. A null image, list or paged result maps to null.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class MobileSiteImageExtensions
    {
        /// <summary>
        /// Does not check that ContentType matches Data. Both values are assigned as they are.
        /// </summary>
        public static CoreModel.MobileSiteImage ToCoreModel ( this MobileSiteImage wcfModel )
        {
            if ( wcfModel == null )
            {
                return null;
            }
            else
            {
                var MobileSiteImageCoreModel = new CoreModel.MobileSiteImage( )
                {
                    Data = wcfModel.Data,
                    ContentType = wcfModel.ContentType,
                };
                return MobileSiteImageCoreModel;
            }
        }

        public static IList<CoreModel.MobileSiteImage> ToCoreModel ( this IList<MobileSiteImage> wcfModels )
        {
            if ( wcfModels == null )
            {
                return null;
            }
            else
            {
                // Produces a new list with one mapped image, or null, for each input element.
                return wcfModels.Select( m => m.ToCoreModel( ) ).ToList( );
            }
        }

        /// <summary>
        /// Creates a new contract image from the Core image's two values. Null input yields null.
        /// </summary>
        public static MobileSiteImage ToWcfModel ( this CoreModel.MobileSiteImage coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                var wcfModel = new MobileSiteImage( )
                {
                    Data = coreModel.Data,
                    ContentType = coreModel.ContentType,
                };
                return wcfModel;
            }
        }

        public static IList<MobileSiteImage> ToWcfModel ( this IList<CoreModel.MobileSiteImage> coreModels )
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

        public static MultipleResult<MobileSiteImage> ToWcfModel ( this CoreModel.MultipleResult<CoreModel.MobileSiteImage> coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                // TotalCount is passed through unchanged. Entries becomes a new array of converted
                // images and must not be null.
                return new MultipleResult<MobileSiteImage>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select( m => m.ToWcfModel( ) ).ToArray( ),
                };
            }
        }
    }
}
