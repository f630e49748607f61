/*
 * Converts PublishingStatus values between the WCF contract enum and the Core.Model enum, one at a
 * time or as lists.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class PublishingStatusExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.PublishingStatus ToCoreModel(this PublishingStatus wcfModel)
        {
            // Converting by cast matches on the underlying number, so the two enums must keep
            // matching numeric values for their members: renaming a member changes nothing here,
            // while renumbering it in only one enum shifts the mapping without any error.
            return (Alrinor.Spider.BusinessCenter.Core.Model.PublishingStatus)wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.PublishingStatus> ToCoreModel(this System.Collections.Generic.IList<PublishingStatus> wcfModels)
        {
            if (wcfModels == null) return null;

            return wcfModels
                .Select(m => m.ToCoreModel())
                .ToList();
        }

        public static PublishingStatus ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.PublishingStatus coreModel)
        {
            return (PublishingStatus)coreModel;
        }

        public static System.Collections.Generic.IList<PublishingStatus> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.PublishingStatus> coreModels)
        {
            // A null list gives null rather than an empty list.
            if (coreModels == null) return null;

            return coreModels
                .Select(m => m.ToWcfModel())
                .ToList();
        }
    }
}
