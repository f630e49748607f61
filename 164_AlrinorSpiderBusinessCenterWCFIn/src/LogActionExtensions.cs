/*
 * Converts log action values between the WCF contract and the Core model with a plain cast in each
 * direction. It adds list overloads that convert each element in order. The single-value
 * converters have no null check of their own, and only the list overloads return null, for a null
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class LogActionExtensions
    {
        public static CoreModel.LogAction ToCoreModel ( this LogAction wcfModel )
        {
            return ( CoreModel.LogAction ) wcfModel;
        }

        public static IList<CoreModel.LogAction> ToCoreModel ( this IList<LogAction> wcfModels )
        {
            if ( wcfModels == null )
            {
                return null;
            }
            else
            {
                // Builds a new list of equal length and leaves the input untouched.
                return wcfModels.Select( m => m.ToCoreModel( ) ).ToList( );
            }
        }

        public static LogAction ToWcfModel ( this CoreModel.LogAction coreModel )
        {
            return ( LogAction ) coreModel;
        }

        public static IList<LogAction> ToWcfModel ( this IList<CoreModel.LogAction> coreModels )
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
    }
}
