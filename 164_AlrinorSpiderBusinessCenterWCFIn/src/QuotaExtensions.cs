/*
 * Converts quota records between the WCF contract and Core.Model types in both directions. Each
 * single-item conversion returns null for null and builds a new target. It copies Id, StartCount,
 * AutoTopUp, Threshold and QuotaValue, and converts Code through the QuotaCode enum extensions.
 * The list and MultipleResult overloads reuse that mapping per element.
 * PublishedServicePackageDtoExtensions calls these conversions for a package's Quota.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class QuotaExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Quota ToCoreModel(this Quota wcfModel)
        {
            if (wcfModel == null) return null;

            var cm = new Alrinor.Spider.BusinessCenter.Core.Model.Quota();
            cm.Id = wcfModel.Id;
            // Code is an enum, so it goes through QuotaCodeExtensions, whose inbound cast passes
            // through byte, instead of being assigned directly.
            cm.Code = wcfModel.Code.ToCoreModel();
            cm.StartCount = wcfModel.StartCount;
            cm.AutoTopUp = wcfModel.AutoTopUp;
            cm.Threshold = wcfModel.Threshold;
            cm.QuotaValue = wcfModel.QuotaValue;
            return cm;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Quota> ToCoreModel(this System.Collections.Generic.IList<Quota> wcfModels)
        {
            if (wcfModels == null) return null;

            return wcfModels
                .Select(m => ToCoreModel(m))
                .ToList();
        }

        public static Quota ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Quota coreModel)
        {
            if (coreModel == null) return null;

            var wm = new Quota();
            wm.Id = coreModel.Id;
            wm.Code = coreModel.Code.ToWcfModel();
            wm.StartCount = coreModel.StartCount;
            wm.AutoTopUp = coreModel.AutoTopUp;
            wm.Threshold = coreModel.Threshold;
            wm.QuotaValue = coreModel.QuotaValue;
            return wm;
        }

        public static System.Collections.Generic.IList<Quota> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Quota> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels
                .Select(m => ToWcfModel(m))
                .ToList();
        }

        public static MultipleResult<Quota> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Quota> coreModel)
        {
            // A null wrapper gives null, but the wrapper's Entries are mapped without a null
            // check; null entries inside it come out as null.
            return coreModel == null
                ? null
                : new MultipleResult<Quota>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => ToWcfModel(m)).ToArray()
                };
        }
    }
}
