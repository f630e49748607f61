using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools;
using Alrinor.Spider.BusinessCenter.Infrastructure.Mappings;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    /// <summary>
    /// Repository for managing themes from persistence
    /// </summary>
    internal sealed class EFThemesRepository : EFBaseRepository, IThemesRepository
    {
        /// <summary>
        /// Both dependencies go straight to the base repository, which opens the contexts used
        /// below.
        /// </summary>
        public EFThemesRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
            : base(sbcContextProvider, dateProvider)
        {
        }

        /// <summary>
        /// A null channel selects the main themes only and appends no base theme. For a channel,
        /// the list holds the channel's themes plus the active main theme, when one exists.
        /// </summary>
        IList<Theme> IThemesRepository.GetThemes(int? distributionChannelId)
        {
            using (SbcDbContext dbContext = OpenContext(true))
            {
                var themes = dbContext.Themes
                    .Include(x => x.ThemeValue)
                    .Where(x => x.DistributionChannelId == distributionChannelId)
                    .ToList();
                // if the customer uses it's own distribution channel, load the active spider theme as base, to use it as fallback for unset theme values
                if (distributionChannelId.HasValue)
                {
                    // Load Spider theme as fallback for unset theme values.
                    var spiderBaseTheme = dbContext.Themes
                        .Include(x => x.ThemeValue)
                        .FirstOrDefault(t => t.DistributionChannelId == null && t.IsActive);
                    if (spiderBaseTheme != null)
                    {
                        spiderBaseTheme.IsDefault = true; // Mark as base theme, to be excluded when enumerating themes.
                        themes.Add(spiderBaseTheme);
                    }
                }

                return themes;
            }
        }

        Theme IThemesRepository.GetTheme(Guid id)
        {
            using (SbcDbContext dbContext = OpenContext(true))
            {
                var loaded = dbContext.Themes
                    .Include(x => x.ThemeValue)
                    .FirstOrDefault(t => t.Id == id);

                return loaded;
            }
        }

        /// <summary>
        /// Returns null when nothing is active for the channel, and also when a channel falls back
        /// and the main channel has no active theme either.
        /// </summary>
        Theme IThemesRepository.GetActiveTheme(int? distributionChannelId)
        {
            using (SbcDbContext dbContext = OpenContext(true))
            {
                var loaded = dbContext.Themes
                    .Include(x => x.ThemeValue)
                    .FirstOrDefault(t => t.DistributionChannelId == distributionChannelId && t.IsActive);
                if (distributionChannelId.HasValue && loaded == null)
                {
                    // Customer distribution channel is available but has no dedicated themes, load Spider theme as fallback instead.
                    loaded = dbContext.Themes
                    .Include(x => x.ThemeValue)
                    .FirstOrDefault(t => t.DistributionChannelId == null && t.IsActive);
                }

                return loaded;
            }
        }

        void IThemesRepository.AddTheme(Theme theme)
        {
            using (SbcDbContext dbContext = OpenContext())
            {
                // The mapping runs before any deactivation. A single SaveChanges then writes both
                // the deactivation and the insert together.
                var entity = theme.ToEntityModel(null, dbContext);
                if (theme.IsActive)
                {
                    // Only one theme can be active per distribution channel at any given time.
                    // Adding a new active theme will therefore disable any existing active theme first.
                    UpdateExistingActiveTheme(dbContext, theme.DistributionChannelId);
                }

                dbContext.Themes.Add(entity);
                dbContext.SaveChanges();
            }
        }

        void IThemesRepository.UpdateTheme(Theme theme)
        {
            using (SbcDbContext dbContext = OpenContext())
            {
                var loaded = dbContext.Themes
                    .Include(x => x.ThemeValue)
                    .FirstOrDefault(t => t.Id == theme.Id);
                // An unknown id is ignored silently and nothing is saved.
                if (loaded == null)
                {
                    return;
                }

                // The channel is taken from the incoming theme, not from the stored one.
                if (theme.IsActive)
                {
                    // Only one theme can be active per distribution channel at any given time.
                    // Activating an existing theme will therefore invalidate any other existing active theme first.
                    UpdateExistingActiveTheme(dbContext, theme.DistributionChannelId);
                }

                theme.ToEntityModel(loaded, dbContext);
                dbContext.SaveChanges();
            }
        }

        private static void UpdateExistingActiveTheme(SbcDbContext dbContext, int? distributionChannelId)
        {
            // Only the first active theme found is switched off. The change is only tracked here
            // and is persisted by the caller's SaveChanges.
            var existingActiveTheme = dbContext.Themes.FirstOrDefault(x => x.IsActive && x.DistributionChannelId == distributionChannelId);
            if (existingActiveTheme != null)
            {
                existingActiveTheme.IsActive = false;
            }
        }
    }
}
