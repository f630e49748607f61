/*
 * Converts site-to-cell link records between WCF and core models. Each conversion copies both ids
 * and passes the linked site and cell to their own converters. The cell converter in turn converts
 * that cell's SiteCells, so each call follows whatever the links reach. Null inputs give null, and
 * the list and multiple-result overloads map entries one by one.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class CellsXSitesExtensions
    {		
        public static BusinessCenter.Core.Model.CellsXSites ToCoreModel(this CellsXSites wcfModel)
        {
            if (wcfModel == null)
                return null;
            // The link keeps both the raw ids and the converted objects. A null Cell converts to
            // null through CellExtensions, leaving CellId as the only trace of that side.
            return new BusinessCenter.Core.Model.CellsXSites
            {
                SiteId = wcfModel.SiteId,
                Site = wcfModel.Site.ToCoreModel(),
                CellId = wcfModel.CellId,
                Cell = wcfModel.Cell.ToCoreModel()
            };
        }

        public static IList<BusinessCenter.Core.Model.CellsXSites> ToCoreModel(this IList<CellsXSites> wcfModels)
        {
            if (wcfModels == null) 
                return null;
            // Order is kept, and null entries stay null entries in the result.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		
        public static CellsXSites ToWcfModel(this BusinessCenter.Core.Model.CellsXSites coreModel)
        {
            if (coreModel == null)
                return null;
            return new CellsXSites
            {
                SiteId = coreModel.SiteId,
                Site = coreModel.Site.ToWcfModel(),
                CellId = coreModel.CellId,
                Cell = coreModel.Cell.ToWcfModel()
            };
        }

        public static IList<CellsXSites> ToWcfModel(this IList<BusinessCenter.Core.Model.CellsXSites> coreModels)
        {
            if (coreModels == null) 
                return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<CellsXSites> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.CellsXSites> coreModel)
        {
            // Entries become an array in the same order, and TotalCount is copied rather than
            // derived from the number of entries.
            return coreModel == null ? null : new MultipleResult<CellsXSites> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
