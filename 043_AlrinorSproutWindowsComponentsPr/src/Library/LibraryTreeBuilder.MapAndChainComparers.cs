/*
 * Supplies shared comparers that order view-model nodes in the library tree: contours by level,
 * cross sections by distance along, and comparison maps together with their as-built survey
 * references. Each comparer takes a NavigatorItemViewModel, reads its domain object and checks its
 * type. If either side fails that check, the comparer orders the two nodes by display name with
 * NaturalStringComparer. Callers reach each comparer through a static Instance property, so they
 * all share one object.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Properties;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
    internal sealed partial class LibraryTreeBuilder
    {
        #region Private classes

        private sealed partial class ComparisonMapContourNodeComparer : IComparer<IBaseViewModel>
        {
            /// <summary>
            /// Creates the single shared instance once, before Instance is first read.
            /// </summary>
            static ComparisonMapContourNodeComparer()
            {
                instance = new ComparisonMapContourNodeComparer();
            }

            public static ComparisonMapContourNodeComparer Instance => instance;

            public int Compare(IBaseViewModel? x, IBaseViewModel? y)
            {
                object? xToCompare = x is NavigatorItemViewModel xNavigatorItem ? ((DomainItemViewModel) xNavigatorItem).DomainObject : null;
                var xContour = xToCompare as IContour;

                object? yToCompare = y is NavigatorItemViewModel yNavigatorItem ? ((DomainItemViewModel) yNavigatorItem).DomainObject : null;
                var yContour = yToCompare as IContour;

                // If either node is not a contour, both are ordered by name, so a non-contour node
                // is never compared by level.
                if (xContour == null)
                    return NaturalStringComparer.DefaultInstance.Compare(x!.Name, y!.Name);

                if (yContour == null)
                    return NaturalStringComparer.DefaultInstance.Compare(x!.Name, y!.Name);

                // Negation makes the order descending by level: for levels 10 and 5,
                // 10.CompareTo(5) is 1, negated to -1, so the level-10 contour comes first.
                return -xContour.Level.CompareTo(yContour.Level);
            }
        }

        private sealed class ComparisonMapNodeComparer : IComparer<IBaseViewModel>
        {
            private static readonly ComparisonMapNodeComparer sharedInstance = new();

            /// <summary>
            /// A private constructor means only this class can create instances, so Instance is the
            /// only way to get one.
            /// </summary>
            private ComparisonMapNodeComparer()
            {
            }

            public static ComparisonMapNodeComparer Instance => sharedInstance;

            /// <summary>
            /// Sorts each as-built survey reference next to the comparison map it resolves to,
            /// using that map's FeatureId, and sorts the rest by name.
            /// </summary>
            public int Compare(IBaseViewModel? x, IBaseViewModel? y)
            {
                var xNavigatorItem = x as NavigatorItemViewModel;
                var yNavigatorItem = y as NavigatorItemViewModel;

                var xComparisonMap = xNavigatorItem != null ? ((DomainItemViewModel) xNavigatorItem).DomainObject as IComparisonMap : null;
                var yComparisonMap = yNavigatorItem != null ? ((DomainItemViewModel) yNavigatorItem).DomainObject as IComparisonMap : null;

                // Two plain comparison maps are ordered by name only.
                if (xComparisonMap != null && yComparisonMap != null)
                    return NaturalStringComparer.DefaultInstance.Compare(x!.Name, y!.Name);

                IComparisonMap? xMap = null;
                var xComparisonMapReference = xNavigatorItem?.DomainObject as IComparisonMapReference;

                // Only references of kind AsBuiltSurvey that have an ERef are resolved. If any
                // link in the Context, DocumentContext or Resolver chain is null, xMap stays null
                // and the reference is compared by name later.
                if (xComparisonMapReference != null &&
                    xComparisonMapReference.ReferenceKind == ComparisonMapReferenceKind.AsBuiltSurvey &&
                    ((DomainItemViewModel) xNavigatorItem!).ERef != null)
                {
                    xMap = ((DomainItemViewModel) xNavigatorItem).Context?.DocumentContext?.Resolver?.FindRoot<ComparisonMap>(((DomainItemViewModel) xNavigatorItem).ERef);
                }

                if (xMap != null && yComparisonMap != null)
                {
                    // A reference to the same map as y returns 1, so the reference sorts after its
                    // map. For example, a reference to map "A" follows "A".
                    if (xMap.IsIdentical(yComparisonMap))
                        return 1;

                    // Otherwise the reference takes the place of its target map, comparing the
                    // target's FeatureId with y's name.
                    return NaturalStringComparer.DefaultInstance.Compare(xMap.FeatureId, y!.Name);
                }

                IComparisonMap? yMap = null;
                var yComparisonMapReference = yNavigatorItem?.DomainObject as IComparisonMapReference;

                if (yComparisonMapReference != null &&
                    yComparisonMapReference.ReferenceKind == ComparisonMapReferenceKind.AsBuiltSurvey &&
                    ((DomainItemViewModel) yNavigatorItem!).ERef != null)
                {
                    yMap = ((DomainItemViewModel) yNavigatorItem).Context?.DocumentContext?.Resolver?.FindRoot<ComparisonMap>(((DomainItemViewModel) yNavigatorItem).ERef);
                }

                // Mirror of the x-side case: the sign is reversed so that a map still comes before
                // its own reference.
                if (yMap != null && xComparisonMap != null)
                {
                    if (yMap.IsIdentical(xComparisonMap))
                        return -1;

                    return NaturalStringComparer.DefaultInstance.Compare(x!.Name, yMap.FeatureId);
                }

                // Two references are ordered by the FeatureIds of the maps they resolve to, not by
                // their own names.
                if (xMap != null && yMap != null)
                    return NaturalStringComparer.DefaultInstance.Compare(xMap.FeatureId, yMap.FeatureId);

                // Reached when neither node is a resolved reference facing a map, for example two
                // ordinary items or a map beside an unresolved reference.
                return NaturalStringComparer.DefaultInstance.Compare(x!.Name, y!.Name);
            }
        }

        private sealed class CrossSectionNodeComparer : IComparer<IBaseViewModel>
        {
            private static readonly CrossSectionNodeComparer sharedInstance = new();

            private CrossSectionNodeComparer()
            {
            }

            public static CrossSectionNodeComparer Instance => sharedInstance;

            public int Compare(IBaseViewModel? x, IBaseViewModel? y)
            {
                object? xToCompare = x is NavigatorItemViewModel xNavigatorItem ? xNavigatorItem.DomainObject : null;
                var xCrossSection = xToCompare as ICrossSection;

                // If x is not a cross section, the nodes are ordered by name without looking at
                // y's type.
                if (xCrossSection == null)
                    return NaturalStringComparer.DefaultInstance.Compare(x.Name, y.Name);

                object? yToCompare = y is NavigatorItemViewModel yNavigatorItem ? yNavigatorItem.DomainObject : null;
                var yCrossSection = yToCompare as ICrossSection;

                if (yCrossSection == null)
                    return NaturalStringComparer.DefaultInstance.Compare(x.Name, y.Name);

                // Ascending by distance along, so a section at 120.0 comes before one at 250.5.
                return xCrossSection.DistanceAlong.CompareTo(yCrossSection.DistanceAlong);
            }
        }

        private sealed class CutFillMapContourNodeComparer : IComparer<IBaseViewModel>
        {
            /// <summary>
            /// Assigned in the static constructor rather than inline, and read only through
            /// Instance.
            /// </summary>
            private static readonly CutFillMapContourNodeComparer sharedInstance;

            static CutFillMapContourNodeComparer()
            {
                sharedInstance = new CutFillMapContourNodeComparer();
            }

            private CutFillMapContourNodeComparer()
            {
            }

            public static CutFillMapContourNodeComparer Instance => sharedInstance;

            public int Compare(IBaseViewModel? x, IBaseViewModel? y)
            {
                object? xToCompare = x is NavigatorItemViewModel xNavigatorItem ? ((DomainItemViewModel) xNavigatorItem).DomainObject : null;
                var xContour = xToCompare as IContour;

                object? yToCompare = y is NavigatorItemViewModel yNavigatorItem ? ((DomainItemViewModel) yNavigatorItem).DomainObject : null;
                var yContour = yToCompare as IContour;

                // As with the comparison-map contours, the nodes fall back to natural name order
                // unless both carry an IContour.
                if (xContour == null)
                    return NaturalStringComparer.DefaultInstance.Compare(x!.Name, y!.Name);

                if (yContour == null)
                    return NaturalStringComparer.DefaultInstance.Compare(x!.Name, y!.Name);

                // Descending by level: a contour at level -2 sorts after one at 3, because
                // 3.CompareTo(-2) is positive and the negation makes it negative.
                return -xContour.Level.CompareTo(yContour.Level);
            }
        }

        private sealed partial class GNSSChainNodeComparer : IComparer<IBaseViewModel>
        {
            /// <summary>
            /// A single shared comparer instance. The private constructor below stops any other
            /// code from creating a second one.
            /// </summary>
            private static readonly GNSSChainNodeComparer sharedInstance = new();

            private GNSSChainNodeComparer()
            {
            }

            public static GNSSChainNodeComparer Instance => sharedInstance;
        }

        #endregion Private classes
    }
}
