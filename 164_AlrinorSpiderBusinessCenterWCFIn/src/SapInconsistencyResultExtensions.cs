/*
 * Maps SAP inconsistency results, made up of the NotExisting and Duplicated fields, between their
 * WCF and core forms. The single-object converters copy both fields and turn null into null. The
 * list and paged overloads apply them per element, so output order and null entries match the
 * input.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SapInconsistencyResultExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.SapInconsistencyResult ToCoreModel(this SapInconsistencyResult wcfModel)
        {
            // Both fields are assigned as they stand, with no merging or removal of duplicates.
            return wcfModel == null ? null : new Alrinor.Spider.BusinessCenter.Core.Model.SapInconsistencyResult()
            {
                NotExisting = wcfModel.NotExisting,
                Duplicated = wcfModel.Duplicated,
            };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.SapInconsistencyResult> ToCoreModel(this IList<SapInconsistencyResult> wcfModels)
        {
            // Produces a new List: [result, null] becomes [converted result, null].
            return wcfModels == null ? null : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SapInconsistencyResult ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.SapInconsistencyResult coreModel)
        {
            return coreModel == null ? null : new SapInconsistencyResult()
            {
                NotExisting = coreModel.NotExisting,
                Duplicated = coreModel.Duplicated,
            };
        }

        public static IList<SapInconsistencyResult> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.SapInconsistencyResult> coreModels)
        {
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// The total is copied, not derived from Entries. Entries must be non-null for Select, and
        /// the converted entries become an array.
        /// </summary>
        public static MultipleResult<SapInconsistencyResult> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.SapInconsistencyResult> coreModel)
        {
            return coreModel == null ? null : new MultipleResult<SapInconsistencyResult>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            };
        }
    }
}
