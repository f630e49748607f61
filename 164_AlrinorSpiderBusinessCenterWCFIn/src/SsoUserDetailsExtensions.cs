/*
 * Converts SSO user details between the WCF contract type and the core model type, in both
 * directions. It handles single objects, lists, and a core MultipleResult going to its WCF
 * counterpart. Each single-object conversion builds a new object and copies the link, the user
 * name and both tokens field by field. The list and wrapper forms call that conversion for each
 * element, so a null maps to null at every level.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SsoUserDetailsExtensions
    {
        /// <summary>
        /// Copies all four fields unchanged, tokens included. A null input yields null rather than
        /// an empty object.
        /// </summary>
        public static BusinessCenter.Core.Model.SsoUserDetails ToCoreModel(this WCFInterfaces.SsoUserDetails wcfModel)
        {
            if (wcfModel == null)
                return null;

            BusinessCenter.Core.Model.SsoUserDetails m = new BusinessCenter.Core.Model.SsoUserDetails();
            m.SsoLink = wcfModel.SsoLink;
            m.SsoUserName = wcfModel.SsoUserName;
            m.AccessToken = wcfModel.AccessToken;
            m.RefreshToken = wcfModel.RefreshToken;
            return m;
        }

        /// <summary>
        /// Keeps element order and length. A null element becomes a null entry, because the
        /// single-item conversion returns null for it.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.SsoUserDetails> ToCoreModel(this IList<WCFInterfaces.SsoUserDetails> wcfModels)
        {
            if (wcfModels == null)
                return null;

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static WCFInterfaces.SsoUserDetails ToWcfModel(this BusinessCenter.Core.Model.SsoUserDetails coreModel)
        {
            if (coreModel == null)
                return null;

            WCFInterfaces.SsoUserDetails m = new WCFInterfaces.SsoUserDetails();
            m.SsoLink = coreModel.SsoLink;
            m.SsoUserName = coreModel.SsoUserName;
            m.AccessToken = coreModel.AccessToken;
            m.RefreshToken = coreModel.RefreshToken;
            return m;
        }

        public static IList<WCFInterfaces.SsoUserDetails> ToWcfModel(this IList<BusinessCenter.Core.Model.SsoUserDetails> coreModels)
        {
            if (coreModels == null)
                return null;

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// TotalCount is copied rather than recounted, so it need not equal the number of Entries.
        /// Entries is enumerated without a null check, so it must be set, and it comes out as an
        /// array.
        /// </summary>
        public static MultipleResult<WCFInterfaces.SsoUserDetails> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SsoUserDetails> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<WCFInterfaces.SsoUserDetails>
                             {
                                 TotalCount = coreModel.TotalCount,
                                 Entries =
                                     coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                             };
        }
    }
}
