using System.Collections.Generic;
using System.Linq;
using coreModel = Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class PolygonStatusExtensions
	{
		/// <summary>
		/// This maps to the core Dtos namespace rather than BusinessCenter.Core.Model; the value-based cast
		/// depends on both enums sharing numeric values.
		/// </summary>
		public static coreModel.PolygonStatus ToCoreModel(this PolygonStatus wcfModel)
		{
			// An unmatched value is not rejected; it passes through as an undefined enum value.
			return (coreModel.PolygonStatus)wcfModel;
		}

		public static IList<coreModel.PolygonStatus> ToCoreModel(this IList<PolygonStatus> wcfModels)
		{
			if (wcfModels == null) return null;
			return wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static PolygonStatus ToWcfModel(this coreModel.PolygonStatus coreModel)
		{
			return (PolygonStatus)coreModel;
		}

		public static IList<PolygonStatus> ToWcfModel(this IList<coreModel.PolygonStatus> coreModels)
		{
			if (coreModels == null) return null;
			return coreModels.Select(m => m.ToWcfModel()).ToList();
		}
	}
}
