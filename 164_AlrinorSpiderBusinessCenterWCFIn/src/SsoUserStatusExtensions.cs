/*
 * Maps SSO user status enum values between the WCF contract and the core model by plain numeric
 * casts, for single values or over a list.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SsoUserStatusExtensions
    {

        public static BusinessCenter.Core.Model.SsoUserStatus ToCoreModel(this WCFInterfaces.SsoUserStatus wcfModel)
        {
            // The cast keeps the underlying number, not the name. A value of 2 becomes whichever
            // core member has the value 2, and an undefined number passes through unchecked.
            return (BusinessCenter.Core.Model.SsoUserStatus) wcfModel;
        }

        public static IList<BusinessCenter.Core.Model.SsoUserStatus> ToCoreModel(this IList<WCFInterfaces.SsoUserStatus> wcfModels)
        {
            return wcfModels == null
                       ? null
                       : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static WCFInterfaces.SsoUserStatus ToWcfModel(this BusinessCenter.Core.Model.SsoUserStatus coreModel)
        {
            return (WCFInterfaces.SsoUserStatus) coreModel;
        }

        public static IList<WCFInterfaces.SsoUserStatus> ToWcfModel(this IList<BusinessCenter.Core.Model.SsoUserStatus> coreModels)
        {
            // A null list gives null; otherwise the result is a new list in the same order.
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
