using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <seealso cref="CreateObjectViewModel" />
    /// <seealso cref="IHandle{Alrinor.Sprout.Interactivity.ModelChangedEventArgs}" />
    /// <seealso cref="IHandle{Alrinor.Sprout.ComponentModel.EscPressedEventArgs}" />
    internal sealed partial class CreateComparisonMapViewModel : Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels.CreateObjectViewModel, IHandle<Alrinor.Sprout.Interactivity.ModelChangedEventArgs>, IHandle, IHandle<Alrinor.Sprout.ComponentModel.EscPressedEventArgs>
    {
        /// <summary>Gets the selected items as comparison map references.</summary>
        /// <param name="comparisonMapReferenceKind">Kind of the comparison map reference.</param>
        /// <returns>IEnumerable&lt;ComparisonMapReference&gt;.</returns>
        public IEnumerable<ComparisonMapReference> GetSelectedItemsAsComparisonMapReferences(ComparisonMapReferenceKind comparisonMapReferenceKind)
        {
            // Maps the current selection to comparison map references of the requested kind. The
            // result is null when nothing of that kind is selected. It is also null for an
            // unhandled kind, or when a required lookup fails. Callers must therefore tell null
            // apart from an empty sequence. Sequences are lazy LINQ queries over SelectedItems, so
            // they read the selection when enumerated, not when this method returns.
            ComparisonMapReferenceKind comparisonMapReferenceKind2 = comparisonMapReferenceKind;

            // Each case tries its branches in order and returns from the first selected type that
            // matches. A case falls through to the final null only when no branch applies.
            switch (comparisonMapReferenceKind2)
            {
                case ComparisonMapReferenceKind.Surface:
                    if (DocumentContext.SelectionManager.IsTypeSelected<Surface>())
                    {
                        // Surfaces are keyed by the selection's object reference id, not by a
                        // resolved object. Items whose object cannot be resolved still produce a
                        // reference.
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.SelectionManager.SelectedItems?.Where(s => s.TypeInformation.HasKeyAssignableFrom<Surface>()).Select(s => new ComparisonMapReference
                        {
                            EntityKey = s.ObjectReference.ObjectId,
                            ReferenceKind = ComparisonMapReferenceKind.Surface
                        });
#endif
                    }
                    else if (DocumentContext.SelectionManager.IsTypeSelected<IUnconstrainedMesh>())
                    {

                        // Only meshes that are also Surface instances are kept. Other
                        // unconstrained meshes are dropped silently, so the sequence can be empty
                        // even though a mesh is selected.
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.SelectionManager.SelectedItems?.Where(si => si.TypeInformation.HasKeyAssignableFrom<IUnconstrainedMesh>())
                            .Select(s => s.GetObject<IUnconstrainedMesh>()).WhereNotNull().Select(s => s as Surface).Where(s => s != null).Select(surface => new ComparisonMapReference
                        {
                            EntityKey = surface.Id,
                            ReferenceKind = ComparisonMapReferenceKind.Surface
                        });
#endif
                    }
                    break;

                case ComparisonMapReferenceKind.Point:
                    if (DocumentContext.SelectionManager.IsTypeSelected<TechnicalPoint>())
                    {
                        // GetObject results are not filtered for null here, unlike the Surface and
                        // Area cases. An item that fails to resolve would throw when the sequence
                        // is enumerated.
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.SelectionManager.SelectedItems?.Where(s => s.TypeInformation.HasKeyAssignableFrom<TechnicalPoint>()).Select(s => s.GetObject<TechnicalPoint>()).Select(tp => new ComparisonMapReference
                        {
                            EntityKey = tp.Id,
                            ReferenceKind = ComparisonMapReferenceKind.Point
                        });
#endif
                    }
                    break;

                case ComparisonMapReferenceKind.Scan:
                    if (DocumentContext.SelectionManager.IsTypeSelected<Scan>())
                    {
                        // When scans themselves are selected, they take precedence over a frustum
                        // selection. The frustum branch below runs only when no Scan is selected.
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.SelectionManager.SelectedItems?.Where(s => s.TypeInformation.HasKeyAssignableFrom<Scan>())
                            .Select(s => s.GetObject<Scan>()).Select(scan => new ComparisonMapReference
                            {
                                EntityKey = scan.Id,
                                ReferenceKind = ComparisonMapReferenceKind.Scan
                            });
#endif
                    }
                    else if (DocumentContext.SelectionManager.IsTypeSelected<SelectedFrustum>())
                    {

                        // select by limiting factor
#if OTHER_DOMAIN_VERSION
                        selectedFrustum = DocumentContext.SelectionManager.SelectedItems?.FirstOrDefault(sl => sl.TypeInformation.HasKeyAssignableFrom<SelectedFrustum>())?.Value as SelectedFrustum;
#endif
                        // A frustum type can be reported as selected while its value is not a
                        // SelectedFrustum. In that case the caller gets null rather than an empty
                        // sequence.
                        if (selectedFrustum == null)
                        {
                            // The frustum is stored in a field, and the query below captures that
                            // field, not a local. Enumerating after another call has replaced
                            // selectedFrustum uses the newer frustum.
                            return null;
                        }


                        // return
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.QueryCache.Scans.ToList()
                            .Where(scan => scan.FrustumMatches(selectedFrustum.Frustum))
                            .Where(scan => !scan.FrustumNonMatches(selectedFrustum.Frustum))
                            .Select(scan => new ComparisonMapReference
                            {
                                EntityKey = scan.Id,
                                ReferenceKind = ComparisonMapReferenceKind.Scan
                            });
#endif
                    }
                    // Scans are snapshotted with ToList, then filtered lazily. A scan must pass
                    // the FrustumMatches test and fail the FrustumNonMatches test to be kept.
                    break;

                case ComparisonMapReferenceKind.ScanGroup:
                    if (DocumentContext.SelectionManager.IsTypeSelected<ScanGroup>())
                    {
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.SelectionManager.SelectedItems?.Where(s => s.TypeInformation.HasKeyAssignableFrom<ScanGroup>())
                            .Select(s => s.GetObject<ScanGroup>()).Select(scan => new ComparisonMapReference
                            {
                                EntityKey = scan.Id,
                                ReferenceKind = ComparisonMapReferenceKind.ScanGroup
                            });
#endif
                    }
                    else if (DocumentContext.SelectionManager.IsTypeSelected<SelectedFrustum>())
                    {

                        // select by limiting factor
#if OTHER_DOMAIN_VERSION
                        selectedFrustum = DocumentContext.SelectionManager.SelectedItems?.FirstOrDefault(sl => sl.TypeInformation.HasKeyAssignableFrom<SelectedFrustum>())?.Value as SelectedFrustum;
#endif
                        // Same frustum fallback as for scans, but groups are filtered by
                        // FrustumMatches alone.
                        if (selectedFrustum == null)
                        {
                            return null;
                        }


                        // return
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.QueryCache.ScanGroups.ToList()
                            .Where(scan => scan.FrustumMatches(selectedFrustum.Frustum))
                            .Select(scan => new ComparisonMapReference
                            {
                                EntityKey = scan.Id,
                                ReferenceKind = ComparisonMapReferenceKind.ScanGroup
                            });
#endif
                    }
                    break;

#if OTHER_DOMAIN_VERSION
                case ComparisonMapReferenceKind.Model:
                    if (DocumentContext.SelectionManager.IsTypeSelected<IIfcObject>())
                    {
                        // The gate checks for any IIfcObject, but only IfcModel items are
                        // inspected. Selecting IFC objects without their model yields no entry
                        // here, and the method returns null below.
                        var firstOrDefault = DocumentContext.SelectionManager.SelectedItems?
                            .Where(s => s.TypeInformation.HasKeyAssignableFrom<IfcModel>())
                            .FirstOrDefault();
                        // RootId identifies the owning model. Only the first IfcModel item is
                        // used, so at most one Model reference is ever returned.
                        string id = firstOrDefault?.ObjectReference?.RootId;

                        if (String.IsNullOrEmpty(id))
                            return null;

                        // The model is resolved through the query cache. An id that no longer
                        // exists in the cache gives null rather than a reference to a stale key.
                        IfcModel ifcModel = DocumentContext.QueryCache.IfcModels.Find(id);
                        if (ifcModel == null)
                            return null;

                        // return
                        return new ComparisonMapReference[]
                        {
                            new ComparisonMapReference
                            {
                                // The key comes from the resolved model, not from the selection
                                // reference.
                                EntityKey = ifcModel.Id,
                                ReferenceKind = ComparisonMapReferenceKind.Model
                            }
                        };
                    }
                    break;

#endif
                case ComparisonMapReferenceKind.IfcObject:
                    if (DocumentContext.SelectionManager.IsTypeSelected<IIfcObject>())
                    {
                        // This uses the same IIfcObject gate as Model, but keeps IfcAbstractObject
                        // items and uses their object ids directly.
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.SelectionManager.SelectedItems?.Where(s => s.TypeInformation.HasKeyAssignableFrom<IfcAbstractObject>())
                            .Select(s => new ComparisonMapReference
                            {
                                EntityKey = s.ObjectReference.ObjectId,
                                ReferenceKind = ComparisonMapReferenceKind.IfcObject
                            });
#endif
                    }
                    break;

                case ComparisonMapReferenceKind.Area:
                    if (DocumentContext.SelectionManager.IsTypeSelected<Area>())
                    {
                        // WhereNotNull drops selection items whose Area cannot be resolved.
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.SelectionManager.SelectedItems?.Where(s => s.TypeInformation.HasKeyAssignableFrom<Area>())
                            .Select(s => s.GetObject<Area>()).WhereNotNull().Select(area => new ComparisonMapReference
                            {
                                EntityKey = area.Id,
                                ReferenceKind = ComparisonMapReferenceKind.Area
                            });
#endif
                    }
                    break;

                case ComparisonMapReferenceKind.Line:
                    if (DocumentContext.SelectionManager.IsTypeSelected<Line>())
                    {
                        // Lines without references are excluded, so a selection made only of such
                        // lines returns an empty sequence, not null.
#if OTHER_DOMAIN_VERSION
                        return DocumentContext.SelectionManager.SelectedItems?.Where(s => s.TypeInformation.HasKeyAssignableFrom<Line>())
                            .Select(s => s.GetObject<Line>()).Where(l => !l.References.IsNullOrEmpty()).Select(area => new ComparisonMapReference
                            {
                                EntityKey = area.Id,
                                ReferenceKind = ComparisonMapReferenceKind.Line
                            });
#endif
                    }
                    break;

#if OTHER_DOMAIN_VERSION
                case ComparisonMapReferenceKind.Phase:
                    if (DocumentContext.SelectionManager.IsTypeSelected<Plane3>())
                    {
                        // Planes use the selection object id, like surfaces, without resolving the
                        // Plane3 object.
                        return DocumentContext.SelectionManager.SelectedItems?.Where(s => s.TypeInformation.HasKeyAssignableFrom<Plane3>()).Select(s => new ComparisonMapReference
                        {
                            EntityKey = s.ObjectReference.ObjectId,
                            ReferenceKind = ComparisonMapReferenceKind.Phase
                        });
                    }
                    break;

#endif
                default:
                    return null;
            }
            return null;
        }

        /// <summary>Gets validation rules for this ViewModel.</summary>
        /// <returns>A collection of validation rules for this ViewModel.</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // No validation rules apply, so the enumerator is always empty.
            yield break;
        }

        /// <summary>Opens the select measured comparison map reference flyout.</summary>
        public void OpenSelectMeasuredComparisonMapReferenceFlyout()
        {
            // The open state reflects whether ActivateFlyout succeeded. The preselection and the
            // active-flyout tracking below still run even if it did not.
            this.IsSelectMeasuredComparisonMapReferenceFlyoutOpen = ActivateFlyout(this.SelectMeasuredComparisonMapReferenceFlyoutViewModel);

            // This preselects the current map's measured targets. When no comparison map is
            // selected, null is passed.
            this.SelectMeasuredComparisonMapReferenceFlyoutViewModel.SelectComparisonMapReferences(selectedComparisonMapViewModel?.Targets);
            // This records which flyout is active, so later handling (such as the Esc or
            // model-change handlers) can tell the measured and reference pickers apart.
            this.activeSelectComparisonMapReferenceFlyout = this.SelectMeasuredComparisonMapReferenceFlyoutViewModel;
        }

        /// <summary>Opens the select reference comparison map reference flyout.</summary>
        public void OpenSelectReferenceComparisonMapReferenceFlyout()
        {
            // This mirrors the measured flyout, but for the reference side of the map.
            this.IsSelectReferenceComparisonMapReferenceFlyoutOpen = ActivateFlyout(this.SelectReferenceComparisonMapReferenceFlyoutViewModel);

            // This preselects the map's References rather than its Targets.
            this.SelectReferenceComparisonMapReferenceFlyoutViewModel.SelectComparisonMapReferences(selectedComparisonMapViewModel?.References);
            this.activeSelectComparisonMapReferenceFlyout = this.SelectReferenceComparisonMapReferenceFlyoutViewModel;
        }
    }
}
