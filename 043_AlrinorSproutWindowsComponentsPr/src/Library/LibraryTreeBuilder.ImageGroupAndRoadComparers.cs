/*
 * Orders the children of library navigator tree nodes through five nested
 * IComparer<IBaseViewModel> classes. Each one ranks nodes by a fixed category order taken from the
 * node's domain object, its group status or its image key. All but ImageGroupNodeComparer then
 * break ties by name through NaturalStringComparer. The comparers keep no per-call state and each
 * is held in one static shared instance, so the same object serves every sort.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using NLog;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
    internal sealed partial class LibraryTreeBuilder
    {
        #region ImageGroupNodeComparer
        /// <summary>
        /// Ranks image-group children by a numeric key. Group view models supply their own Index,
        /// and items get a key from GetIndex, so groups sort among the items by that number.
        /// </summary>
        private sealed class ImageGroupNodeComparer : IComparer<IBaseViewModel>
        {
            private static readonly ImageGroupNodeComparer sharedInstance = new ImageGroupNodeComparer();

            private ImageGroupNodeComparer()
            {
            }

            public static ImageGroupNodeComparer Instance => sharedInstance;

            /// <summary>
            /// Maps a domain object to a rank: GNSS chain 0, sparse MVS scan 3, any other scan 4,
            /// Surface 5, GeoreferencedImage 6, and anything else, including null, int.MaxValue so
            /// it sorts last.
            /// </summary>
            private static int GetIndex(object domainObject)
            {
                if (domainObject is IGNSSChain)
                {
                    return 0;
                }
                var scan = domainObject as IScan;
                if (scan != null)
                {
                    // A scan with no MVS result ranks with dense scans (4), so sparse results
                    // always come before them.
                    if (scan.MvsProcessingResult == null)
                    {
                        return 4;
                    }
                    // The cast requires every non-null MvsProcessingResult to implement
                    // IMvsProcessingScanResult; any other type throws InvalidCastException.
                    if (((IMvsProcessingScanResult)scan.MvsProcessingResult).IsSparse)
                    {
                        return 3;
                    }
                    return 4;
                }
                if (domainObject is Surface)
                {
                    return 5;
                }
                if (domainObject is GeoreferencedImage)
                {
                    return 6;
                }
                return int.MaxValue;
            }

            public int Compare(IBaseViewModel x, IBaseViewModel y)
            {
                var navigatorGroupViewModel = x as NavigatorGroupViewModel;
                var navigatorGroupViewModel2 = y as NavigatorGroupViewModel;
                var navigatorItemViewModel = x as NavigatorItemViewModel;
                var navigatorItemViewModel2 = y as NavigatorItemViewModel;
                // A view model that is neither a group nor an item passes null to GetIndex and
                // ranks int.MaxValue. For example, a group with Index 2 compares as 2 and sorts
                // between a chain (0) and a sparse scan (3).
                int num = (navigatorGroupViewModel != null) ? navigatorGroupViewModel.Index : GetIndex(navigatorItemViewModel?.DomainObject);
                int value = (navigatorGroupViewModel2 != null) ? navigatorGroupViewModel2.Index : GetIndex(navigatorItemViewModel2?.DomainObject);
                // Equal ranks return 0 with no name tie-break, so two dense scans keep whatever
                // relative order the sort algorithm leaves them in.
                return num.CompareTo(value);
            }
        }
        #endregion

        #region GNSSChainNodeComparer
        private sealed partial class GNSSChainNodeComparer : IComparer<IBaseViewModel>
        {
            /// <summary>
            /// Creates the single shared instance before the class is first used.
            /// </summary>
            static GNSSChainNodeComparer()
            {
                sharedInstance = new GNSSChainNodeComparer();
            }

            public int Compare(IBaseViewModel x, IBaseViewModel y)
            {
                var navigatorItemViewModel = x as NavigatorItemViewModel;
                var navigatorItemViewModel2 = y as NavigatorItemViewModel;
                var chain = navigatorItemViewModel?.DomainObject as IGNSSChain;
                var chain2 = navigatorItemViewModel2?.DomainObject as IGNSSChain;
                // This branch runs when both nodes are chains or neither is.
                if ((chain != null) == (chain2 != null))
                {
                    GNSSChainKind num = chain.ChainKind();
                    // Negating the enum comparison sorts by ChainKind in descending order of its
                    // underlying value, so the higher kind comes first.
                    int num2 = -num.CompareTo(chain2.ChainKind());
                    if (num2 == 0)
                    {
                        // Chains of the same kind fall back to name order.
                        return NaturalStringComparer.DefaultInstance.Compare(x.Name, y.Name);
                    }
                    return num2;
                }
                // A chain always sorts before a non-chain: x without a chain goes after y.
                if (chain == null)
                {
                    return 1;
                }
                return -1;
            }
        }
        #endregion

        #region InfrastructureNodeComparer
        /// <summary>
        /// Puts group nodes before item nodes and sorts by name within each set.
        /// </summary>
        private sealed class InfrastructureNodeComparer : IComparer<IBaseViewModel>
        {
            private static readonly InfrastructureNodeComparer sharedInstance = new InfrastructureNodeComparer();

            private InfrastructureNodeComparer()
            {
            }

            public static InfrastructureNodeComparer Instance => sharedInstance;

            public int Compare(IBaseViewModel x, IBaseViewModel y)
            {
                var navigatorGroupViewModel = x as NavigatorGroupViewModel;
                var navigatorGroupViewModel2 = y as NavigatorGroupViewModel;
                // Both groups or both non-groups are compared by name only.
                if ((navigatorGroupViewModel != null) == (navigatorGroupViewModel2 != null))
                {
                    return NaturalStringComparer.DefaultInstance.Compare(x.Name, y.Name);
                }
                // When x is not a group, y is, so x goes after it.
                if (navigatorGroupViewModel == null)
                {
                    return 1;
                }
                return -1;
            }
        }
        #endregion

        #region RoadNodeComparer
        /// <summary>
        /// Uses three tiers: alignments first, then other nodes, then road elements, sorting by
        /// name within a tier.
        /// </summary>
        private sealed class RoadNodeComparer : IComparer<IBaseViewModel>
        {
            private static readonly RoadNodeComparer sharedInstance = new RoadNodeComparer();

            private RoadNodeComparer()
            {
            }

            public static RoadNodeComparer Instance => sharedInstance;

            public int Compare(IBaseViewModel x, IBaseViewModel y)
            {
                var navigatorItemViewModel = x as NavigatorItemViewModel;
                var navigatorItemViewModel2 = y as NavigatorItemViewModel;
                // Non-item view models give false for both tests and land in the middle tier.
                bool isAlignment = navigatorItemViewModel?.DomainObject is IAlignment;
                bool isAlignment2 = navigatorItemViewModel2?.DomainObject is IAlignment;
                if (isAlignment != isAlignment2)
                {
                    if (isAlignment)
                    {
                        return -1;
                    }
                    return 1;
                }
                bool isRoadElement = navigatorItemViewModel?.DomainObject is IRoadElement;
                bool isRoadElement2 = navigatorItemViewModel2?.DomainObject is IRoadElement;
                // Reached only when both or neither are alignments; an alignment that is also a
                // road element has already been placed by the alignment test.
                if (isRoadElement == isRoadElement2)
                {
                    return NaturalStringComparer.DefaultInstance.Compare(x.Name, y.Name);
                }
                // A non-road-element sorts before a road element.
                if (!isRoadElement)
                {
                    return -1;
                }
                return 1;
            }
        }
        #endregion

        #region RoadElementNodeComparer
        /// <summary>
        /// Puts surfaces first, then items whose image key is "Surface" or "Road", then the rest,
        /// sorting by name within a tier.
        /// </summary>
        private sealed class RoadElementNodeComparer : IComparer<IBaseViewModel>
        {
            private static readonly RoadElementNodeComparer sharedInstance = new RoadElementNodeComparer();

            private RoadElementNodeComparer()
            {
            }

            public static RoadElementNodeComparer Instance => sharedInstance;

            public int Compare(IBaseViewModel x, IBaseViewModel y)
            {
                // The direct casts require both arguments to be NavigatorItemViewModel; any other
                // view model throws InvalidCastException.
                var navigatorItemViewModel = (NavigatorItemViewModel)x;
                var navigatorItemViewModel2 = (NavigatorItemViewModel)y;
                bool isSurface = navigatorItemViewModel.DomainObject is ISurface;
                bool isSurface2 = navigatorItemViewModel2.DomainObject is ISurface;
                if (isSurface != isSurface2)
                {
                    if (isSurface)
                    {
                        return -1;
                    }
                    return 1;
                }
                // The image key lets non-ISurface items shown with a surface or road icon sort
                // just after real surfaces.
                bool hasKey = navigatorItemViewModel.ImageKey == "Surface" || navigatorItemViewModel.ImageKey == "Road";
                bool hasKey2 = navigatorItemViewModel2.ImageKey == "Surface" || navigatorItemViewModel2.ImageKey == "Road";
                if (hasKey == hasKey2)
                {
                    return NaturalStringComparer.DefaultInstance.Compare(x.Name, y.Name);
                }
                // An item without one of these keys goes after one that has a key.
                if (!hasKey)
                {
                    return 1;
                }
                return -1;
            }
        }
        #endregion
    }
}
