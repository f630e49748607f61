/*
 * Converts quota data between the service contract QuotaInfo and the core model QuotaInfo, in both
 * directions, for one object, a list or a paged MultipleResult. The single-object methods do all
 * the field copying. The list and MultipleResult overloads only loop over the elements and call
 * them, so null handling for items is decided in one place.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core; //Unused

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class QuotaInfoExtensions
    {
        #region To CoreModel extensions

        /// <summary>
        /// Copies TotalEpochs, RemainingEpochs and AllowLastRequest into a new core object. A null
        /// input returns null instead of throwing.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.QuotaInfo ToCoreModel(this QuotaInfo wcfModel)
        {
            if(wcfModel is null)
            {
                return null;
            }

            Alrinor.Spider.BusinessCenter.Core.Model.QuotaInfo m = new Alrinor.Spider.BusinessCenter.Core.Model.QuotaInfo();
            
            m.TotalEpochs  = wcfModel.TotalEpochs;
            m.RemainingEpochs  = wcfModel.RemainingEpochs;
            m.AllowLastRequest  = wcfModel.AllowLastRequest;
            
            return m;
        }

        /// <summary>
        /// Each element goes through the single-object converter, so a list of three with a null in
        /// the middle comes back as a new list of three with null in the middle.
        /// </summary>
        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.QuotaInfo> ToCoreModel(this IList<QuotaInfo> wcfModels)
        {
            if(wcfModels == null)
            {
                return null;
            }
            else
            {
                return wcfModels.Select(m => ToCoreModel(m)).ToList();
            }
        }

        #endregion

        #region To WcfModel extensions

        public static QuotaInfo ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.QuotaInfo coreModel)
        {
            if(coreModel is null)
            {
                return null;
            }

            QuotaInfo m = new QuotaInfo();
            
            m.TotalEpochs  = coreModel.TotalEpochs;
            m.RemainingEpochs  = coreModel.RemainingEpochs;
            m.AllowLastRequest  = coreModel.AllowLastRequest;
            
            return m;
        }

        public static IList<QuotaInfo> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.QuotaInfo> coreModels)
        {
            if(coreModels == null)
            {
                return null;
            }
            else
            {
                return coreModels.Select(m => ToWcfModel(m)).ToList();
            }
        }

        /// <summary>
        /// TotalCount is carried over unchanged and not recounted, so a result with TotalCount 50
        /// and 10 entries still reports 50 with 10 entries. Entries must not be null, because
        /// Select throws ArgumentNullException on null.
        /// </summary>
        public static MultipleResult<QuotaInfo> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.QuotaInfo> coreModel)
        {
            if(!(coreModel is null))
            {
                return new MultipleResult<QuotaInfo>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => ToWcfModel(m)).ToArray()
                };
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
