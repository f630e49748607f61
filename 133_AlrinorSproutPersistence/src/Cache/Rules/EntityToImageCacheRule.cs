/*
 * Maps each entity to the images whose camera metadata item refers to it. All images are loaded
 * from the session and grouped by their first metadata item in the camera metadata context.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Persistence.Cache.Rules
{
    internal sealed class EntityToImageCacheRule : MultiLookupCacheRuleBase<IEntity, Image>
    {
        protected override IDictionary<IEntity, ISet<Image>> CreateLookup()
        {
            // An image with no camera metadata item gets a null key, and so does one whose item is
            // not an entity. Such groups fail the IEntity test and are dropped, so those images
            // appear under no key.
            return this.GetSession()
                .FindEntities<Image>()
                .GroupBy(image => image.MetaDataItems.FirstOrDefault(item => item.Context == Context.CameraMetadata) as IMetadataProvider)
                .Where(grouping => grouping.Key is IEntity)
                .ToDictionary(grouping => grouping.Key as IEntity, grouping => grouping.ToSet());
        }
    }
}
