/*
 * Converts XposConnectivityResultStatus values between the WCF and core enums by numeric cast,
 * singly or as lists; a null list gives null.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class XposConnectivityResultStatusExtensions
    {
		public static CoreModel.XposConnectivityResultStatus ToCoreModel(this XposConnectivityResultStatus wcfModel)
		{
		    // The cast matches members by underlying value, not by name, so both enums must keep
		    // the same numbers; a value with no matching member passes through without error.
		    return (CoreModel.XposConnectivityResultStatus)wcfModel;
		}

		public static IList<CoreModel.XposConnectivityResultStatus> ToCoreModel(this IList<XposConnectivityResultStatus> wcfModels)
		{
		    return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

		public static XposConnectivityResultStatus ToWcfModel(this CoreModel.XposConnectivityResultStatus coreModel)
		{
		    return (XposConnectivityResultStatus)coreModel;
		}

		public static IList<XposConnectivityResultStatus> ToWcfModel(this IList<CoreModel.XposConnectivityResultStatus> coreModels)
		{
		    return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }
	}
}
