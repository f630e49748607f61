/*
 * Builds a cached lookup from each image to the image groups that contain it. It flattens every
 * group's stations into their images and files the group under each non-null image, so an image
 * found in two groups maps to both.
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
    internal sealed class ImageToImageGroupCacheRule : MultiLookupCacheRuleBase<IImage, ImageGroup>
    {
        internal ImageToImageGroupCacheRule(QueryCache queryCache, Func<IEnumerable<ImageGroup>> provider)
            : base(queryCache, EntityIdComparer<IImage>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized, so a deserialized rule holds a null provider.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<ImageGroup>> provider;

        protected override IDictionary<IImage, ISet<ImageGroup>> CreateLookup()
        {
            var lookup = InstantiateLookup();
            // Groups with no stations contribute nothing and are skipped before their images are
            // read.
            foreach (var imageGroup in provider().Where(ig => ig.ImageStations.Count > 0))
            {
                foreach (var image in imageGroup.ImageStations.SelectMany(imageStation => imageStation.Images).WhereNotNull())
                {
                    lookup.Add(image, _ => new EntitySet<ImageGroup>(), imageGroup);
                }
            }
            return lookup;
        }
    }
}
