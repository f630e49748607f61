/*
 * Builds the centerline context menu for one alignment and a set of road elements. There are three
 * top-level entries: set as centerline, use, and do not use. Each entry holds one submenu per
 * road, sorted by the road's label. An element is offered under set as centerline when the
 * alignment is not already its LocatedBy, and under use or do not use according to its current
 * exclude-from-surface flag for that alignment. Entries are yielded lazily, and only when a road
 * submenu beneath them received at least one item.
 */
namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.ViewModels;

    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Because the method uses yield return, none of this body runs until the caller starts
        /// enumerating the result.
        /// </summary>
        public IEnumerable<NodeViewModel<ContextMenuItemViewModel>> Create(IAlignment alignment, IEnumerable<Pair<Road, IRoadElement>> roadElements)
        {
            var setAsCenterlineItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Resources.ContextMenu_SetAsCenterline,
                Icons.Reset.ToImageUri(),
                Icons.Reset.ToImageKey()));
            var useItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Resources.ContextMenu_Use,
                Icons.Use.ToImageUri(),
                Icons.Use.ToImageKey()));
            var doNotUseItem = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                Resources.ContextMenu_DoNotUse,
                Icons.DoNotUse.ToImageUri(),
                Icons.DoNotUse.ToImageKey()));

            var representationProvider = this.documentContext.Perspective.RepresentationProvider;

            // EntityIdComparer makes pairs whose roads are the same entity fall into one group.
            // The groups are then ordered by the label from the current perspective's
            // representation provider.
            var roadGroups = roadElements
                .GroupBy<Pair<Road, IRoadElement>, IRoad>(roadElement => roadElement.First, EntityIdComparer<IRoad>.Instance)
                .OrderBy(roadGroup => representationProvider.GetRepresentation(roadGroup.Key).Label);

            foreach (var roadGroup in roadGroups)
            {
                var roadRepresentation = representationProvider.GetRepresentation(roadGroup.Key);

                // Each road gets its own submenu node under every top-level entry, even if it
                // later stays empty. Empty submenus are handled by the grandchild checks at the
                // end.
                var roadMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    roadRepresentation.Label,
                    roadRepresentation.ImageKey, // Icon must not be requested because the returned icon will not show the shape model
                    roadRepresentation.ImageKey));

                setAsCenterlineItem.Children.Add(roadMenu);

                var useRoadMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    roadRepresentation.Label,
                    roadRepresentation.ImageKey,
                    roadRepresentation.ImageKey));

                useItem.Children.Add(useRoadMenu);

                var doNotUseRoadMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
                    roadRepresentation.Label,
                    roadRepresentation.ImageKey,
                    roadRepresentation.ImageKey));

                doNotUseItem.Children.Add(doNotUseRoadMenu);

                foreach (var roadElement in roadGroup)
                {
                    var roadElementRepresentation = representationProvider.GetRepresentation(roadElement.Second);

                    // The element is cast to ISurfaceElement to read LocatedBy. AddIfNotNull drops
                    // the item when the helper returns null.
                    if (!alignment.IsIdentical(((ISurfaceElement)roadElement.Second).LocatedBy))
                    {
                        roadMenu.Children.AddIfNotNull(this.GetSetAsCenterlineContextMenu(
                            roadElementRepresentation.Label,
                            roadElementRepresentation.ImageKey,
                            alignment,
                            roadGroup.Key,
                            roadElement.Second));
                    }

                    // The flag comes first from a component identical to the alignment. Failing
                    // that, it comes from the element's LocatedBy, but only when that is this
                    // alignment. If neither applies, the element gets no use or do-not-use item.
                    var locatingComponent = roadElement.Second.Components.FirstOrDefault(component => component.IsIdentical(alignment));

                    bool? excludeFromSurface = null;

                    if (locatingComponent != null)
                    {
                        excludeFromSurface = locatingComponent.ExcludeFromSurface();
                    }
                    else if (alignment.IsAlignment()
                        && roadElement.Second != null
                        && ((ISurfaceElement)roadElement.Second).LocatedBy.IsIdentical(alignment))
                    {
                        excludeFromSurface = roadElement.Second.ExcludeLocatedByFromSurface();
                    }

                    if (!excludeFromSurface.HasValue)
                    {
                        continue;
                    }

                    // An element that is currently excluded (true) is offered under use so it can
                    // be included again. A false flag places it under do not use.
                    var targetMenu = excludeFromSurface.Value ? useRoadMenu : doNotUseRoadMenu;

                    targetMenu.Children.AddIfNotNull(this.GetExcludeFromMaterialSurfaceContextMenu(
                        roadElementRepresentation.Label,
                        roadElementRepresentation.ImageKey,
                        alignment,
                        roadGroup.Key,
                        roadElement.Second,
                        excludeFromSurface.Value));
                }
            }

            // Checking only Children would succeed whenever any road was passed, because road
            // submenus are always added. The grandchildren show whether a real action exists.
            if (setAsCenterlineItem.Children.SelectMany(x => x.Children).Any())
            {
                yield return setAsCenterlineItem;
            }

            if (useItem.Children.SelectMany(x => x.Children).Any())
            {
                yield return useItem;
            }

            if (doNotUseItem.Children.SelectMany(x => x.Children).Any())
            {
                yield return doNotUseItem;
            }
        }
    }
}
