/*
 * Builds a cache lookup from each setup to the image groups whose image stations use it. The image
 * groups are pulled from a supplied provider each time the lookup is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class SetupToImageGroupCacheRule : MultiLookupCacheRuleBase<ISetup, ImageGroup>
    {
        internal SetupToImageGroupCacheRule(QueryCache queryCache, Func<IEnumerable<ImageGroup>> provider)
            : base(queryCache, EntityIdComparer<ISetup>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Called on every CreateLookup, so the lookup reflects the groups present at that time. It
        /// is not stored when the rule is serialized.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<ImageGroup>> provider;

        protected override IDictionary<ISetup, ISet<ImageGroup>> CreateLookup()
        {
            var lookup = this.InstantiateLookup();
            foreach (var imageGroup in provider().Where(ig => ig.ImageStations.Count > 0))
            {
                // OfType keeps only SetupEntity instances, so null setups and other ISetup
                // implementations never become keys.
                foreach (var setupEntity in
                    imageGroup.ImageStations.Select(imageStation => imageStation.Setup).OfType<SetupEntity>())
                {
                    lookup.Add(
                        setupEntity,
                        _ => new EntitySet<ImageGroup>(),
                        imageGroup);
                }
            }

            return lookup;
        }
    }
}
