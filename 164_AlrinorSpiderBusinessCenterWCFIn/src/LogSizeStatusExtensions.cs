/*
 * Translates log size status values between the WCF contract and the Core model with a cast in
 * each direction. It also has list overloads that keep the input order and length. The per-value
 * converters do no validation, and a null list is returned as null rather than as an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class LogSizeStatusExtensions
    {
        public static CoreModel.LogSizeStatus ToCoreModel ( this LogSizeStatus wcfModel )
        {
            return ( CoreModel.LogSizeStatus ) wcfModel;
        }

        public static IList<CoreModel.LogSizeStatus> ToCoreModel ( this IList<LogSizeStatus> wcfModels )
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

        public static LogSizeStatus ToWcfModel ( this CoreModel.LogSizeStatus coreModel )
        {
            return ( LogSizeStatus ) coreModel;
        }

        public static IList<LogSizeStatus> ToWcfModel ( this IList<CoreModel.LogSizeStatus> coreModels )
        {
            if ( coreModels == null )
            {
                return null;
            }
            else
            {
                // A new list is created on each call, so changes to it do not reach the source
                // list.
                return coreModels.Select( m => m.ToWcfModel( ) ).ToList( );
            }
        }
    }
}
