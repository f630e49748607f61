/*
 * Converts per-day summary rows between WCF and core types, with list and paged-result forms built
 * on the single-row mapping. Each row holds a Date, a ConnectionDuration and an ErrorEventCount.
 * The three values are copied verbatim, and nothing is summed, rounded or changed in unit here.
 * Null input maps to null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverConnectionQuerySummaryResponseDayExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryResponseDay ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryResponseDay wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryResponseDay();

            // The members are assigned directly: a row for one Date with ErrorEventCount 3
            // converts to a row with the same Date, a count of 3 and the duration unchanged.
            coreModel.Date = wcfModel.Date;
            coreModel.ConnectionDuration = wcfModel.ConnectionDuration;
            coreModel.ErrorEventCount = wcfModel.ErrorEventCount;

            return coreModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryResponseDay> ToCoreModel(this IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryResponseDay> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Rows map one by one in input order, so a week of seven rows yields a new List of
            // seven; a null row becomes a null entry.
            var models = wcfModels.Select(m => m.ToCoreModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryResponseDay ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryResponseDay coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryResponseDay();

            // Mirrors ToCoreModel member for member, so converting a row to core and back copies
            // the same three values each way.
            wcfModel.Date = coreModel.Date;
            wcfModel.ConnectionDuration = coreModel.ConnectionDuration;
            wcfModel.ErrorEventCount = coreModel.ErrorEventCount;

            return wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryResponseDay> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryResponseDay> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            var models = coreModels.Select(m => m.ToWcfModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryResponseDay> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnectionQuerySummaryResponseDay> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnectionQuerySummaryResponseDay>();

            wcfModel.TotalCount = coreModel.TotalCount;
            // Entries must be non-null, because Select runs on it unchecked; the converted rows
            // are collected into an array.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
