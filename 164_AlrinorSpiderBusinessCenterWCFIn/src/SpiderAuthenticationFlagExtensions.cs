/*
 * Casts the authentication flag enum between its WCF and core service definitions, singly and in
 * lists. The single-value methods have no null check because an enum value cannot be null.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;
    using System.Collections.Generic;

    public static class SpiderAuthenticationFlagExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Services.SpiderAuthenticationFlag ToCoreModel(this SpiderAuthenticationFlag wcfModel)
        {
            // The cast maps by number, so combined or unknown values pass through unchanged
            // without an exception. The mapping stays correct only while members keep the same
            // numbers on both sides.
            return (Alrinor.Spider.BusinessCenter.Core.Services.SpiderAuthenticationFlag)wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Services.SpiderAuthenticationFlag> ToCoreModel(this IList<SpiderAuthenticationFlag> wcfModels)
        {
            if (wcfModels == null) { return null; }
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SpiderAuthenticationFlag ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Services.SpiderAuthenticationFlag coreModel)
        {
            return (SpiderAuthenticationFlag)coreModel;
        }

        public static IList<SpiderAuthenticationFlag> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Services.SpiderAuthenticationFlag> coreModels)
        {
            if (coreModels == null) { return null; }
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
