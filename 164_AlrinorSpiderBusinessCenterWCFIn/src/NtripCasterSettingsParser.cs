/*
 * Parses caster settings with the core model's parsers and hands the result to ToWcfModel, which
 * turns a null parse result into null.
 */
using coreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class NtripCasterSettingsParser
	{
		public static NtripCasterSettings Parse(string hostname, string portStr)
		{
			var coreObj = coreModel.NtripCasterSettings.Parse(hostname, portStr);
			return coreObj.ToWcfModel();
		}

		public static NtripCasterSettings Parse(string value)
		{
			var coreObj = coreModel.NtripCasterSettings.Parse(value);
			return coreObj.ToWcfModel();
		}
	}
}
