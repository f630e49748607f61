using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.Frontend
{
	/// <summary>
	/// The localized texts: one "{language}.json" file (key to text) per language in each of the
	/// localization directories.
	/// </summary>
	public static class LocalizationHelper
	{
		public static IList<string> AdditionalDirectories { get; } = new List<string>();

		public static IEnumerable<string> GetInstalledLanguages() =>
			AdditionalDirectories.Where(Directory.Exists)
				.SelectMany(d => Directory.GetFiles(d, "*.json"))
				.Select(Path.GetFileNameWithoutExtension)
				.Distinct(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// The texts of one language; a key in a later directory replaces the same key of an
		/// earlier one.
		/// </summary>
		public static IDictionary<string, string> LoadTexts(string language)
		{
			var texts = new Dictionary<string, string>(StringComparer.Ordinal);
			foreach (var file in AdditionalDirectories.Select(d => Path.Combine(d, language + ".json")).Where(File.Exists))
			{
				foreach (var pair in JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)))
					texts[pair.Key] = pair.Value;
			}
			return texts;
		}
	}
}
