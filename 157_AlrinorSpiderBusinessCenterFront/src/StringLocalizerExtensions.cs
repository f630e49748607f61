using System.Globalization;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Microsoft.Extensions.Localization;

namespace Alrinor.Spider.BusinessCenter.Frontend
{
	/// <summary>
	/// IStringLocalizer.WithCulture, which the framework no longer has: the portal's localizer
	/// bound to the given culture.
	/// </summary>
	public static class StringLocalizerExtensions
	{
		public static IStringLocalizer WithCulture(this IStringLocalizer localizer, CultureInfo culture) =>
			SbcStringLocalizerFactory.WithCulture(localizer, culture);
	}
}
