/*
 * Collects the query cache's line styles into one entity collection holding a single style per
 * name, with names compared case-insensitively, so "Road" and "ROAD" collide.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
  [Serializable]
  internal sealed class LibraryLineStyleCacheRule : CollectionCacheRuleBase<LineStyle>
  {
    [NonSerialized]
    private readonly Func<IEnumerable<LineStyle>> provider;

    /// <summary>Line styles by name (one per name), read from the query cache's line styles.</summary>
    internal LibraryLineStyleCacheRule(QueryCache queryCache)
      : base(queryCache)
    {
      this.provider = () => queryCache.LineStyles;
    }

    protected override IEntityCollection<LineStyle> CreateCollection()
    {
      var dictionary = new Dictionary<string, LineStyle>((IEqualityComparer<string>)StringComparer.OrdinalIgnoreCase);
      foreach (LineStyle lineStyle in this.provider())
      {
        // On a repeated name, the merge keeps whichever style's source has DataFormat "Shp2Mdb",
        // the first argument if both do; otherwise it keeps the first only when its source's
        // Created is later, so a missing source or Created picks the second.
        dictionary.AddOrUpdate<string, LineStyle>(lineStyle.Name, lineStyle, (Func<LineStyle, LineStyle, LineStyle>)((e, v) =>
        {
          if (e.DataSource?.DataFormat == "Shp2Mdb")
            return e;
          if (v.DataSource?.DataFormat == "Shp2Mdb")
            return v;
          return e.DataSource?.Created > v.DataSource?.Created ? e : v;
        }));
      }
      return (IEntityCollection<LineStyle>)new Alrinor.Sprout.Model.EntityCollection<LineStyle>((IEnumerable<LineStyle>)dictionary.Values);
    }
  }
}
