/*
 * Converts ReportAggregateInput between the service contract and the core model in both
 * directions, for one object, a list or a MultipleResult page. The single-object converters copy
 * the date range, header, user and credential ids, criteria and cancellation id directly. Lines is
 * sent through the list converters in ReportAggregateInputLineExtensions, which convert each line
 * in turn.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core; //Unused

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ReportAggregateInputExtensions
    {
        #region To CoreModel extensions

        /// <summary>
        /// A null input returns null; otherwise a new core object is filled member by member.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInput ToCoreModel(this ReportAggregateInput wcfModel)
        {
            if(wcfModel is null)
            {
                return null;
            }

            Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInput m = new Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInput();
            
            m.StartDate  = wcfModel.StartDate;
            m.EndDate  = wcfModel.EndDate;
            m.Header  = wcfModel.Header;
            // Lines uses the line list overload, so a null Lines stays null and a list of two
            // lines becomes a new list of two converted lines. The two models do not share the
            // list object itself.
            m.Lines  = wcfModel.Lines.ToCoreModel();
            m.UserId  = wcfModel.UserId;
            m.CredentialId  = wcfModel.CredentialId;
            m.SearchCriteria  = wcfModel.SearchCriteria;
            m.SyntaxFilterCriteria  = wcfModel.SyntaxFilterCriteria;
            // CancellationOperationId is copied like the other plain members, and nothing in this
            // converter acts on it.
            m.CancellationOperationId  = wcfModel.CancellationOperationId;
            
            return m;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInput> ToCoreModel(this IList<ReportAggregateInput> wcfModels)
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
        /// Mirrors ToCoreModel, with Lines converted by the line list overload of ToWcfModel.
        /// </summary>
        public static ReportAggregateInput ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInput coreModel)
        {
            if(coreModel is null)
            {
                return null;
            }

            ReportAggregateInput m = new ReportAggregateInput();
            
            m.StartDate  = coreModel.StartDate;
            m.EndDate  = coreModel.EndDate;
            m.Header  = coreModel.Header;
            m.Lines  = coreModel.Lines.ToWcfModel();
            m.UserId  = coreModel.UserId;
            m.CredentialId  = coreModel.CredentialId;
            m.SearchCriteria  = coreModel.SearchCriteria;
            m.SyntaxFilterCriteria  = coreModel.SyntaxFilterCriteria;
            m.CancellationOperationId  = coreModel.CancellationOperationId;
            
            return m;
        }

        public static IList<ReportAggregateInput> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInput> coreModels)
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
        /// TotalCount is copied, not recounted from Entries, and each entry is converted into an
        /// array. Entries must be non-null, because Select throws ArgumentNullException on null.
        /// </summary>
        public static MultipleResult<ReportAggregateInput> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.ReportAggregateInput> coreModel)
        {
            if(!(coreModel is null))
            {
                return new MultipleResult<ReportAggregateInput>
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
