/*
 * Converts XposRinexRequestType between the WCF and core enums by casting the underlying value,
 * for single values and for lists; a null list maps to null.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class XposRinexRequestTypeExtensions
	{
		public static CoreModel.XposRinexRequestType ToCoreModel(this XposRinexRequestType wcfModel)
		{
		    // Members correspond by number, not by name; a value with no matching member is
		    // carried through unchanged rather than rejected.
		    return (CoreModel.XposRinexRequestType)wcfModel;
		}

        public static IList<CoreModel.XposRinexRequestType> ToCoreModel(this IList<XposRinexRequestType> wcfModels)
		{
		    return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

		public static XposRinexRequestType ToWcfModel(this CoreModel.XposRinexRequestType coreModel)
		{
		    return (XposRinexRequestType)coreModel;
		}

		public static IList<XposRinexRequestType> ToWcfModel(this IList<CoreModel.XposRinexRequestType> coreModels)
		{
		    return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }
	}
}
