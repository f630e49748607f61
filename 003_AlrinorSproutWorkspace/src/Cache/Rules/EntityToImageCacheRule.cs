/*
 * Indexes images by the entities that own them. CreateLookup pulls images from the provider given
 * at construction and files each one under every owner, so an image owned by A and B lands in both
 * sets.
 */
namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;

    /// <inheritdoc />
    [Serializable]
    internal sealed class EntityToImageCacheRule : MultiLookupCacheRuleBase<IEntity, Image>
    {
        internal EntityToImageCacheRule(QueryCache queryCache, Func<IEnumerable<Image>> provider)
            : base(queryCache, EntityIdComparer<IEntity>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized with the rule, so a deserialized instance holds null here.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<Image>> provider;

        /// <inheritdoc />
        protected override IDictionary<IEntity, ISet<Image>> CreateLookup()
        {
            Dictionary<IEntity, ISet<Image>> lookup = this.InstantiateLookup();

            // Images whose Owners is null are skipped before their owners are read.
            foreach (Image image in this.provider().Where(i => i.Owners != null))
            {
                foreach (IEntity owner in ImageExtensions.Owners(image))
                {
                    lookup.Add(owner, a => new EntitySet<Image>(), image);
                }
            }

            return lookup;
        }
    }
}
