/*
 * Builds a dictionary that maps each area found among the catalog's features to the set of
 * surfaces that area reports.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Persistence.Cache.Rules
{
	/// <summary>
	/// Area to surface cache rule.
	/// </summary>
	internal sealed class AreaToSurfaceCacheRule : MultiLookupCacheRuleBase<IArea, Surface>
	{
		/// <summary>
		/// The primary cache lookup for the rule.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override IDictionary<IArea, ISet<Surface>> CreateLookup()
		{
            var context = (IEntityCollection<IFeature>) CacheController.Catalog.Get<IFeature>();            

		    var multilookup = new Dictionary<IArea, ISet<Surface>>();

		    foreach (var item in context)
		    {
		        // Features that are not areas are skipped, so non-area features never become keys.
		        var area = item as IArea;
		        if (area == null)
		            continue;

		        var surfaces = area.GetSurfaces();
		        // Add throws if an equal area key is already present, so each area may appear only
		        // once in the feature collection.
		        multilookup.Add(area, surfaces);

		    }            

            return multilookup;
		}
	}
}
