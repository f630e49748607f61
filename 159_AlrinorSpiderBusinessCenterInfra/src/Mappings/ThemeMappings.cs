using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Mappings
{
    internal static class ThemeMappings
    {
        /// <summary>
        /// Fills the given stored theme, or a new one when it is null, from the theme; the stored
        /// values are replaced by the theme's values.
        /// </summary>
        internal static Theme ToEntityModel(this Theme theme, Theme entity, SbcDbContext dbContext)
        {
            if (entity == null)
            {
                entity = new Theme { Id = theme.Id == Guid.Empty ? Guid.NewGuid() : theme.Id };
            }
            else if (entity.ThemeValue != null)
            {
                dbContext.Set<ThemeValues>().RemoveRange(entity.ThemeValue);
            }

            entity.IsDefault = theme.IsDefault;
            entity.IsActive = theme.IsActive;
            entity.DistributionChannelId = theme.DistributionChannelId;
            entity.ThemeValue = (theme.ThemeValue ?? Enumerable.Empty<ThemeValues>())
                .Select(v => new ThemeValues { ThemeId = entity.Id, Key = v.Key, Value = v.Value })
                .ToList();
            return entity;
        }
    }
}
