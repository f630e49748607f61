/*
 * Converts log category values between the WCF contract and the Core model with a direct cast each
 * way. List overloads apply that cast element by element and keep the order. A null list yields
 * null. The single-value converters return whatever the cast produces and do no checking.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class LogCategoryExtensions
    {
        public static CoreModel.LogCategory ToCoreModel ( this LogCategory wcfModel )
        {
            return ( CoreModel.LogCategory ) wcfModel;
        }

        public static IList<CoreModel.LogCategory> ToCoreModel ( this IList<LogCategory> wcfModels )
        {
            if ( wcfModels == null )
            {
                return null;
            }
            else
            {
                // An empty list gives a new empty list, not null.
                return wcfModels.Select( m => m.ToCoreModel( ) ).ToList( );
            }
        }

        public static LogCategory ToWcfModel ( this CoreModel.LogCategory coreModel )
        {
            return ( LogCategory ) coreModel;
        }

        public static IList<LogCategory> ToWcfModel ( this IList<CoreModel.LogCategory> coreModels )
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
