/*
 * Converts push broker configuration between the WCF contract and Core.Model types in both
 * directions. The only field carried across is IsEnabled, so any other property of the target
 * keeps whatever its constructor gives it. Single-item overloads return null for null. List
 * overloads map item by item into a new List, and the MultipleResult overload maps Entries into an
 * array and copies TotalCount.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class PushBrokerConfigurationExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.PushBrokerConfiguration ToCoreModel(this PushBrokerConfiguration wcfModel)
        {
            if (wcfModel == null) return null;

            var cm = new Alrinor.Spider.BusinessCenter.Core.Model.PushBrokerConfiguration();
            // Because only IsEnabled is copied, a property added to either model needs a matching
            // line here and in ToWcfModel, or its value is lost on the way across.
            cm.IsEnabled = wcfModel.IsEnabled;
            return cm;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.PushBrokerConfiguration> ToCoreModel(this System.Collections.Generic.IList<PushBrokerConfiguration> wcfModels)
        {
            if (wcfModels == null) return null;

            return wcfModels
                .Select(m => ToCoreModel(m))
                .ToList();
        }

        public static PushBrokerConfiguration ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.PushBrokerConfiguration coreModel)
        {
            if (coreModel == null) return null;

            var wm = new PushBrokerConfiguration();
            // A null source gives null rather than a disabled configuration, so callers have to
            // tell a missing configuration apart from IsEnabled being false.
            wm.IsEnabled = coreModel.IsEnabled;
            return wm;
        }

        public static System.Collections.Generic.IList<PushBrokerConfiguration> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.PushBrokerConfiguration> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels
                .Select(m => ToWcfModel(m))
                .ToList();
        }

        public static MultipleResult<PushBrokerConfiguration> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.PushBrokerConfiguration> coreModel)
        {
            return coreModel == null
                ? null
                : new MultipleResult<PushBrokerConfiguration>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => ToWcfModel(m)).ToArray()
                };
        }
    }
}
