using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
	/// <summary>
	/// The converter handles reading and writing, so JsonObject matters only if the converter is
	/// bypassed.
	/// </summary>
	[JsonConverter(typeof(SbcJsonPropertyConverter))]
	[Newtonsoft.Json.JsonObject]
	public sealed class SbcJsonProperty<T>
	{
		/// <summary>
		/// Expected to be Undefined or Null; any other value is stored as given.
		/// </summary>
		public SbcJsonProperty(SbcJsonPropertyType specialType) // either null or undefined
		{
			Value = default(T);
			Type = specialType;
		}

		/// <summary>
		/// Leaves the instance Invalid; writing it throws in the converter.
		/// </summary>
		public SbcJsonProperty()
		{
			Value = default(T);
			Type = SbcJsonPropertyType.Invalid;
		}

		public T Value { get; }

		public SbcJsonPropertyType Type { get; }

		/// <summary>
		/// Newtonsoft's ShouldSerialize convention, used only when the converter does not handle
		/// serialisation.
		/// </summary>
		internal bool ShouldSerializeValue() => Type == SbcJsonPropertyType.Value;
	}

	public enum SbcJsonPropertyType
	{
		/// <summary>
		/// Zero is Invalid, so default(SbcJsonPropertyType) never counts as a real state.
		/// </summary>
		Invalid = 0,
		Undefined,
		Null,
		Value
	}
}
