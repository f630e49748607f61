/*
 * Converts ReportAggregateInputLine between the service contract and the core model in both
 * directions, for one line, a list or a MultipleResult page. ReportAggregateInputExtensions calls
 * these list overloads for its Lines member, so changes here also affect report input conversion.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core; //Unused

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ReportAggregateInputLineExtensions
    {
        #region To CoreModel extensions

        /// <summary>
        /// A null input returns null. Otherwise SubscriptionId, ArticleNumber, UserName and Company
        /// are copied into a new core line with no conversion.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInputLine ToCoreModel(this ReportAggregateInputLine wcfModel)
        {
            if(wcfModel is null)
            {
                return null;
            }

            Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInputLine m = new Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInputLine();
            
            m.SubscriptionId  = wcfModel.SubscriptionId;
            m.ArticleNumber  = wcfModel.ArticleNumber;
            m.UserName  = wcfModel.UserName;
            m.Company  = wcfModel.Company;
            
            return m;
        }

        /// <summary>
        /// Maps each line through the single converter into a new List. Null elements stay null at
        /// their positions, so the count never changes.
        /// </summary>
        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInputLine> ToCoreModel(this IList<ReportAggregateInputLine> wcfModels)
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

        /// <summary>
        /// Copies the same four members in the other direction, with the same null rule.
        /// </summary>
        public static ReportAggregateInputLine ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInputLine coreModel)
        {
            if(coreModel is null)
            {
                return null;
            }

            ReportAggregateInputLine m = new ReportAggregateInputLine();
            
            m.SubscriptionId  = coreModel.SubscriptionId;
            m.ArticleNumber  = coreModel.ArticleNumber;
            m.UserName  = coreModel.UserName;
            m.Company  = coreModel.Company;
            
            return m;
        }

        public static IList<ReportAggregateInputLine> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInputLine> coreModels)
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
        /// Unlike the list overload, this one turns Entries into an array. TotalCount passes
        /// through unchanged, so a total of 100 with 20 entries stays 100. A null Entries makes
        /// Select throw ArgumentNullException.
        /// </summary>
        public static MultipleResult<ReportAggregateInputLine> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInputLine> coreModel)
        {
            if(!(coreModel is null))
            {
                return new MultipleResult<ReportAggregateInputLine>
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
