/*
 * Maps the KPI set of ChurnRate, RetentionRate, NewSubscriptionsA and NewSubscriptionsP between
 * the WCF and core types. The list and paged-result overloads are built on the single-item
 * converters, and each overload returns null for null input.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class KpiCollectionExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.KpiCollection ToCoreModel(this KpiCollection wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            // Values are copied unchanged, with no range check or recalculation, so ChurnRate and
            // RetentionRate are not tied to each other here.
            return new Alrinor.Spider.BusinessCenter.Core.Model.KpiCollection
                       {
                           ChurnRate = wcfModel.ChurnRate,
                           RetentionRate = wcfModel.RetentionRate,
                           NewSubscriptionsA = wcfModel.NewSubscriptionsA,
                           NewSubscriptionsP = wcfModel.NewSubscriptionsP
                       };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.KpiCollection> ToCoreModel(this IList<KpiCollection> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // ToList forces the projection immediately, so the returned list is independent of the
            // input list; null elements map to null.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static KpiCollection ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.KpiCollection coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // The four members match the core direction exactly; a new KPI must be added to both
            // initialisers or it stays at its default.
            return new KpiCollection
                       {
                           ChurnRate = coreModel.ChurnRate,
                           RetentionRate = coreModel.RetentionRate,
                           NewSubscriptionsA = coreModel.NewSubscriptionsA,
                           NewSubscriptionsP = coreModel.NewSubscriptionsP
                       };
        }

        public static IList<KpiCollection> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.KpiCollection> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Null list gives null; otherwise a new list of converted items in the original order.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<KpiCollection> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.KpiCollection> coreModel)
        {
            // TotalCount is copied as-is rather than taken from Entries. Entries is projected
            // without a null check, so the core result must supply it.
            return coreModel == null ? null : new MultipleResult<KpiCollection>
                                  {
                                      TotalCount = coreModel.TotalCount,
                                      Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                                  };
        }
    }
}
