/*
 * Ties SbcJsonProperty<T> to SbcJsonPropertyConverter and defines its four states, with Invalid as
 * the default.
 */
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
	[JsonConverter(typeof(SbcJsonPropertyConverter))]
	[Newtonsoft.Json.JsonObject]
	public sealed partial class SbcJsonProperty<T>
	{
		public SbcJsonProperty()
		{
			bt = default(T);
			// A parameterless instance starts Invalid, which the converter refuses to write.
			Type = SbcJsonPropertyType.Invalid;
		}

		internal bool ShouldSerializeValue() => Type == SbcJsonPropertyType.Value;
	}

	public enum SbcJsonPropertyType
	{
		Invalid = 0,
		Undefined,
		Null,
		Value
	}
}
