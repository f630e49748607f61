/*
 * Builds a lookup from each image group to the MvsTrajectory objects whose images belong to it,
 * reading trajectories from a supplied delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;


namespace Alrinor.Sprout.Workspace.Cache.Rules
{
  [Serializable]
  internal sealed class ImageGroupToMvsTrajectoriesCacheRule :
    MultiLookupCacheRuleBase<IImageGroup, MvsTrajectory>
  {
      internal ImageGroupToMvsTrajectoriesCacheRule(QueryCache queryCache, Func<IEnumerable<MvsTrajectory>> provider)
          : base(queryCache, EntityIdComparer<IImageGroup>.Instance)
      {
          this.provider = provider;
      }

    [NonSerialized]
    private readonly Func<IEnumerable<MvsTrajectory>> provider;

    protected override IDictionary<IImageGroup, ISet<MvsTrajectory>> CreateLookup()
    {
      var result = this.InstantiateLookup();
      // Trajectories without images are skipped.
      foreach (var item in this.provider().Where(ig => ig.Images.Count > 0))
      {
        foreach (var image in item.Images.WhereNotNull())
          foreach (var group in this.QueryCache.ImageToImageGroup[image])
            result.Add(group, a => new EntitySet<MvsTrajectory>(), item);
      }
      return result;
    }
  }
}
