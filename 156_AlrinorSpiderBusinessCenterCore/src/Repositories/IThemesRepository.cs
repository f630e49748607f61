/*
 * Declares theme storage keyed by Guid, with the theme list and the active theme selected by a
 * nullable distribution channel id.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IThemesRepository
    {
        IList<Theme> GetThemes(int? distributionChannelId);

        void AddTheme(Theme theme);

        Theme GetTheme(Guid id);

        void UpdateTheme(Theme theme);

        Theme GetActiveTheme(int? distributionChannelId);
    }
}
