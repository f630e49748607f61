/*
 * Converts UserPrivileges values between the WCF and core types with explicit casts, one at a time
 * or as lists.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserPrivilegesExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.UserPrivileges ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges wcfModel)
        {
            // The whole mapping is one explicit cast with no null guard, so any change to either
            // type must keep the cast valid for every value in use.
            return (Alrinor.Spider.BusinessCenter.Core.Model.UserPrivileges)wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserPrivileges> ToCoreModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges> wcfModels)
        {
            if (wcfModels == null) return null;
            // A null list returns null; otherwise each element is cast through the overload above,
            // in order.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserPrivileges coreModel)
        {
            return (Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges)coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserPrivileges> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
