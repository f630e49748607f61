/*
 * Converts QuotaCode enum values between the WCF contract and Core.Model, singly or as lists.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class QuotaCodeExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.QuotaCode ToCoreModel(this QuotaCode wcfModel)
        {
            // The value passes through byte first, so under the default unchecked context only its
            // low eight bits survive; if the WCF enum were backed by int, 300 would arrive as 44.
            // The reverse direction casts directly.
            return (Alrinor.Spider.BusinessCenter.Core.Model.QuotaCode)(byte)wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.QuotaCode> ToCoreModel(this System.Collections.Generic.IList<QuotaCode> wcfModels)
        {
            if (wcfModels == null) return null;

            return wcfModels
                .Select(m => m.ToCoreModel())
                .ToList();
        }

        public static QuotaCode ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.QuotaCode coreModel)
        {
            return (QuotaCode)coreModel;
        }

        public static System.Collections.Generic.IList<QuotaCode> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.QuotaCode> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels
                .Select(m => m.ToWcfModel())
                .ToList();
        }
    }
}
