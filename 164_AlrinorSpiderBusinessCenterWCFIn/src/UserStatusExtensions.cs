/*
 * Converts UserStatus values between the WCF and core types by explicit cast, one at a time or as
 * lists.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserStatusExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.UserStatus ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.UserStatus wcfModel)
        {
            // There is no null guard and no per-member mapping: the explicit cast alone decides
            // the result, so the two types must stay cast-compatible.
            return (Alrinor.Spider.BusinessCenter.Core.Model.UserStatus)wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserStatus> ToCoreModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserStatus> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.UserStatus ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserStatus coreModel)
        {
            return (Alrinor.Spider.BusinessCenter.WCFInterfaces.UserStatus)coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserStatus> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserStatus> coreModels)
        {
            if (coreModels == null) return null;
            // Only the list is null-checked; ToList builds a new list with one cast value per
            // input element, in input order.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
