using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions methods of WCF CredentialType models
    /// </summary>
    public static class CredentialTypeExtensions
    {
        /// <summary>
        /// Converts WCF CredentialType to Core CredentialType.
        /// </summary>
        public static BusinessCenter.Core.Model.CredentialType ToCoreModel(this CredentialType wcfModel)
        {
            // This cast maps by underlying value, not by member name. If both types are enums, any
            // value the other side lacks passes through without a check.
            return (BusinessCenter.Core.Model.CredentialType)wcfModel;
        }

        /// <summary>
        /// Converts WCF CredentialTypes to Core CredentialTypes.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.CredentialType> ToCoreModel(this IList<CredentialType> wcfModels)
        {
            // A null list gives null, not an empty list. An empty list gives a new empty list.
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts Core CredentialType to WCF CredentialType.
        /// </summary>
        public static CredentialType ToWcfModel(this BusinessCenter.Core.Model.CredentialType coreModel)
        {
            // This cast maps by underlying value, not by member name, so both definitions must
            // keep the same numbers for each member.
            return (CredentialType) coreModel;
        }

        /// <summary>
        /// Converts Core CredentialTypes to WCF CredentialTypes.
        /// </summary>
        public static IList<CredentialType> ToWcfModel(this IList<BusinessCenter.Core.Model.CredentialType> coreModels)
        {
            // A null list gives null, not an empty list.
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
