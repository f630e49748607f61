/*
 * Copies company records between the WCF contract and the core model field by field, carrying only
 * Id, Name and Number. The single-item converters return null for null input, and the list and
 * paged overloads map each element through them.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class CompanyExtensions
    {
        public static CoreModel.Company ToCoreModel(this Company wcfModel)
        {
            if (wcfModel == null) {
                return null;
            }
            var m = new CoreModel.Company();
            m.Id = wcfModel.Id;
            m.Name = wcfModel.Name;
            // Only these three fields are carried across. A new field needs a line here and in
            // ToWcfModel.
            m.Number = wcfModel.Number;
            return m;
        }

        public static IList<CoreModel.Company> ToCoreModel(this IList<Company> wcfModels)
        {
            if (wcfModels == null) {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Company ToWcfModel(this CoreModel.Company coreModel)
        {
            if (coreModel == null) {
                return null;
            }
            var m = new Company();
            m.Id = coreModel.Id;
            m.Name = coreModel.Name;
            m.Number = coreModel.Number;
            return m;
        }

        public static IList<Company> ToWcfModel(this IList<CoreModel.Company> coreModels)
        {
            if (coreModels == null) {
                return null;
            }

            // The projection runs eagerly into a new list, so an empty input list gives an empty
            // list, not null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<Company> ToWcfModel(this CoreModel.MultipleResult<CoreModel.Company> coreModel)
        {
            // For a paged result, TotalCount passes through unchanged; for example, a page can
            // hold 3 entries with a TotalCount of 120.
            return coreModel != null ? new MultipleResult<Company> {
                   TotalCount = coreModel.TotalCount,
                   Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            } : null;
        }
    }
}
