/*
 * Converts PasswordResetResult values between the WCF contract and the core model by explicit
 * cast, and converts lists by casting each element.
 */
using System.Collections.Generic;
using System.Linq;
using coreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class PasswordResetResultExtensions
	{
		public static coreModel.PasswordResetResult ToCoreModel(this PasswordResetResult wcfModel)
		{
			// There is no null check here; the list overloads return null, but only for a null
			// list.
			return (coreModel.PasswordResetResult)wcfModel;
		}

		public static IList<coreModel.PasswordResetResult> ToCoreModel(this IList<PasswordResetResult> wcfModels)
		{
			if (wcfModels == null) return null;
			return wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static PasswordResetResult ToWcfModel(this coreModel.PasswordResetResult coreModel)
		{
			return (PasswordResetResult)coreModel;
		}

		public static IList<PasswordResetResult> ToWcfModel(this IList<coreModel.PasswordResetResult> coreModels)
		{
			if (coreModels == null) return null;
			return coreModels.Select(m => m.ToWcfModel()).ToList();
		}
	}
}
