/*
 * Maps the two Xpos product flags, HasXposCCKinematicProduct and HasXposCCStaticProduct, between
 * the WCF and core UserInfoForXpos types in both directions. The single-object mappers return null
 * for null input and otherwise build a new target. The list and MultipleResult overloads apply
 * them to each entry.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserInfoForXposExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.UserInfoForXpos ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.UserInfoForXpos wcfModel)
        {
            // A null input yields null instead of a new object with default flag values, so a
            // missing record stays distinguishable from an empty one.
            if (wcfModel == null) return null;
            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.UserInfoForXpos();
            coreModel.HasXposCCKinematicProduct = wcfModel.HasXposCCKinematicProduct;

            coreModel.HasXposCCStaticProduct = wcfModel.HasXposCCStaticProduct;

            return coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserInfoForXpos> ToCoreModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserInfoForXpos> wcfModels)
        {
            if (wcfModels == null) return null;
            // Each element is mapped by the single-object overload, so null elements stay null in
            // the new list.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.UserInfoForXpos ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserInfoForXpos coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.UserInfoForXpos();
            wcfModel.HasXposCCKinematicProduct = coreModel.HasXposCCKinematicProduct;
            
            wcfModel.HasXposCCStaticProduct = coreModel.HasXposCCStaticProduct;
            
            return wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserInfoForXpos> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserInfoForXpos> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserInfoForXpos> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserInfoForXpos> coreModel) {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserInfoForXpos>();
            wcfModel.TotalCount = coreModel.TotalCount;
            // Entries becomes a new array while TotalCount is copied unchanged, so the two need
            // not agree; a null Entries makes Select throw ArgumentNullException.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
