/*
 * Converts DeviceType between the WCF and Core enums by casting the underlying numeric value, so
 * members match by number, not by name. A number with no named member in the target passes through
 * without error. The list overloads map null to null and cast each element.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class DeviceTypeExtensions
	{
		public static BusinessCenter.Core.Model.DeviceType ToCoreModel(this DeviceType wcfModel)
		{
			return (BusinessCenter.Core.Model.DeviceType)wcfModel;
		}

		public static IList<BusinessCenter.Core.Model.DeviceType> ToCoreModel(this IList<DeviceType> wcfModels)
		{
			return wcfModels == null
			           ? null
			           : wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static DeviceType ToWcfModel(this BusinessCenter.Core.Model.DeviceType coreModel)
		{
			return (DeviceType)coreModel;
		}

		public static IList<DeviceType> ToWcfModel(this IList<BusinessCenter.Core.Model.DeviceType> coreModels)
		{
			return coreModels == null
			           ? null
			           : coreModels.Select(m => m.ToWcfModel()).ToList();
		}
	}
}
