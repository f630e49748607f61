/*
 * Builds a cache lookup from technical points to the image groups that reference them, either
 * through stereo pairs or through MVS ground control and verification points. Two constructor
 * flags decide which of these sources are read. The image groups come from a provider invoked each
 * time the lookup is built, and points are matched with the comparer handed to the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class TechnicalPointToImageGroupCacheRule
        : MultiLookupCacheRuleBase<ITechnicalPoint, ImageGroup>
    {
        internal TechnicalPointToImageGroupCacheRule(QueryCache queryCache, Func<IEnumerable<ImageGroup>> provider, bool stereoPairApplication, bool mvsApplication)
            : base(queryCache, EntityIdComparer<ITechnicalPoint>.Instance)
        {
            this.provider = provider;
            this.stereoPairApplication = stereoPairApplication;
            this.mvsApplication = mvsApplication;
        }

        /// <summary>
        /// When false, MVS ground control and verification points add nothing, so the lookup can
        /// hold only stereo-pair entries.
        /// </summary>
        private readonly bool mvsApplication;

        [NonSerialized]
        private readonly Func<IEnumerable<ImageGroup>> provider;

        /// <summary>
        /// When false, stereo pairs are ignored. With both flags false, the lookup stays empty even
        /// though groups are still enumerated.
        /// </summary>
        private readonly bool stereoPairApplication;

        protected override IDictionary<ITechnicalPoint, ISet<ImageGroup>> CreateLookup()
        {
            var lookup = this.InstantiateLookup();
            // This filter keeps groups that have at least one possible source, regardless of the
            // flags. Sources excluded by a flag are skipped again inside the loop.
            foreach (var imageGroup in provider().Where(
                ig => ig.StereoPairApplication != null || ig.MvsApplication?.GroundControlPoints != null ||
                      ig.MvsApplication?.VerificationGroundControlPoints != null))
            {
                if (this.stereoPairApplication && imageGroup.StereoPairApplication != null)
                {
                    foreach (var stereoPair in imageGroup.StereoPairApplication.StereoPairs
                        .Where(sp => sp.TechnicalPoint != null))
                    {
                        lookup.Add(
                            stereoPair.TechnicalPoint,
                            _ => new EntitySet<ImageGroup>(),
                            imageGroup);
                    }
                }

                // Continuing here skips both MVS blocks for this group, so the stereo-pair block
                // has to run before this check.
                if (!this.mvsApplication)
                {
                    continue;
                }

                if (imageGroup.MvsApplication?.GroundControlPoints != null)
                {
                    foreach (var stereoPair in imageGroup.MvsApplication.GroundControlPoints
                        .Where(sp => sp.TechnicalPoint != null))
                    {
                        lookup.Add(
                            stereoPair.TechnicalPoint,
                            _ => new EntitySet<ImageGroup>(),
                            imageGroup);
                    }
                }

                // Verification points are the last source read for a group, so a missing list
                // simply moves on to the next group.
                if (imageGroup.MvsApplication?.VerificationGroundControlPoints == null)
                {
                    continue;
                }

                // A point that appears in both the control and the verification lists causes Add
                // to be called twice with the same group.
                foreach (var stereoPair in imageGroup.MvsApplication.VerificationGroundControlPoints
                    .Where(sp => sp.TechnicalPoint != null))
                {
                    lookup.Add(
                        stereoPair.TechnicalPoint,
                        _ => new EntitySet<ImageGroup>(),
                        imageGroup);
                }
            }

            return lookup;
        }
    }
}
