/*
 * Maps NTRIP caster settings between the WCF contract and the core model by building a new object
 * and copying PortNo and HostName. The single-item mappers return null for null input, and the
 * list mappers map each element, so a null element stays null. The MultipleResult mapper wraps the
 * converted entries in an array.
 */
using System.Collections.Generic;
using System.Linq;
using coreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class NtripCasterSettingsExtensions
	{
		public static coreModel.NtripCasterSettings ToCoreModel(this NtripCasterSettings wcfModel)
		{
			if (wcfModel == null) return null;
			return new coreModel.NtripCasterSettings() {
				PortNo = wcfModel.PortNo,
				HostName = wcfModel.HostName,
			};
		}

		public static IList<coreModel.NtripCasterSettings> ToCoreModel(this IList<NtripCasterSettings> wcfModels)
		{
			if (wcfModels == null) return null;
			return wcfModels.Select(m => m.ToCoreModel()).ToList();
		}

		public static NtripCasterSettings ToWcfModel(this coreModel.NtripCasterSettings coreModel)
		{
			if (coreModel == null) return null;
			return new NtripCasterSettings() {
				PortNo = coreModel.PortNo,
				HostName = coreModel.HostName,
			};
		}

		public static IList<NtripCasterSettings> ToWcfModel(this IList<coreModel.NtripCasterSettings> coreModels)
		{
			if (coreModels == null) return null;
			return coreModels.Select(m => m.ToWcfModel()).ToList();
		}

    public static MultipleResult<NtripCasterSettings> ToWcfModel(this coreModel.MultipleResult<coreModel.NtripCasterSettings> coreModel)
			{
			// TotalCount is copied rather than recounted, so it can differ from the number of
			// Entries.
			return coreModel == null ? null : new MultipleResult<NtripCasterSettings>
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};
		}
	}
}
