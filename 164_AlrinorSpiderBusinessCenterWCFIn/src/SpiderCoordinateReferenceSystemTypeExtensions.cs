/*
 * Maps between the WCF and core SpiderCoordinateReferenceSystemType enums by direct casts, for
 * single values and for lists.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class SpiderCoordinateReferenceSystemTypeExtensions
	{
		#region SpiderCoordinateReferenceSystemType

		/// <summary>
		/// The unqualified parameter type resolves to the WCF enum, because the enclosing
		/// WCFInterfaces namespace is searched before the namespace brought in by the using
		/// directive.
		/// </summary>
		public static BusinessCenter.Core.Model.SpiderCoordinateReferenceSystemType ToCoreModel(this SpiderCoordinateReferenceSystemType wcfModel)
		{
			// The cast keeps the underlying number, not the member name, and never throws. Both
			// enums must therefore keep matching numeric values, and a number with no member on
			// the other side passes through as an unnamed value.
			return (BusinessCenter.Core.Model.SpiderCoordinateReferenceSystemType)wcfModel;
		}

		public static IList<BusinessCenter.Core.Model.SpiderCoordinateReferenceSystemType> ToCoreModel(this IList<SpiderCoordinateReferenceSystemType> wcfModels)
		{
			if (wcfModels == null) return null;

			return wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static SpiderCoordinateReferenceSystemType ToWcfModel(this BusinessCenter.Core.Model.SpiderCoordinateReferenceSystemType coreModel)
		{
			return (SpiderCoordinateReferenceSystemType)coreModel;
		}

		public static IList<SpiderCoordinateReferenceSystemType> ToWcfModel(this IList<BusinessCenter.Core.Model.SpiderCoordinateReferenceSystemType> coreModels)
		{
			if (coreModels == null) return null;

			return coreModels.Select(m => m.ToWcfModel()).ToList();
		}

		#endregion SpiderCoordinateReferenceSystemType
	}
}
