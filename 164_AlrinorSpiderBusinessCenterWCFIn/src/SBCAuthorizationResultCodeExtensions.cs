/*
 * Converts the authorization result code enum between its WCF and core forms with a numeric cast,
 * either one value at a time or for each element of a list.
 */
using Alrinor.Spider.BusinessCenter.Core.Services;

using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SBCAuthorizationResultCodeExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationResultCode ToCoreModel(this SBCAuthorizationResultCode wcfModel)
        {
            // The cast matches by underlying number, not by name, so each member must have the
            // same value in both enums. A number with no defined member passes through unchanged.
            // Enums are value types, so only the list overloads check for null.
            return (Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationResultCode)wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationResultCode> ToCoreModel(this IList<SBCAuthorizationResultCode> wcfModels)
        {
            // A null list gives null, and an empty list gives a new empty list.
            return wcfModels == null ? null : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SBCAuthorizationResultCode ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationResultCode coreModel)
        {
            return (SBCAuthorizationResultCode)coreModel;
        }

        public static IList<SBCAuthorizationResultCode> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationResultCode> coreModels)
        {
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
