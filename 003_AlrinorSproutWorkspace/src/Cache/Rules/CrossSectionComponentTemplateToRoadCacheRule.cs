/*
 * Builds a lookup from each cross-section component template to the roads whose cross sections use
 * it, reading roads from a supplied delegate on every rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
  [Serializable]
  internal sealed class CrossSectionComponentTemplateToRoadCacheRule :
    MultiLookupCacheRuleBase<ICrossSectionComponentTemplate, Road>
  {
      internal CrossSectionComponentTemplateToRoadCacheRule(QueryCache queryCache, Func<IEnumerable<Road>> provider)
          : base(queryCache, EntityIdComparer<ICrossSectionComponentTemplate>.Instance)
      {
          this.provider = provider;
      }

    [NonSerialized]
    private readonly Func<IEnumerable<Road>> provider;

    protected override IDictionary<ICrossSectionComponentTemplate, ISet<Road>> CreateLookup()
    {
      var result = this.InstantiateLookup();
      // Roads with no cross sections are skipped before flattening, and WhereNotNull drops null
      // components.
      foreach (var item in this.provider().Where(ig => ig.CrossSections.Count > 0))
      {
        foreach (var component in item.CrossSections.SelectMany(cs => cs.Components).WhereNotNull())
        {
          // Components without a template add nothing; a road whose two components share template
          // T is added twice to the same set under key T.
          if (component.Template != null)
            result.Add(component.Template, a => new EntitySet<Road>(), item);
        }
      }
      return result;
    }
  }
}
