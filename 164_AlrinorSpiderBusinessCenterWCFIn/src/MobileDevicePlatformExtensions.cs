/*
 * Converts mobile device platform values between the WCF contract and the Core model with a cast
 * each way. List overloads apply the per-value cast to every element and keep the order. The
 * single-value converters rely on the cast alone and have no null or range check. Only a null list
 * is turned into null.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class MobileDevicePlatformExtensions
    {
        public static CoreModel.MobileDevicePlatform ToCoreModel ( this MobileDevicePlatform wcfModel )
        {
            return ( CoreModel.MobileDevicePlatform ) wcfModel;
        }

        public static IList<CoreModel.MobileDevicePlatform> ToCoreModel ( this IList<MobileDevicePlatform> wcfModels )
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

        public static MobileDevicePlatform ToWcfModel ( this CoreModel.MobileDevicePlatform coreModel )
        {
            // Has no null check; it returns the cast result directly.
            return ( MobileDevicePlatform ) coreModel;
        }

        public static IList<MobileDevicePlatform> ToWcfModel ( this IList<CoreModel.MobileDevicePlatform> coreModels )
        {
            if ( coreModels == null )
            {
                return null;
            }
            else
            {
                // One output element for each input element, in the same position.
                return coreModels.Select( m => m.ToWcfModel( ) ).ToList( );
            }
        }
    }
}
