using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Input;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    /// <summary>
    /// Provides a view model for the <see cref="CrossSectionWindow"/>.
    /// </summary>
    public sealed partial class CrossSectionWindowViewModel
    {
        private sealed partial class CrossSectionConnectionViewModeHandler : InfrastructureViewModeHandler
        {
            private readonly object crossSectionViewModel;
            private readonly FastLazy<CrossSectionConnectionsStyledShapeFactory> styledShapeFactory;
            private object firstPickReference;
            private bool isLinking;
            private object linkingCursor;

            /// <inheritdoc/>
            public override bool CanRotate
            {
                get { return true; }
            }

            /// <inheritdoc/>
            public override Cursor Cursor
            {
                get
                {
                    // The linking cursor is shown only while a link is pending.
                    if (!isLinking)
                    {
#if OTHER_DOMAIN_VERSION
                        return (Cursor)ScriptResources.Cursor_SelectClassical;
#endif
                    }

                    return (Cursor)linkingCursor;
                }
            }

            /// <inheritdoc/>
            public override bool CanPickItem(IIntersectionResult item)
            {
                // While linking, picking is limited to items that can form the second end of a
                // link.
                if (isLinking)
                {
                    return CanPickItemToLink(item);
                }

                return base.CanPickItem(item);
            }

            /// <inheritdoc/>
            public override NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(Ray3 position, IEnumerable<IIntersectionResult> intersectedItems)
            {
                // The root node acts as a container with no command; only its children show as
                // menu entries.
                NodeViewModel<ContextMenuItemViewModel> result = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Header", "Header", (ICommand)null));
                // While a link is in progress, Cancel is the only entry, so no other action can
                // interleave with the pending link.
                if (isLinking)
                {
                    result.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Infrastructure.Properties.Resources.Button_Cancel,
                                "Cancel linking",
                                "Cancels concatenating point with another existing pickable object",
                                new DelegateCommand(CancelLinking))));
                }
                else
                {
                    result.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Infrastructure.Properties.Resources.AlignmentTool_Context_Menu_Reload,
                                "Reload",
                                "Reloads the cross section",
                                new DelegateCommand(o => ((CrossSectionWindowViewModel)crossSectionViewModel).Reload()))));

#if OTHER_DOMAIN_VERSION
                    result.Children.Add(
                        new NodeViewModel<ContextMenuItemViewModel>(
                            new ContextMenuItemViewModel(
                                Infrastructure.Properties.Resources.AlignmentTool_Context_Menu_ResetCamera,
                                "Reset camera",
                                "Sets the camera view to fit everything visible",
                                new DelegateCommand(o => ((CrossSectionWindowViewModel)crossSectionViewModel).ResetCamera()))));
#endif

                    // One Link command instance is shared by every cross section entry; the
                    // parameter tells them apart.
                    DelegateCommand linkCommand = new DelegateCommand(Link);

                    IRoad road = ((CrossSectionWindowViewModel)crossSectionViewModel).road;

                    // A single separator is added before the first cross section or connection
                    // entry, and none at all if no hit qualifies.
                    bool needsSeparator = true;
                    foreach (IIntersectionResult item in intersectedItems)
                    {
                        // Cross section hits get a Link entry that carries the intersection result
                        // as its command parameter.
                        if (typeof(CrossSection).IsAssignableFrom(item.Reference.LeafType))
                        {
                            // Hits whose reference does not resolve on this road are skipped
                            // without an entry.
                            if (item.Reference.TryGetLeaf((Road)road, out IMetadataProvider metadata))
                            {
                                if (needsSeparator)
                                {
                                    result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemViewModel.Separator));
                                    needsSeparator = false;
                                }

#if OTHER_DOMAIN_VERSION
                                EntityRepresentation representation = metadata.Representation(((DocumentContext.DocumentContext)((InfrastructureWindowViewModel)crossSectionViewModel).ProjectDocumentContext).Perspective);
#endif

#if OTHER_DOMAIN_VERSION
                                NodeViewModel<ContextMenuItemViewModel> crossSectionNode = new NodeViewModel<ContextMenuItemViewModel>(
                                    new ContextMenuItemViewModel(
                                        representation.Label,
                                        representation.Label,
                                        representation.ImageKey));
#endif

#if OTHER_DOMAIN_VERSION
                                crossSectionNode.Children.Add(
                                    new NodeViewModel<ContextMenuItemViewModel>(
                                        new ContextMenuItemViewModel(
                                            Infrastructure.Properties.Resources.Link,
                                            "Link",
                                            "Link with another existing object",
                                            linkCommand,
                                            item)));
#endif

#if OTHER_DOMAIN_VERSION
                                result.Children.Add(crossSectionNode);
#endif
                            }
                        }
                        else if (item.Reference.Tag is CrossSectionConnectionsStyledShapeFactory.CrossSectionConnectionTag crossSectionConnectionTag)
                        {
                            // Both endpoints must resolve on the road, or the connection gets no
                            // Unlink entry.
                            if (crossSectionConnectionTag.SourcePoint.TryGetLeaf((Road)road, out IMetadataProvider sourceElement) &&
                        crossSectionConnectionTag.TargetPoint.TryGetLeaf((Road)road, out IMetadataProvider targetElement))
                            {
                                if (needsSeparator)
                                {
                                    result.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemViewModel.Separator));
                                    needsSeparator = false;
                                }

#if OTHER_DOMAIN_VERSION
                                EntityRepresentation representationSourceElement = sourceElement.Representation(((DocumentContext.DocumentContext)((InfrastructureWindowViewModel)crossSectionViewModel).ProjectDocumentContext).Perspective);
                                EntityRepresentation representationTargetElement = targetElement.Representation(((DocumentContext.DocumentContext)((InfrastructureWindowViewModel)crossSectionViewModel).ProjectDocumentContext).Perspective);
#endif

#if OTHER_DOMAIN_VERSION
                                NodeViewModel<ContextMenuItemViewModel> crossSectionConnectionNode = new NodeViewModel<ContextMenuItemViewModel>(
                                    new ContextMenuItemViewModel(
                                        representationSourceElement.Label + " to " + representationTargetElement.Label,
                                        "Cross section connection",
                                        "CrossSectionConnection"));
#endif

                                // The lambda captures this hit's tag, so each Unlink entry removes
                                // only its own connection.
#if OTHER_DOMAIN_VERSION
                                DelegateCommand unlink = new DelegateCommand(o => DisconnectGridViewModel(crossSectionConnectionTag));
                                crossSectionConnectionNode.Children.Add(
                                    new NodeViewModel<ContextMenuItemViewModel>(
                                        new ContextMenuItemViewModel(
                                            Infrastructure.Properties.Resources.Unlink,
                                            "Unlink",
                                            "CrossSectionConnection",
                                            unlink)));
#endif

#if OTHER_DOMAIN_VERSION
                                result.Children.Add(crossSectionConnectionNode);
#endif
                            }
                        }
                    }
                }

                return result;
            }
        }
    }
}
