using System;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Provides a set of <see langword="static methods"/> that allows to extend new extensions methods over an object that implement the <see cref="IRoadElement"/> interface.
    /// </summary>
    public static partial class RoadElementExtensions
    {
        /// <summary>
        /// Checks if the <see cref="IRoadElement">road element</see> defines to be excluded from terrain model generation.
        /// </summary>
        /// <param name="roadElement">The road element.</param>
        /// <returns>Returns <see langword="true"/> if the <see cref="IRoadElement">road element</see> excluded from terrain model generation is not null and includes the <see cref="RoadElementFlags.ExcludeFromSurface"/> flag.</returns>
        /// <exception cref="System.ArgumentNullException">roadElement</exception>
        public static bool ExcludeLocatedByFromSurface(this IRoadElement roadElement)
        {
            if (roadElement == null)
            {
                throw new ArgumentNullException(nameof(roadElement));
            }

            // Masking with the flag keeps only that bit, so any other flags set alongside it leave
            // the result unchanged.
            return (roadElement.RoadElementFlags & RoadElementFlags.ExcludeLocatedByFromSurface) > 0;
        }

        /// <summary>
        /// Checks if the <see cref="IRoadElement">road element</see> includes the specifield alignment.
        /// </summary>
        /// <param name="roadElement">The road element.</param>
        /// <param name="alignment">The alignment.</param>
        /// <returns>Returns <see langword="true"/> if the <see cref="IRoadElement">road element</see> is not null and includes the specifield <see cref="IAlignment">alignment</see>.</returns>
        /// <exception cref="System.ArgumentNullException">roadElement</exception>
        public static bool IsLocatedBy(this IRoadElement roadElement, IAlignment alignment)
        {
            if (roadElement == null)
            {
                throw new ArgumentNullException(nameof(roadElement));
            }

            // Without a locating alignment the answer is false whatever alignment is passed,
            // including null.
            if (roadElement.LocatedBy != null)
            {
                return roadElement.LocatedBy.IsIdentical(alignment);
            }

            return false;
        }

        /// <summary>
        /// Gets the <see cref="IRoadElement">Road Element</see> underlaying <see cref="IFeature">features</see>.
        /// </summary>
        /// <param name="roadElement">The road element.</param>
        /// <returns>
        /// Returns a <see cref="EntitySet{T}">List of <see cref="IFeature">Features</see></see>.
        /// </returns>
        public static EntitySet<IFeature> Features(this IRoadElement roadElement)
        {
            var set = new EntitySet<IFeature>();

            if (roadElement != null)
            {
                // Null and transient features are dropped, so the result can hold fewer items than
                // Components; a null road element yields an empty set, not an exception.
                set.AddRange(roadElement.Components.Select(c => c.Feature).Where(f => f != null && !f.IsTransient()));
            }

            return set;
        }

        /// <summary>
        /// Checks if the specified <see cref="IAlignment">alignment</see> can be applied as the <see cref="IAlignment">alignment</see> that locates the specified <see cref="IRoadElement">Road Element</see>.
        /// </summary>
        /// <param name="roadElement">The road element.</param>
        /// <param name="alignment">The alignment.</param>
        /// <returns>
        /// Returns <c>true</c> if the specified <see cref="IAlignment">alignment</see> can be applied as the <see cref="IAlignment">alignment</see> that locates the specified <see cref="IRoadElement">Road Element</see> otherwise returns <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">roadElement</exception>
        public static bool IsAlignmentApplicableAsCenterline(this IRoadElement roadElement, IAlignment alignment)
        {
            if (roadElement == null)
            {
                throw new ArgumentNullException(nameof(roadElement));
            }

            // Order matters here: a plain alignment is always accepted, then one derived by cross
            // sections is always refused; only the remaining kinds must belong to this road
            // element.
            if (alignment.IsAlignment())
            {
                return true;
            }

            if (alignment.IsDerivedByCrossSections())
            {
                return false;
            }

            // The cast throws if the alignment is not an IFeature; membership uses the filtered
            // feature set, so transient features never count.
            return roadElement.Features().Contains((IFeature)alignment);
        }

        /// <summary>
        /// Remove <see cref="IFeature">features</see> components of the <see cref="IRoadElement">road element</see> from the <see cref="IRoadElement">road element</see> where the <see cref="IFeature">feature</see>  evaluates to <c>true</c> when the given <paramref name="predicate" /> is executed.
        /// </summary>
        /// <typeparam name="T">The feature type.</typeparam>
        /// <param name="roadElement">The road element.</param>
        /// <param name="predicate">The predicate.</param>
        /// <returns>Returns <c>true</c> if one or more <see cref="IFeature">features</see> were removed otherwise returns <c>false</c>.</returns>
        public static bool RemoveWhere<T>(this IRoadElement roadElement, Func<T, bool> predicate)
              where T : class, IMetadataProvider
        {
            EntitySet<T> removedFeatures;

            // Wrapper for callers that do not need the removed features; the set is still built
            // and then discarded.
            return roadElement.RemoveWhere<T>(predicate, out removedFeatures);
        }

        /// <summary>
        /// Remove <see cref="IFeature">features</see> components of the <see cref="IRoadElement">road element</see> from the <see cref="IRoadElement">road element</see> where the <see cref="IFeature">feature</see>  evaluates to <c>true</c> when the given <paramref name="predicate" /> is executed.
        /// </summary>
        /// <typeparam name="T">The feature type.</typeparam>
        /// <param name="roadElement">The road element.</param>
        /// <param name="predicate">The predicate.</param>
        /// <param name="removedFeatures">The <see cref="IFeature">features</see> removed from the <see cref="IRoadElement">road element</see>.</param>
        /// <returns>Returns <c>true</c> if one or more <see cref="IFeature">features</see> were removed otherwise returns <c>false</c>.</returns>
        public static bool RemoveWhere<T>(this IRoadElement roadElement, Func<T, bool> predicate, out EntitySet<T> removedFeatures)
            where T : class, IMetadataProvider
        {
            removedFeatures = new EntitySet<T>();

            bool removed = false;

            // A null road element or a null predicate removes nothing and returns false, yet
            // removedFeatures is still an empty set rather than null.
            if (roadElement != null && predicate != null)
            {
                var components = roadElement.Components;
                for (int i = 0; i < components.Count; i++)
                {
                    // Components whose feature is null or not of type T are never handed to the
                    // predicate and are kept.
                    if (components[i].Feature is T feature)
                    {
                        if (predicate(feature))
                        {
                            // Features are collected in component order, so with components [a, b,
                            // c] where a and c match, removedFeatures holds a then c and b stays.
                            removedFeatures.Add(feature);

                            // Decrementing i after RemoveAt makes the next pass re-read the same
                            // index, which now holds the component that followed; without it, a
                            // matching neighbour would be skipped.
                            components.RemoveAt(i--);
                            removed = true;
                        }
                    }
                }
            }

            return removed;
        }
    }
}
