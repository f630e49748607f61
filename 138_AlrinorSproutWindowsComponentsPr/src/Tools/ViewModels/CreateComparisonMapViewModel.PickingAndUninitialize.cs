using System.Collections.Concurrent;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using static Alrinor.Sprout.Windows.Components.Extensions;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <summary>
    /// Viewmodel for the CreateComparisonMap tool.
    /// </summary>
    internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>, IHandle<EscPressedEventArgs>
    {
        #region Methods
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            Alrinor.Sprout.Geometry.Contracts.IPoint3 point;
            // A scan point hit supplies its point directly. Otherwise a technical point is looked
            // up, and as a last resort the pick position is used; a 2D pick position becomes a 3D
            // point.
            var scanPointIntersectionResult = item as IScanPointIntersectionResult;
            if (scanPointIntersectionResult != null)
            {
                point = scanPointIntersectionResult.Point;
            }
            else
            {
                if (item.Reference != null && (typeof(Alrinor.Sprout.Dom.TechnicalPoint).IsAssignableFrom(item.Reference.GetType())))
                {
#if OTHER_DOMAIN_VERSION
                    point = (Alrinor.Sprout.Geometry.Contracts.IPoint3)item.Reference;
#endif
                }
                else
                {
#if OTHER_DOMAIN_VERSION
                    var pt3 = item.PickPosition as Alrinor.Sprout.Geometry.Contracts.IPoint3;
#endif
#if OTHER_DOMAIN_VERSION
                    point = pt3 != null ? new Point3(pt3) : new Point3((Alrinor.Sprout.Geometry.Contracts.IPoint2)item.PickPosition);
#endif
                }
            }

            // Points are filled strictly in order first, second, third; each pick fills only the
            // first empty slot and then returns. Once all three are set, further picks are ignored
            // until the slots are cleared.
            if (this.FirstPoint == null)
            {
                // A picked position that is not already a technical point is wrapped as a
                // construction point named after its slot, so every stored point is a technical
                // point of some kind.
#if OTHER_DOMAIN_VERSION
                if (!(point is Alrinor.Sprout.Dom.TechnicalPoint))
                {
                    point = CreateConstructionVirtualTechnicalPoint(point, Resources.PropertyDefinitionName_FirstPoint);
                }
#endif

#if OTHER_DOMAIN_VERSION
                this.FirstPoint = point;
#endif
                return;
            }

            if (this.SecondPoint == null)
            {
#if OTHER_DOMAIN_VERSION
                if (!(point is Alrinor.Sprout.Dom.TechnicalPoint))
                {
                    point = CreateConstructionVirtualTechnicalPoint(point, Resources.PropertyDefinitionName_SecondPoint);
                }
#endif

#if OTHER_DOMAIN_VERSION
                this.SecondPoint = point;
#endif
                return;
            }

            if (this.ThirdPoint == null)
            {
#if OTHER_DOMAIN_VERSION
                if (!(point is Alrinor.Sprout.Dom.TechnicalPoint))
                {
                    point = CreateConstructionVirtualTechnicalPoint(point, Resources.PropertyDefinitionName_ThirdPoint);
                }
#endif

#if OTHER_DOMAIN_VERSION
                this.ThirdPoint = point;
#endif
                return;
            }
        }

        public override void Reset()
        {
        }

        public void SetSelectedItemsAsMeasuredFeature()
        {
            var measuredComparisonMapReferenceKind = SelectedMeasuredType;
            // The current selection is read as references of the measured kind chosen in the tool.
            // The flyout state and validity are raised again so the view picks up the new feature.
            var comparisonMapReferences = GetSelectedItemsAsComparisonMapReferences(measuredComparisonMapReferenceKind);
            SetMeasuredComparisonMapReference(comparisonMapReferences);
            NotifyOfPropertyChange(() => IsSelectMeasuredComparisonMapReferenceFlyoutOpen);
#if OTHER_DOMAIN_VERSION
            NotifyOfPropertyChange(() => AreAllInputsValid);
#endif
        }

        public void SetSelectedItemsAsReferenceFeature()
        {
            var referenceComparisonMapReferenceKind = SelectedReferenceType;
            // Same steps as for the measured feature, using the reference kind and the reference
            // flyout.
            var comparisonMapReferences = GetSelectedItemsAsComparisonMapReferences(referenceComparisonMapReferenceKind);
            SetReferenceComparisonMapReference(comparisonMapReferences);
            NotifyOfPropertyChange(() => IsSelectReferenceComparisonMapReferenceFlyoutOpen);
#if OTHER_DOMAIN_VERSION
            NotifyOfPropertyChange(() => AreAllInputsValid);
#endif
        }

        public override void UnInitialize()
        {
            base.UnInitialize();

            if (DocumentContext != null)
            {
                // Unsubscribing here pairs with the subscription made when the tool starts, so a
                // closed tool no longer reacts to selection changes.
                DocumentContext.SelectionManager.SelectionChanged -= OnSelectionChanged;
            }

            if (SelectedComparisonMapViewModel != null)
            {
                SelectedComparisonMapViewModel.PropertyChanged -= OnPropertyChanged;
                SelectedComparisonMapViewModel = null;
            }

            // A flyout is deactivated only while it is open; the reference is dropped either way
            // so a later initialization starts without it.
            if (SelectReferenceComparisonMapReferenceFlyoutViewModel != null)
            {
                if (IsSelectReferenceComparisonMapReferenceFlyoutOpen)
                {
#if OTHER_DOMAIN_VERSION
                    DeactivateItem(SelectReferenceComparisonMapReferenceFlyoutViewModel, true);
#endif
                }

                SelectReferenceComparisonMapReferenceFlyoutViewModel = null;
            }

            if (SelectMeasuredComparisonMapReferenceFlyoutViewModel != null)
            {
                if (IsSelectMeasuredComparisonMapReferenceFlyoutOpen)
                {
#if OTHER_DOMAIN_VERSION
                    DeactivateItem(SelectMeasuredComparisonMapReferenceFlyoutViewModel, true);
#endif
                }

                SelectMeasuredComparisonMapReferenceFlyoutViewModel = null;
            }

            // Backing fields are assigned directly, so property setters do not run during
            // teardown. These are the same defaults a fresh tool starts with.
#if OTHER_DOMAIN_VERSION
            selectedPlaneMethod = ComparisonMapReferencePlaneKind.Best3PointsPlane;
#endif
            invertDirection = false;
            selectedReferenceType = ComparisonMapReferenceKind.Plane;
            selectedMeasuredType = ComparisonMapReferenceKind.Plane;
            firstPoint = null;
            secondPoint = null;
            thirdPoint = null;
            selectedHorizontalPlaneHeight = double.NaN;
#if OTHER_DOMAIN_VERSION
            selectedDirectionKind = ComparisonMapDirectionKind.Normal;
#endif

            DeactivatePickPointHandler();
#if OTHER_DOMAIN_VERSION
            DocumentContext?.ShapeManager.ClearTemporaryShapes();
#endif
            ShapeManager activeShapeMgr = ProjectDisplayManager.ShapeManager;
#if OTHER_DOMAIN_VERSION
            PerspectiveWorkspaceComponent workspace = DocumentContext?.GetWorkspace<PerspectiveWorkspaceComponent>();
#endif
#if OTHER_DOMAIN_VERSION
            if (workspace != null)
            {
                // Shapes shown while the tool was active are removed from the active template
                // before object modification is resumed for this tool.
                workspace.RemovePreviouslyActiveShapesFromActiveTemplate(activeShapeMgr);
                workspace.Hosting.ResumeModifyingObjectsInContext(activeShapeMgr, this);
            }
#endif
        }

        void IHandle<EscPressedEventArgs>.Handle(EscPressedEventArgs message)
        {
            // Escape clears only the plane method inputs, not the chosen features; validity is
            // raised again because the inputs have changed.
            ResetPlaneMethodVariables();
#if OTHER_DOMAIN_VERSION
            NotifyOfPropertyChange(() => AreAllInputsValid);
#endif
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Returns early unless layers, comparison maps or settings changed. The later checks
            // narrow this further: only a settings change under the project perspective key leads
            // to any work.
#if OTHER_DOMAIN_VERSION
            if (!message.AnyChangesWithin(@"/CatalogSnapshot/GraphicsSection/Layers") && !message.AnyChangesOfType<ComparisonMap>() && message.ModifiedSettings == null)
            {
                return;
            }
#endif

            if (projectPerspective == null)
            {
                return;
            }

            if (SelectedComparisonMapViewModel == null)
            {
                return;
            }

            if (message.ModifiedSettings == null)
            {
                return;
            }

            if (!message.ModifiedSettings.TryGetValue(@"/ProjectSettings/ProjectPerspective", out var value))
            {
                return;
            }

            // For each perspective difference, the old instance is tried first and then the new
            // one, so both removed and added layers are matched against the selected map's layer.
            if (SelectedComparisonMapViewModel.Layer is LayerViewModelProvider.LayerPropertyViewModel comparisonMapLayerViewModel)
            {
                foreach (var difference in value)
                {
                    var layer = difference.OldInstance as IPredefinedLayer ?? difference.NewInstance as IPredefinedLayer;

                    if (layer != null && layer.IsIdentical(comparisonMapLayerViewModel.Id))
                    {
                        // The layer is torn down before it is set up again so the map's layer
                        // bindings are rebuilt from the changed definition.
                        UnInitializeLayer(SelectedComparisonMapViewModel);
                        InitializeLayer(SelectedComparisonMapViewModel);
                    }
                }
            }
        }

        protected override bool CanRunCommand(object o)
        {
            // The command is offered only when the surface volumes feature is licensed, the
            // parameters carry a document context, a project exists and that project is not
            // read-only.
#if OTHER_DOMAIN_VERSION
            if (!Product.Current.Is(Product.Features.SurfaceVolumes))
            {
                return false;
            }
#endif

            if (!(o is CreateComparisonMapParameters createComparisonMapParameters))
            {
                return false;
            }

            var documentContext = ((BaseCommandParameters)createComparisonMapParameters).DocumentContext;

            if (documentContext == null)
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            var project = WorkspaceExtensions.GetProject(documentContext);
#endif

#if OTHER_DOMAIN_VERSION
            if (project == null)
            {
                return false;
            }
#endif

#if OTHER_DOMAIN_VERSION
            return !project.IsReadOnly;
#else
            return default;
#endif
        }

        private static void AddContructionPointToComparisonMapReference(object comparisonMapReference, object propertyKey, object point)
        {
            // A null point adds nothing. A technical point is stored as a virtual technical point
            // built from it; any other point is copied into a new Point3.
            if (point != null)
            {
                var tp = point as ITechnicalPoint;
                if (tp != null)
                {
                    ((Alrinor.Sprout.Dom.Features.IComparisonMapReference)comparisonMapReference).Properties.Add((string)propertyKey, new VirtualTechnicalPoint(tp));
                    return;
                }

                ((Alrinor.Sprout.Dom.Features.IComparisonMapReference)comparisonMapReference).Properties.Add((string)propertyKey, new Point3((Alrinor.Sprout.Geometry.Contracts.IPoint3)point));
            }
        }

        private static string PlaneMethodsToolTipSelector(object arg)
        {
            var methods = (ComparisonMapReferencePlaneKind)arg;

            // A kind with no tooltip case yields null, so no tooltip is shown for it.
            switch (methods)
            {
#if OTHER_DOMAIN_VERSION
                case ComparisonMapReferencePlaneKind.Best3PointsPlane:
                    return Resources.ComparisonMapReference_Best3PointsPlane_ToolTip;
#endif
#if OTHER_DOMAIN_VERSION
                case ComparisonMapReferencePlaneKind.HorizontalPlane:
                    return Resources.ComparisonMapReference_HorizontalPlane_ToolTip;
#endif
#if OTHER_DOMAIN_VERSION
                case ComparisonMapReferencePlaneKind.FreePlane:
                    return Resources.ComparisonMapReference_FreePlane_ToolTip;
#endif
            }

            return null;
        }
        #endregion Methods
    }
}
