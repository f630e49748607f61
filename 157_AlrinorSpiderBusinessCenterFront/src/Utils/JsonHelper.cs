using System;
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	/// <summary>
	/// JSON for page scripts.
	/// </summary>
	public static class JsonHelper
	{
		public static string ToJson(this object value) => JsonConvert.SerializeObject(value);

		/// <summary>
		/// Now as JavaScript time: milliseconds since 1970-01-01 UTC.
		/// </summary>
		public static long GetJsNow() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}
}
