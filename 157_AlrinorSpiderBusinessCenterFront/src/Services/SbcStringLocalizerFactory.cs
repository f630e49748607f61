/*
 * Serves localized strings from one shared cache of text tables, one table per two-letter
 * language, each loaded once through LocalizationHelper.LoadTexts. Both Create overloads return a
 * localizer tied to no culture, so each lookup follows the current UI culture at that moment.
 * WithCulture makes a localizer fixed to one culture that still uses the same cache. A lookup
 * tries the language's table, then the "en" table, and otherwise returns the key itself flagged as
 * not found.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Extensions.Localization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	/// <summary>
	/// One localizer for the whole portal, reading the texts of the current UI language, falling
	/// back to English and then to the key itself.
	/// </summary>
	internal sealed class SbcStringLocalizerFactory : IStringLocalizerFactory
	{
		/// <summary>
		/// Language codes are matched without case, so "EN" and "en" share one table; under
		/// contention GetOrAdd may run the loader more than once, but only one result is kept.
		/// </summary>
		private readonly ConcurrentDictionary<string, IDictionary<string, string>> _texts = new ConcurrentDictionary<string, IDictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		public IStringLocalizer Create(Type resourceSource) => new SbcStringLocalizer(this, null);

		public IStringLocalizer Create(string baseName, string location) => new SbcStringLocalizer(this, null);

		private IDictionary<string, string> Texts(string language) => _texts.GetOrAdd(language, LocalizationHelper.LoadTexts);

		private sealed class SbcStringLocalizer : IStringLocalizer
		{
			internal readonly SbcStringLocalizerFactory _factory;
			private readonly CultureInfo _culture;

			public SbcStringLocalizer(SbcStringLocalizerFactory factory, CultureInfo culture)
			{
				_factory = factory;
				_culture = culture;
			}

			private string Language => (_culture ?? CultureInfo.CurrentUICulture).TwoLetterISOLanguageName;

			public LocalizedString this[string name]
			{
				get
				{
					// Example: UI culture de-CH gives "de"; a key missing from "de" but present in
					// "en" returns the English text with ResourceNotFound false, and a key in
					// neither returns the key as its value with ResourceNotFound true.
					if (_factory.Texts(Language).TryGetValue(name, out var text) || _factory.Texts("en").TryGetValue(name, out text))
						return new LocalizedString(name, text, false);
					return new LocalizedString(name, name, true);
				}
			}

			public LocalizedString this[string name, params object[] arguments]
			{
				get
				{
					var format = this[name];
					// When the key is not found, the key itself is used as the format string; an
					// unfixed localizer formats numbers and dates with CurrentCulture, not
					// CurrentUICulture.
					return new LocalizedString(name, string.Format(_culture ?? CultureInfo.CurrentCulture, format.Value, arguments), format.ResourceNotFound);
				}
			}

			/// <summary>
			/// Lists only the current language's table, without English entries for keys it lacks.
			/// </summary>
			public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) =>
				_factory.Texts(Language).Select(x => new LocalizedString(x.Key, x.Value, false));
		}

		/// <summary>
		/// Any localizer that is not of this type is returned unchanged.
		/// </summary>
		internal static IStringLocalizer WithCulture(IStringLocalizer localizer, CultureInfo culture) =>
			localizer is SbcStringLocalizer sbc ? new SbcStringLocalizer(sbc._factory, culture) : localizer;
	}
}
