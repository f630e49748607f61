// Stands in for the Spider server's UAM admin service: the corporate design themes, from the same
// in-memory store (see InMemoryUAMAdminService.cs). The store holds the installation's default
// theme (active, plain colours, a blank banner) and the themes added and updated, global ones and
// those of a distribution channel; one theme is active per channel (and one globally).
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using ThemeKeys = Alrinor.Spider.BusinessCenter.Core.Model.ThemeKeys;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		/// <summary>
		/// A blank 1x1 PNG, the default theme's banner.
		/// </summary>
		private const string BlankBanner = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=";

		private readonly List<Theme> _themes = new List<Theme>
		{
			new Theme
			{
				Id = Guid.NewGuid(), IsDefault = true, IsActive = true,
				ThemeValues = ThemeKeys.Keys.ToDictionary(k => k, k => k == ThemeKeys.BannerKey ? BlankBanner
					: k == ThemeKeys.LoginPageCSSBox || k == ThemeKeys.UserPortalCSSBox ? ""
					: k.EndsWith("Background") ? "#ffffff" : k == ThemeKeys.NavigationSelectedKey ? "#666666" : "#000000")
			}
		};

		/// <summary>
		/// The global themes for no channel; for a channel, its own themes and the active global
		/// theme as its base (marked default).
		/// </summary>
		public IList<Theme> GetThemes(int? distributionChannelId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var themes = _themes.Where(x => x.DistributionChannelId == distributionChannelId).Select(Copy).ToList();
				if (distributionChannelId.HasValue)
				{
					var baseTheme = Copy(ActiveTheme(null));
					baseTheme.IsDefault = true;
					themes.Add(baseTheme);
				}
				return themes;
			}
		}

		/// <summary>
		/// The channel's active theme, else the active global one, else the default theme.
		/// </summary>
		public Theme GetActiveTheme(int? distributionChannelId)
		{
			lock (_lock) return Copy(ActiveTheme(distributionChannelId));
		}

		public void AddTheme(Theme theme, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (theme.IsActive) Deactivate(theme.DistributionChannelId);
				_themes.Add(Copy(theme));
			}
		}

		/// <summary>
		/// An unknown theme is not stored.
		/// </summary>
		public void UpdateTheme(Theme theme, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var index = _themes.FindIndex(x => x.Id == theme.Id);
				if (index < 0) return;
				if (theme.IsActive) Deactivate(theme.DistributionChannelId);
				_themes[index] = Copy(theme);
			}
		}

		private Theme ActiveTheme(int? distributionChannelId)
		{
			lock (_lock)
				return _themes.FirstOrDefault(x => x.DistributionChannelId == distributionChannelId && x.IsActive)
					?? _themes.FirstOrDefault(x => x.DistributionChannelId == null && x.IsActive) ?? _themes.First(x => x.IsDefault);
		}

		private void Deactivate(int? distributionChannelId)
		{
			foreach (var theme in _themes.Where(x => x.DistributionChannelId == distributionChannelId)) theme.IsActive = false;
		}
	}
}
