using System;
using System.Collections.Generic;
using System.Reflection;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    /// <summary>
    /// Known-type lists for WCF serialization; every contract type sent as object or inside an
    /// array must be listed here.
    /// </summary>
    public static class CustomObjects
    {
        /// <summary>
        /// Convenience function for Configuration of <see cref="ServiceHost"/> and Proxy behaviour.
        /// </summary>
        /// <returns>Types known to be used for service.</returns>
        public static Type[] GetServiceTypes()
        {
            // Plain and array forms are listed so both can be carried as known types.
            Type[] arTypes = {
                                // Never use Nullable<Guid>!
                                typeof(Guid),
                                typeof(DateTime),

                                // For results only
                                typeof(InboxResult),
                                typeof(UploadResult),

                                typeof(LogInResult),

                                typeof(LexMessage),
                                typeof(LexMessage[]),

                                typeof(LexUser),
                                typeof(LexUser[]),

                                typeof(LexFile),
                                typeof(LexFile[]),

                                typeof(LexRecipient),
                                typeof(LexRecipient[])
                            };

            return arTypes;
        }

        /// <summary>
        /// Convenience function for CustomBinding.
        /// </summary>
        /// <param name="provider">invoking object</param>
        /// <returns>Types known to be used for service.</returns>
        public static IEnumerable<Type> GetKnownCustomTypes(ICustomAttributeProvider provider)
        {
            var lsTypes = new List<Type>();

            lsTypes.AddRange(GetServiceTypes());

            return lsTypes;
        }
    }
}
