/*
 * Converts coordinate reference system records between the WCF and core classes of the same name,
 * singly, as lists and, for core paged results, toward WCF. Both namespaces hold a type called
 * SpiderCoordinateReferenceSystem, so every reference to it is namespace-qualified. The nullable
 * Type property is the only field not copied directly; it goes through the enum casts in
 * SpiderCoordinateReferenceSystemTypeExtensions.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class SpiderCoordinateReferenceSystemExtensions
	{
		#region SpiderCoordinateReferenceSystem

		public static BusinessCenter.Core.Model.SpiderCoordinateReferenceSystem ToCoreModel(this WCFInterfaces.SpiderCoordinateReferenceSystem wcfModel)
		{
			if (wcfModel == null) return null;

			var coreModel = new BusinessCenter.Core.Model.SpiderCoordinateReferenceSystem
			{
				Name = wcfModel.Name,
				Type = wcfModel.Type == null ? (BusinessCenter.Core.Model.SpiderCoordinateReferenceSystemType?)null : wcfModel.Type.Value.ToCoreModel(),
				AuthorityName = wcfModel.AuthorityName,
				AuthorityCode = wcfModel.AuthorityCode
			};

			return coreModel;
		}

		public static IList<BusinessCenter.Core.Model.SpiderCoordinateReferenceSystem> ToCoreModel(this IList<WCFInterfaces.SpiderCoordinateReferenceSystem> wcfModels)
		{
			if (wcfModels == null) return null;

			// Null elements become null entries, because the single-item overload returns null for
			// them.
			var coreModels = wcfModels.Select(m => m.ToCoreModel()).ToList();

			return coreModels;
		}

		public static WCFInterfaces.SpiderCoordinateReferenceSystem ToWcfModel(this BusinessCenter.Core.Model.SpiderCoordinateReferenceSystem coreModel)
		{
			if (coreModel == null) return null;

			var wcfModel = new WCFInterfaces.SpiderCoordinateReferenceSystem
			{
				Name = coreModel.Name,
				Type = coreModel.Type == null ? (SpiderCoordinateReferenceSystemType?)null : coreModel.Type.Value.ToWcfModel(),
				AuthorityName = coreModel.AuthorityName,
				AuthorityCode = coreModel.AuthorityCode
			};

			return wcfModel;
		}

		public static IList<WCFInterfaces.SpiderCoordinateReferenceSystem> ToWcfModel(this IList<BusinessCenter.Core.Model.SpiderCoordinateReferenceSystem> coreModels)
		{
			if (coreModels == null) return null;

			var wcfModels = coreModels.Select(m => m.ToWcfModel()).ToList();

			return wcfModels;
		}

		public static MultipleResult<WCFInterfaces.SpiderCoordinateReferenceSystem> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SpiderCoordinateReferenceSystem> coreModel)
		{
			if (coreModel == null) return null;

			// Entries must not be null, since Select throws on a null source; the result array
			// holds one converted entry per input entry, in the same order.
			var wcfModel = new MultipleResult<WCFInterfaces.SpiderCoordinateReferenceSystem>()
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};

			return wcfModel;
		}

		#endregion SpiderCoordinateReferenceSystem
	}
}
