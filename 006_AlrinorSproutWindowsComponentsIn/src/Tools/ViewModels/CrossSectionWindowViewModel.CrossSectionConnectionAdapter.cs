/*
 * Adapts the cross section connector to the ICrossSectionConnectionAdapter contract, which works
 * with object references rather than grid view models. The Connections getter walks the
 * connector's map and rebuilds it in terms of references. Each add, remove or check call first
 * runs GetOrderedCrossSectionConstructionPoints, which resolves both references through the
 * connector's ViewModelsByReference, rejects pairs that cannot be linked, and orders the two by
 * distance along. Only a pair that passes is wrapped in one-element lists and forwarded to the
 * connector. For a rejected pair, the Can methods return false and the other two do nothing.
 */
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    /// <summary>
    /// Provides a view model for the <see cref="CrossSectionWindow"/>.
    /// </summary>
    public sealed partial class CrossSectionWindowViewModel
    {
        /// <summary>
        /// The adapter holds no state of its own beyond the connector, so every answer reflects the
        /// connector's state at the time of the call.
        /// </summary>
        private sealed class CrossSectionConnectionAdapter : ICrossSectionConnectionAdapter
        {
            /// <summary>
            /// Stored as object and cast to CrossSectionConstructionPointConnector on each use; any
            /// other type makes every member throw InvalidCastException.
            /// </summary>
            private readonly object connector;

            /// <inheritdoc/>
            [SuppressMessage(
                "Globalization",
                "CA1309:Use ordinal stringcomparison",
                Justification = "Case-sensitive dictionary.")]
            [SuppressMessage(
                "Design",
                "CA1508:Avoid dead conditional code",
                Justification = "False positive.")]
            public IDictionary<IObjectReference, IList<IObjectReference>> Connections
            {
                // Builds a new dictionary on each read, so changes to the returned map do not
                // reach the connector.
                get
                {
                    IdentityDictionary<IObjectReference, IList<IObjectReference>> result =
                        new IdentityDictionary<IObjectReference, IList<IObjectReference>>();
                    foreach (KeyValuePair<CrossSectionConstructionPointGridViewModel, CrossSectionConstructionPointConnector.CrossSectionConstructionPointConnections> item in ((CrossSectionConstructionPointConnector)connector).Connections)
                    {
                        // Points without connections are left out, so a caller finds them missing
                        // rather than mapped to an empty list.
                        if (item.Value.HasConnections)
                        {
                            // Each key and list entry is the ERef of a grid view model, so the
                            // connector's view model graph comes back expressed as references.
                            result.Add(
                                item.Key.ERef,
                                item.Value.Connections.Select(k => k.ERef).ToList());
                        }
                    }

                    return result;
                }
            }

            /// <inheritdoc/>
            public void AddConnection(IObjectReference from, IObjectReference to)
            {
                // An invalid pair is ignored silently; callers that need to know should call
                // CanAddConnection first.
                if (GetOrderedCrossSectionConstructionPoints(
                    from,
                    to,
                    out CrossSectionConstructionPointGridViewModel fromViewModel,
                    out CrossSectionConstructionPointGridViewModel toViewModel))
                {
                    ((CrossSectionConstructionPointConnector)connector).AddConnections(
                        new List<CrossSectionConstructionPointGridViewModel> { fromViewModel },
                        new List<CrossSectionConstructionPointGridViewModel> { toViewModel });
                }
            }

            /// <inheritdoc/>
            public bool CanAddConnection(IObjectReference from, IObjectReference to)
            {
                if (GetOrderedCrossSectionConstructionPoints(
                    from,
                    to,
                    out CrossSectionConstructionPointGridViewModel fromViewModel,
                    out CrossSectionConstructionPointGridViewModel toViewModel))
                {
                    // Reaching here, fromViewModel lies nearer the start of the shared alignment,
                    // so the connector sees the same direction whichever order the caller used.
                    return ((CrossSectionConstructionPointConnector)connector).CanAddConnections(
                        new List<CrossSectionConstructionPointGridViewModel> { fromViewModel },
                        new List<CrossSectionConstructionPointGridViewModel> { toViewModel });
                }

                // Covers unresolved references, points off an alignment, points on different
                // alignments and a point paired with itself.
                return false;
            }

            /// <inheritdoc/>
            public bool CanRemoveConnection(IObjectReference from, IObjectReference to)
            {
                if (GetOrderedCrossSectionConstructionPoints(
                    from,
                    to,
                    out CrossSectionConstructionPointGridViewModel fromViewModel,
                    out CrossSectionConstructionPointGridViewModel toViewModel))
                {
                    return ((CrossSectionConstructionPointConnector)connector).CanRemoveConnections(
                        new List<CrossSectionConstructionPointGridViewModel> { fromViewModel },
                        new List<CrossSectionConstructionPointGridViewModel> { toViewModel });
                }

                // A pair that fails validation can never be removed, even if the connector still
                // holds a link between those view models.
                return false;
            }

            /// <inheritdoc/>
            public void RemoveConnection(IObjectReference from, IObjectReference to)
            {
                if (GetOrderedCrossSectionConstructionPoints(
                    from,
                    to,
                    out CrossSectionConstructionPointGridViewModel fromViewModel,
                    out CrossSectionConstructionPointGridViewModel toViewModel))
                {
                    ((CrossSectionConstructionPointConnector)connector).RemoveConnections(
                        new List<CrossSectionConstructionPointGridViewModel> { fromViewModel },
                        new List<CrossSectionConstructionPointGridViewModel> { toViewModel });
                }
            }

            /// <summary>
            /// Returns true only when both references resolve to view models whose cross sections
            /// are distinct, lie along the same LocatedAlong and have real DistanceAlong values. On
            /// success, the out values are ordered so that fromViewModel has the smaller distance.
            /// </summary>
            private bool GetOrderedCrossSectionConstructionPoints(
                IObjectReference from,
                IObjectReference to,
                out CrossSectionConstructionPointGridViewModel fromViewModel,
                out CrossSectionConstructionPointGridViewModel toViewModel)
            {
                fromViewModel = null;
                // Both out values must be assigned before the early returns below; toViewModel is
                // otherwise unset until its own lookup.
                toViewModel = null;

                if (!((CrossSectionConstructionPointConnector)connector).ViewModelsByReference.TryGetValue(from, out fromViewModel))
                {
                    return false;
                }

                if (fromViewModel.CrossSection?.LocatedAlong == null)
                {
                    return false;
                }

                // A NaN distance would make the comparison used for ordering always false, so such
                // points are rejected here.
                if (double.IsNaN(fromViewModel.CrossSection.DistanceAlong))
                {
                    return false;
                }

                if (!((CrossSectionConstructionPointConnector)connector).ViewModelsByReference.TryGetValue(to, out toViewModel))
                {
                    return false;
                }

                if (toViewModel.CrossSection?.LocatedAlong == null)
                {
                    return false;
                }

                if (double.IsNaN(toViewModel.CrossSection.DistanceAlong))
                {
                    return false;
                }

                // A cross section cannot be linked to itself, so both ends sharing one cross
                // section is rejected.
                if (fromViewModel.CrossSection == toViewModel.CrossSection)
                {
                    return false;
                }

                if (fromViewModel.CrossSection.LocatedAlong != toViewModel.CrossSection.LocatedAlong)
                {
                    return false;
                }

                // For example, from at 120 and to at 80 are swapped, so fromViewModel becomes the
                // point at 80; equal distances keep the caller's order.
                if (fromViewModel.CrossSection.DistanceAlong > toViewModel.CrossSection.DistanceAlong)
                {
                    (fromViewModel, toViewModel) = (toViewModel, fromViewModel);
                }

                return true;
            }
        }
    }
}
