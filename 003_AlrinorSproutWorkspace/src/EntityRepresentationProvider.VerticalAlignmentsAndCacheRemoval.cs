/*
 * Builds display representations (a label plus an image key) for vertical alignments and their
 * segments, and evicts cached representations. Each Get method wraps its representation in a fresh
 * EntityRepresentationCacheItem rather than touching the cache itself. RemoveCacheItem works on
 * the shared entityRepresentationCache, deleting an entry and then, recursively, every entry
 * listed in its EntityDependencies.
 */
using System.Collections.Concurrent;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Defines a provider of entity representations.
    /// </summary>
    public sealed partial class EntityRepresentationProvider
    {
        #region Constants and static fields

        /// <summary>
        /// Label used when a vertical alignment has no usable name.
        /// </summary>
        private static readonly string NoneValue = "None";

        /// <summary>
        /// The resource text is wrapped in parentheses once, when the type is initialized, giving
        /// "(text)".
        /// </summary>
        private static readonly string SetsOfAnglesObservationSuffix = "(" + Properties.Resources.EntityLabel_SetsOfAnglesObservation + ")";
        private static readonly string UnknownSuffix = "(" + Properties.Resources.EntityLabel_Unknown + ")";
        #endregion

        #region Private fields

        #endregion

        #region Private methods

        /// <summary>
        /// Provides a vertical alignment entity representation based on the given vertical alignment.
        /// </summary>
        private EntityRepresentationCacheItem GetVerticalAlignmentRepresentation(IVerticalAlignment verticalAlignment)
        {
            var result = new EntityRepresentationCacheItem();

            // A name that is null, empty or only whitespace, such as "  ", is shown as "None"; any
            // other name is shown unchanged.
            var representationLabel = null == verticalAlignment.Name || string.IsNullOrWhiteSpace(verticalAlignment.Name)
                ? NoneValue
                : verticalAlignment.Name;

            result.EntityRepresentation = new EntityRepresentation(
                representationLabel,
                Properties.Resources.VerticalAlignmentImageKey);

            return result;
        }

        /// <summary>
        /// Gets the label of the given vertical alignment segment.
        /// </summary>
        private string GetVerticalAlignmentSegmentLabel(IVerticalAlignmentSegment verticalAlignmentSegment)
        {
            // A null segment yields an empty label, which the representation method replaces with
            // the generic segment label.
            if (null == verticalAlignmentSegment)
                return string.Empty;

            // Cases are tested in order, so a segment matching more than one interface gets the
            // first matching label; any other segment type falls to the empty default.
            switch (verticalAlignmentSegment)
            {
                case IVerticalLineSegment _:
                    return Properties.Resources.EntityLabel_VerticalLineSegment;
                case IVerticalArcSegment _:
                    return Properties.Resources.EntityLabel_VerticalArcSegment;
                case IVerticalParabolicArcSegment _:
                    return Properties.Resources.EntityLabel_VerticalParabolicArcSegment;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Provides a vertical alignment segment entity representation based on the given vertical alignment segment.
        /// </summary>
        private EntityRepresentationCacheItem GetVerticalAlignmentSegmentRepresentation(IVerticalAlignmentSegment verticalAlignmentSegment)
        {
            var result = new EntityRepresentationCacheItem();

            var label = GetVerticalAlignmentSegmentLabel(verticalAlignmentSegment);

            // An empty label, whether from a null or an unrecognized segment, falls back to the
            // generic vertical alignment segment label.
            var representationLabel = string.IsNullOrWhiteSpace(label)
                ? Properties.Resources.EntityLabel_VerticalAlignmentSegment
                : label;

            result.EntityRepresentation = new EntityRepresentation(
                representationLabel,
                GetImageKeyForVerticalAlignmentSegment(verticalAlignmentSegment));

            return result;
        }

        /// <summary>
        /// Removes a cache item for the given id from the <see cref="EntityRepresentationProvider.entityRepresentationCache"/> and 
        /// invalidates all dependencies of this cache item.
        /// </summary>
        private void RemoveCacheItem(string id)
        {
            EntityRepresentationCacheItem cacheItem;
            // Removing the entry before visiting its dependencies makes a repeated id fail
            // TryRemove and return. With A listing B and B listing A, removing A removes B, and
            // the second visit to A stops, so cycles end.
            if (!entityRepresentationCache.TryRemove(id, out cacheItem))
                return;

            var entityDependencies = cacheItem.EntityDependencies;
            // An entry without a dependency list ends this branch of the removal.
            if (null == entityDependencies)
                return;

            // Each dependent id is removed in turn, recursively, so the call depth grows with the
            // length of the dependency chain.
            entityDependencies.ForEach(RemoveCacheItem);
        }
        #endregion
    }
}
