/*
 * Converts the channel value between WCF and core types by casting. The list overloads cast
 * element by element and return null for a null list.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class LiveViewChannelsExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.LiveViewChannels ToCoreModel(this LiveViewChannels wcfModel)
        {
            // The value passes through byte before the core cast, so only values that fit in 0 to
            // 255 carry over unchanged; for example, 4 stays 4.
            return (Alrinor.Spider.BusinessCenter.Core.Model.LiveViewChannels)(byte)wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.LiveViewChannels> ToCoreModel(this IList<LiveViewChannels> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static LiveViewChannels ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.LiveViewChannels coreModel)
        {
            // The reverse direction casts directly, without the byte step.
            return (LiveViewChannels)coreModel;
        }

        public static IList<LiveViewChannels> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.LiveViewChannels> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
