/*
 * Maps mobile device registration data between the WCF contract and the Core model, in both
 * directions. The single-object mappers copy five values into a new object: the notification
 * token, the app version, the user agent, the remote IP and the unique device token. List and
 * paged-result overloads route each element through the single-object mapper. Null input returns
 * null, and the values are not validated, trimmed or parsed on the way.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class MobileRegisterModelExtensions
    {
        /// <summary>
        /// The remote IP and both tokens pass through exactly as received. An empty or malformed
        /// value reaches the Core model unchanged.
        /// </summary>
        public static CoreModel.MobileRegisterModel ToCoreModel ( this MobileRegisterModel wcfModel )
        {
            if ( wcfModel == null )
            {
                return null;
            }
            else
            {
                var MobileRegisterModelCoreModel = new CoreModel.MobileRegisterModel( )
                {
                    NotificationDeviceIdToken = wcfModel.NotificationDeviceIdToken,
                    AppVersion = wcfModel.AppVersion,
                    UserAgent = wcfModel.UserAgent,
                    RemoteIp = wcfModel.RemoteIp,
                    UniqueDeviceIdToken = wcfModel.UniqueDeviceIdToken,
                };
                return MobileRegisterModelCoreModel;
            }
        }

        public static IList<CoreModel.MobileRegisterModel> ToCoreModel ( this IList<MobileRegisterModel> wcfModels )
        {
            if ( wcfModels == null )
            {
                return null;
            }
            else
            {
                // A null element inside the list becomes a null element in the output, not an
                // exception. Order and count are preserved.
                return wcfModels.Select( m => m.ToCoreModel( ) ).ToList( );
            }
        }

        /// <summary>
        /// The reverse of the mapper above, copying the same five values into a new contract
        /// object.
        /// </summary>
        public static MobileRegisterModel ToWcfModel ( this CoreModel.MobileRegisterModel coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                var wcfModel = new MobileRegisterModel( )
                {
                    NotificationDeviceIdToken = coreModel.NotificationDeviceIdToken,
                    AppVersion = coreModel.AppVersion,
                    UserAgent = coreModel.UserAgent,
                    RemoteIp = coreModel.RemoteIp,
                    UniqueDeviceIdToken = coreModel.UniqueDeviceIdToken,
                };
                return wcfModel;
            }
        }

        public static IList<MobileRegisterModel> ToWcfModel ( this IList<CoreModel.MobileRegisterModel> coreModels )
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

        public static MultipleResult<MobileRegisterModel> ToWcfModel ( this CoreModel.MultipleResult<CoreModel.MobileRegisterModel> coreModel )
        {
            if ( coreModel == null )
            {
                return null;
            }
            else
            {
                // TotalCount is copied rather than derived, so it may differ from the number of
                // Entries, for example a total of 40 with a page of 10. Entries must be set,
                // because it is enumerated directly.
                return new MultipleResult<MobileRegisterModel>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select( m => m.ToWcfModel( ) ).ToArray( ),
                };
            }
        }
    }
}
