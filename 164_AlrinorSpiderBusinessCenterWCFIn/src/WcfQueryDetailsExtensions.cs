/*
 * Maps query settings between the WCF contract type and the core query model. These settings are
 * ordering, filter text, page and skip sizes, a details switch, two extra option values and an id
 * filter. All nine values are assigned straight across in both directions, with no nested
 * converters. So a query passed through ToCoreModel and back through ToWcfModel carries the same
 * nine values. The list and paged forms reuse the single-object converter for each element.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class WcfQueryDetailsExtensions
    {
        /// <summary>
        /// PageSize and SkipSize pass through without range checks. A request with SkipSize 40 and
        /// PageSize 20 reaches the core model as exactly 40 and 20, and no paging validation
        /// happens in this class.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.QueryDetails ToCoreModel(this WcfQueryDetails wcfModel)
        {
            if (wcfModel == null) return null;
            var coreModel=new Alrinor.Spider.BusinessCenter.Core.Model.QueryDetails();
            coreModel.OrderBy=wcfModel.OrderBy;
            coreModel.FilterString=wcfModel.FilterString;
            coreModel.PageSize=wcfModel.PageSize;
            coreModel.SkipSize=wcfModel.SkipSize;
            coreModel.OrderAscending=wcfModel.OrderAscending;
            coreModel.WithDetails=wcfModel.WithDetails;
            // SalesOrganizationsExtra and ExtraBag are assigned directly rather than converted, so
            // their property types must match on both sides for these assignments to compile.
            coreModel.SalesOrganizationsExtra=wcfModel.SalesOrganizationsExtra;
            coreModel.ExtraBag=wcfModel.ExtraBag;
            coreModel.IdFilter=wcfModel.IdFilter;
            return coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.QueryDetails> ToCoreModel(this System.Collections.Generic.IList<WcfQueryDetails> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// This mirrors ToCoreModel property by property. A property added to either query model
        /// must be assigned in both methods, or it is dropped in one direction.
        /// </summary>
        public static WcfQueryDetails ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.QueryDetails coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel=new WcfQueryDetails();
            wcfModel.OrderBy=coreModel.OrderBy;
            wcfModel.FilterString=coreModel.FilterString;
            wcfModel.PageSize=coreModel.PageSize;
            wcfModel.SkipSize=coreModel.SkipSize;
            wcfModel.OrderAscending=coreModel.OrderAscending;
            wcfModel.WithDetails=coreModel.WithDetails;
            wcfModel.SalesOrganizationsExtra=coreModel.SalesOrganizationsExtra;
            wcfModel.ExtraBag=coreModel.ExtraBag;
            wcfModel.IdFilter=coreModel.IdFilter;
            return wcfModel;
        }

        public static System.Collections.Generic.IList<WcfQueryDetails> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.QueryDetails> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// TotalCount is kept as it is, and each entry is converted one by one into a new array.
        /// Entries must not be null, because Select throws on a null source.
        /// </summary>
        public static MultipleResult<WcfQueryDetails> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.QueryDetails> coreModel)
        {
            if (coreModel != null)
            {
                return new MultipleResult<WcfQueryDetails>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }
            return null;
        }
    }
}
