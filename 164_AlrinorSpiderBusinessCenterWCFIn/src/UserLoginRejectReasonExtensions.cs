/*
 * Converts UserLoginRejectReason values between the WCF and core types by explicit casts, one at a
 * time or as lists.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserLoginRejectReasonExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.UserLoginRejectReason ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLoginRejectReason wcfModel)
        {
            // A single explicit cast with no null guard does the whole conversion, so the two
            // types must stay convertible by cast; the value is not checked against any set of
            // allowed members.
            return (Alrinor.Spider.BusinessCenter.Core.Model.UserLoginRejectReason)wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserLoginRejectReason> ToCoreModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLoginRejectReason> wcfModels)
        {
            if (wcfModels == null) return null;
            // Only the list itself is null-checked; each element goes through the cast overload
            // above, keeping count and order.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLoginRejectReason ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserLoginRejectReason coreModel)
        {
            return (Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLoginRejectReason)coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLoginRejectReason> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserLoginRejectReason> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
