/*
 * Converts cells between WCF contract objects and core model objects in both directions. Each
 * conversion builds a new object, copies ids and names directly, and hands the master site, its
 * backing, the auxiliary sites, the cluster and the site cells to their own conversion extensions,
 * so one call converts everything the cell reaches. List overloads map element by element, and a
 * core multiple result becomes a WCF result whose entries are an array.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class CellExtensions
    {		
        public static BusinessCenter.Core.Model.Cell ToCoreModel(this Cell wcfModel)
        {
            if (wcfModel == null)
                return null;
            // Id fields such as MasterSiteId and ClusterId are copied next to the converted
            // navigation objects, and nothing here checks that the ids and the objects agree.
            return new BusinessCenter.Core.Model.Cell
            {
                Id = wcfModel.Id,
                CellId = wcfModel.CellId,
                CellName = wcfModel.CellName,
                MasterSiteBacking = wcfModel.MasterSiteBacking.ToCoreModel(),
                MasterSite = wcfModel.MasterSite.ToCoreModel(),
                AuxiliarySites = wcfModel.AuxiliarySites.ToCoreModel(),
                ClusterId = wcfModel.ClusterId,
                AuxiliarySiteIds = wcfModel.AuxiliarySiteIds,
                MasterSiteId = wcfModel.MasterSiteId,
                Cluster = wcfModel.Cluster.ToCoreModel(),
                SiteCells = wcfModel.SiteCells.ToCoreModel()
            };
        }

        public static IList<BusinessCenter.Core.Model.Cell> ToCoreModel(this IList<Cell> wcfModels)
        {
            if (wcfModels == null) 
                return null;
            // Each element goes through the single-cell converter in order, so a null cell in the
            // list stays a null cell in the result.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		
        public static Cell ToWcfModel(this BusinessCenter.Core.Model.Cell coreModel)
        {
            if (coreModel == null)
                return null;
            return new Cell
            {
                Id = coreModel.Id,
                CellId = coreModel.CellId,
                CellName = coreModel.CellName,
                MasterSiteBacking = coreModel.MasterSiteBacking.ToWcfModel(),
                MasterSite = coreModel.MasterSite.ToWcfModel(),
                AuxiliarySites = coreModel.AuxiliarySites.ToWcfModel(),
                ClusterId = coreModel.ClusterId,
                AuxiliarySiteIds = coreModel.AuxiliarySiteIds,
                MasterSiteId = coreModel.MasterSiteId,
                Cluster = coreModel.Cluster.ToWcfModel(),
                SiteCells = coreModel.SiteCells.ToWcfModel()
            };
        }

        public static IList<Cell> ToWcfModel(this IList<BusinessCenter.Core.Model.Cell> coreModels)
        {
            if (coreModels == null) 
                return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<Cell> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Cell> coreModel)
        {
            // TotalCount is passed through as given rather than counted from Entries, so a result
            // holding 10 entries can report a total of 250. A null Entries makes Select throw
            // ArgumentNullException.
            return coreModel == null ? null : new MultipleResult<Cell> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
