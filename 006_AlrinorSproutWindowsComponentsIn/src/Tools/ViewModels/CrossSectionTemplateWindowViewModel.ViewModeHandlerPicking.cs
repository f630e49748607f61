/*
 * Turns picks in the cross-section template window into selections, and redirects object providers
 * so that component-template references resolve against the window's own template. ReplaceRoots
 * rewrites providers lazily, and PickItem turns a ray hit into a selection through the project
 * document's selection manager. Both read the template held by the enclosing window view model.
 * When that template is null, PickItem falls back to selecting the plain reference.
 */
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Operations.Pcl;
using System.IO;
using Telerik.Windows.Controls;


namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    public sealed partial class CrossSectionTemplateWindowViewModel : InfrastructureWindowViewModel
    {
        private sealed partial class CrossSectionTemplateViewModeHandler : InfrastructureViewModeHandler
        {
            /// <summary>
            /// Runs as a lazy iterator. Each provider whose root type is assignable to
            /// ICrossSectionComponentTemplate is swapped for a provider over the window's template
            /// that keeps the original reference. Every other provider passes through unchanged.
            /// </summary>
            public override IEnumerable<IObjectProvider> ReplaceRoots(
                IEnumerable<IObjectProvider> providers)
            {
                foreach (var provider in providers)
                {
                    var reference = provider.GetObjectReference();
                    if (typeof(ICrossSectionComponentTemplate).IsAssignableFrom(reference.RootType))
                    {
                        yield return
                            new ObjectProvider<IMetadataProvider>(
                                (CrossSectionTemplate)((CrossSectionTemplateWindowViewModel)crossSectionTemplateWindowViewModel).crossSectionTemplate,
                                reference);
                        continue;
                    }
                    yield return provider;
                }
            }

            public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
            {
                var manager = ((InfrastructureManagerContext)this.Context).ProjectDocumentContext.SelectionManager;
                // A pick that hits nothing clears the whole selection instead of leaving it as it
                // was.
                if (item == null)
                {
                    manager.ClearSelection();
                    return;
                }
                var tmplate = ((CrossSectionTemplateWindowViewModel)crossSectionTemplateWindowViewModel).crossSectionTemplate;
                // Hits on component templates and construction points are selected alone and
                // return early, so the Ctrl-append path below never applies to them.
                if (tmplate != null)
                {
                    if (typeof(ICrossSectionComponentTemplate).IsAssignableFrom(item.Reference.LeafType))
                    {
                        var compTemp = ObjectProvider.Create<CrossSectionTemplate, ICrossSectionComponentTemplate>(
                            (CrossSectionTemplate)tmplate,
                            item.Reference as ObjectReference<CrossSectionTemplate, ICrossSectionComponentTemplate>
                        );
                        manager.Select(this, new SelectedItem(compTemp));
                        return;
                    }
                    if (typeof(ICrossSectionConstructionPoint).IsAssignableFrom(item.Reference.LeafType))
                    {
                        var compTemp = ObjectProvider.Create<CrossSectionTemplate, ICrossSectionConstructionPoint>(
                            (CrossSectionTemplate)tmplate,
                            item.Reference as ObjectReference<CrossSectionTemplate, ICrossSectionConstructionPoint>
                        );
                        manager.Select(this, new SelectedItem(compTemp));
                        return;
                    }
                }
                // Any other hit selects its reference. The selection extension records the exact
                // picked location, taking a scan point's position first and otherwise the hit
                // shape when it is a point.
                var selectedPoint = new SelectedItem(item.Reference);
                var scanPoint = item as IScanPointIntersectionResult;
                if (scanPoint != null)
                {
                    selectedPoint.SelectionExtension = scanPoint.Point;
                }
                else if (item.Shape as IPoint3 != null)
                {
                    selectedPoint.SelectionExtension = item.Shape;
                }
                // With either Ctrl key held, the new item is appended to the current selection, so
                // two selected items become three. Without Ctrl, the selection is replaced by this
                // single item.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    manager.Select(this, manager.SelectedItems.Concat(new SelectedItem[] { selectedPoint }));
                    return;
                }
                manager.Select(this, selectedPoint);
            }
        }
    }
}
