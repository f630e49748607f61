/*
 * Command handlers on the partial GeometryEditor start interactive shape editing: adding points to
 * the start of an existing feature, creating arcs, lines, splines and areas, and deciding whether
 * the add-between, add-to-end, add-to-start and begin-area commands may run. Once their parameters
 * are accepted, the begin handlers switch the project view into ModifyFeature mode and then set
 * CurrentShapeMutator, the shared state that later point input works on. BeginCreateCurve is the
 * common path for lines, arcs and splines. It receives a factory delegate for the curve mutator
 * and either starts a fresh mutator or continues from the previous non-degenerate mutator or an
 * existing feature, seeding it with a start or end point. The can-execute methods resolve the
 * feature through the project document context's resolver and reject features that are not library
 * objects or shapes CanModifyShape refuses.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Mutators;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class GeometryEditor
    {
        /// <summary>
        /// Adds to start.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void AddToStart (object obj)
        {
            // Returns silently when the argument is not AddToStartParameters, when the feature
            // cannot be resolved, or when it is not a library object, so CurrentShapeMutator stays
            // unchanged in those cases.
            var parameters = obj as AddToStartParameters;
            if (parameters == null)
                return;

            var documentContext = (IDocumentContext) documentContextManager.GetProjectDocumentContext ();
            FeatureEntity feature = parameters.Feature.GetObject (documentContext.Resolver);
            if (feature == null)
                return;

            if (!feature.IsLibraryObject ())
                return;

            // The cancel property grid command runs only when the view is not already in
            // ModifyFeature mode, and it runs before the mode changes; staying in modify mode
            // leaves the grid alone.
            if (ProjectGraphicalViewModeManager.Instance.ActiveMode != GraphicalViewMode.ModifyFeature)
            {
                if (cancelPropertyGridCommand.CanExecute (null))
                    cancelPropertyGridCommand.Execute (null);

                ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.ModifyFeature;
            }

            EnsureSelected (feature);
            // A spline is rebuilt with its existing fit points and interpolation kind, so added
            // points use the same interpolation; every other shape is wrapped in a LineMutator.
            var existingSpline = feature.Shape as Spline;
            if (existingSpline != null)
            {
                CurrentShapeMutator = new SplineMutator (feature.Shape, null,
                    existingSpline.FitPoints, DimensionKind.XYZ) { InterpolationKind = existingSpline.InterpolationKind };
                // Reference Start marks the mutator as working from the start of the shape;
                // BeginCreateCurve later reads this Reference and prepends the previous start
                // point when it is Start.
                CurrentShapeMutator.Reference = ShapeMutator.MutationReference.Start;
                return;
            }
            CurrentShapeMutator = new LineMutator (feature.Shape, null, DimensionKind.XYZ);
            CurrentShapeMutator.Reference = ShapeMutator.MutationReference.Start;
        }

        private void BeginCreateArc (object arg)
        {
            // Defaults to XYZ and takes the project's ArcDimensionKind only when the context is a
            // ProjectPerspective with current settings. The value is captured by the lambda now,
            // not when the factory runs.
            var dimensionKind = DimensionKind.XYZ;
            var documentContext = (IDocumentContext) documentContextManager.GetProjectDocumentContext ();
            if (documentContext != null)
            {
                var project = documentContext.Perspective as ProjectPerspective;
                if (project != null && project.ProjectSettings.Current != null)
                    dimensionKind = project.ProjectSettings.Current.ArcDimensionKind;
            }
            // A wrong argument type becomes null here, and BeginCreateCurve then returns without
            // changing anything.
            BeginCreateCurve (arg as BeginCreateFeatureParameters,
                (shape, additionalShapeMutator) => {
                    return new ArcMutator (shape, additionalShapeMutator, dimensionKind);
                });
        }

        private void BeginCreateArea (object arg)
        {
            var parameters = arg as BeginCreateFeatureParameters;
            if (parameters == null)
                return;

            if (ProjectGraphicalViewModeManager.Instance.ActiveMode != GraphicalViewMode.ModifyFeature)
            {
                if (cancelPropertyGridCommand.CanExecute (null))
                    cancelPropertyGridCommand.Execute (null);

                ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.ModifyFeature;
            }

            var documentContext = (IDocumentContext) documentContextManager.GetProjectDocumentContext ();
            // The CreateArea application command runs first, and afterwards a fresh AreaMutator
            // replaces whatever mutator was current.
            CallDefaultCreateAreaCommand ();
            var newAreaMutator = new AreaMutator (DimensionKind.XYZ);
            CurrentShapeMutator = newAreaMutator;

            // Without a start item the empty area mutator stays current.
            if (parameters.StartItem == null)
                return;

            // The start item is looked up by RootId among the cached technical points. AppendPoint
            // returns a mutator, so its result, not the original area mutator, becomes current.
            var technicalPoint = documentContext.QueryCache.TechnicalPoints.Find (parameters.StartItem.RootId);
            CurrentShapeMutator = newAreaMutator.AppendPoint (technicalPoint);
        }

        /// <summary>
        /// Feature is a curve
        /// Check if user ask to create new or ask to append to an existing one
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="shapeMutatorProvider"></param>
        private void BeginCreateCurve (BeginCreateFeatureParameters parameters, Func<IShape, ShapeMutator, CurveMutator> shapeMutatorProvider)
        {
            if (parameters == null)
                return;

            if (ProjectGraphicalViewModeManager.Instance.ActiveMode != GraphicalViewMode.ModifyFeature)
            {
                if (cancelPropertyGridCommand.CanExecute (null))
                    cancelPropertyGridCommand.Execute (null);

                ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.ModifyFeature;
            }

            var documentContext = (IDocumentContext) documentContextManager.GetProjectDocumentContext ();

            // ForceNew always builds a mutator with no base shape and no previous mutator,
            // optionally seeded with the start item's technical point.
            if (parameters.ForceNew)
            {
                CallDefaultCreateLineCommand ();
                CurrentShapeMutator = shapeMutatorProvider.Invoke (null, null);

                if (parameters.StartItem != null)
                {
                    var point = documentContext.QueryCache.TechnicalPoints.Find (parameters.StartItem.RootId);
                    CurrentShapeMutator = CurrentShapeMutator.AppendPoint (point);
                }
            }
            else
            { // append to last feature
                // Stays null unless the existing-feature branch below resolves a library feature.
                IPoint3 lastPoint = null;
                if (parameters.ExistingFeature != null)
                {
                    // The existing feature is only loaded when there is no valid current mutator,
                    // so an edit already in progress is not replaced by it.
                    if (CurrentShapeMutator == null || !CurrentShapeMutator.IsValid)
                    {
                        FeatureEntity feature = parameters.ExistingFeature.GetObject (documentContext.Resolver);
                        if (feature == null || !feature.IsLibraryObject ())
                        {
                            CallDefaultCreateLineCommand ();
                        }
                        else
                        {
                            // FromExisting wraps the feature's shape. Even when the result is
                            // invalid it becomes current after the default command runs, and the
                            // feature is selected and its end point remembered.
                            var lastShape = ShapeMutator.FromExisting (feature.Shape);
                            if (!lastShape.IsValid)
                                CallDefaultCreateLineCommand ();
                            CurrentShapeMutator = lastShape;
                            documentContext.SelectionManager.Select (this, new SelectedItem (feature));
                            lastPoint = CurrentShapeMutator.GetEndPoint ();
                        }
                    }
                }

                // The previous mutator decides one of three cases: none (start a new curve), a
                // curve mutator (chain onto it), or an area mutator (extend its boundary).
                var lastShapeMutator = GetPreviousNonDegenerated ();
                if (lastShapeMutator == null)
                {
                    CallDefaultCreateLineCommand ();
                    CurrentShapeMutator = shapeMutatorProvider.Invoke (null, null);
                }
                else if (lastShapeMutator is CurveMutator)
                {
                    // The factory receives the previous shape and mutator. If both are the same
                    // concrete type, for example LineMutator after LineMutator, the new one is
                    // discarded and the previous mutator continues with no point added.
                    CurrentShapeMutator = shapeMutatorProvider.Invoke (lastShapeMutator.Shape, lastShapeMutator);
                    if (lastShapeMutator.GetType () == CurrentShapeMutator.GetType ())
                    {
                        // Take previously created line mutator when the same kind
                        CurrentShapeMutator = lastShapeMutator;
                        return;
                    }
                }
                else if (lastShapeMutator is AreaMutator)
                {
                    var areaMutator = (AreaMutator) lastShapeMutator;
                    // The new curve mutator is built on the area's boundary shape and boundary
                    // mutator, then wrapped in a new AreaMutator together with the previous area.
                    var additionalMutator = shapeMutatorProvider.Invoke (areaMutator.BoundaryMutator.Shape, areaMutator.BoundaryMutator);

                    CurrentShapeMutator = new AreaMutator (additionalMutator, areaMutator, DimensionKind.XYZ);
                }

                // Add previous shape to the current line mutator.
                if (lastShapeMutator != null && lastShapeMutator.IsValid)
                    switch (lastShapeMutator.Reference)
                    {
                        // Reference Before adds no connecting point.
                        case ShapeMutator.MutationReference.Before:
                            return;
                        case ShapeMutator.MutationReference.Start:
                            // Reference Start prepends the previous shape's start point, matching
                            // the Start reference set by AddToStart.
                            var startPoint = lastShapeMutator.GetStartPoint ();
                            if (startPoint != null)
                                CurrentShapeMutator = CurrentShapeMutator.PrependPoint (startPoint);
                            return;
                        default:
                            // Any other reference appends the previous shape's end point so the
                            // new curve continues from where the last one ended.
                            var endPoint = lastShapeMutator.GetEndPoint ();
                            if (endPoint != null)
                                CurrentShapeMutator = CurrentShapeMutator.AppendPoint (endPoint);
                            return;
                    }
                else if (parameters.ExistingFeature != null)
                    CurrentShapeMutator = CurrentShapeMutator.AppendPoint (lastPoint);
                else if (parameters.StartItem != null)
                {
                    var point = documentContext.QueryCache.TechnicalPoints.Find (parameters.StartItem.RootId);
                    CurrentShapeMutator = CurrentShapeMutator.AppendPoint (point);
                }
            }
        }

        /// <summary>
        /// Begins the create line.
        /// </summary>
        /// <param name="arg">The arg.</param>
        private void BeginCreateLine (object arg)
        {
            // Supplies a LineMutator factory to the shared curve logic; line and spline both use
            // fixed XYZ dimensions, unlike arcs.
            BeginCreateCurve (arg as BeginCreateFeatureParameters, (shape, additionalShapeMutator) => {
                return new LineMutator (shape, additionalShapeMutator, DimensionKind.XYZ);
            });
        }

        /// <summary>
        /// Begins the create spline.
        /// </summary>
        /// <param name="arg">The arg.</param>
        private void BeginCreateSpline (object arg)
        {
            // The spline factory passes no fit points, unlike the spline mutator built in
            // AddToStart.
            BeginCreateCurve (arg as BeginCreateFeatureParameters, (shape, additionalShapeMutator) => {
                return new SplineMutator (shape, additionalShapeMutator, DimensionKind.XYZ);
            });
        }

        /// <summary>
        /// Calls the default create area command.
        /// </summary>
        private void CallDefaultCreateAreaCommand ()
        {
            // The command is executed only when its CanExecute allows it.
            var command = ApplicationCommand.Create ("CreateArea", true);
            if (command.CanExecute (null))
                command.Execute (null);
        }

        /// <summary>
        /// Calls the default create line command.
        /// </summary>
        private void CallDefaultCreateLineCommand ()
        {
            // Runs the application command named "AddToStart" and casts it to the WPF ICommand
            // interface before checking CanExecute.
            var command = (System.Windows.Input.ICommand) ApplicationCommand.Create ("AddToStart", true);
            if (command.CanExecute (null))
                command.Execute (null);
        }

        /// <summary>
        /// Determines whether this instance [can add between] the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can add between] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        private bool CanAddBetween (object arg)
        {
            // Arcs are always rejected and the shape must pass CanModifyShape. Splines and TIN
            // meshes are then accepted without hit-testing, and any other shape is tested against
            // the ray using the first displayed shape from the ShapeManager.
            var parameters = arg as AddBetweenParameters;
            if (parameters == null)
                return false;

            var documentContext = (IDocumentContext) documentContextManager.GetProjectDocumentContext ();
            FeatureEntity feature = parameters.Feature.GetObject (documentContext.Resolver);
            if (feature == null || !feature.IsLibraryObject ())
                return false;

            if (feature.Shape is Arc)
                return false;

            if (!CanModifyShape (feature.Shape))
                return false;

            if (feature.Shape is Spline)
                return true;

            if (feature.Shape is TinMesh)
                return true;

            ShapeManager service = ProjectDisplayManager.ShapeManager;

            IShape shape = service.GetShapes (feature).FirstOrDefault ();
            if (shape == null)
                return false;

            int segmentPosition;
            int segmentIndex;

            // A ray that misses the displayed shape returns false.
            if (Alrinor.Sprout.Geometry.ShapeUtils.GetIntersectedShapePosition (shape, parameters.Ray, out segmentPosition, out segmentIndex))
            {
                ICurve curve;

                var polygon = shape as Polygon;
                if (polygon != null)
                {
                    // Only the first outer boundary of a polygon is examined.
                    var polyline = polygon.OuterBoundaries.First ();
                    // An index past the last segment is accepted. For example, with Count 4 and
                    // segmentIndex 4, the test 4 <= 3 fails and true is returned.
                    if (segmentIndex <= polyline.Count - 1)
                    {
                        curve = (ICurve) polyline[segmentIndex];
                    }
                    else
                    {
                        return true;
                    }

                    if (curve == null)
                        return false;

                    // Adding between is refused when the hit segment is an arc.
                    return !(curve is Arc);
                }

                var polyline2 = shape as Polyline;
                if (polyline2 != null)
                {
                    // For a polyline the hit segment is indexed directly and must be a non-null,
                    // non-arc curve.
                    ICurve b = (ICurve) polyline2[segmentIndex];

                    if (b != null)
                    {
                        return !(b is Arc);
                    }

                    return false;
                }

                // An intersected shape that is neither polygon nor polyline is accepted.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance [can add to end] the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can add to end] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        private bool CanAddToEnd (object arg)
        {
            var parameters = arg as AddToEndParameters;
            if (parameters == null)
                return false;

            // The declared object type is checked before resolving, so references to non-feature
            // objects are rejected without a lookup.
            if (!typeof (FeatureEntity).IsAssignableFrom (parameters.Feature.ObjectType))
                return false;

            var documentContext = (IDocumentContext) documentContextManager.GetProjectDocumentContext ();
            FeatureEntity f = parameters.Feature.GetObject (documentContext.Resolver);
            if (f != null)
            {
                if (f.IsLibraryObject ())
                    return CanModifyShape (f.Shape);
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance [can add to start] the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can add to start] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        private bool CanAddToStart (object arg)
        {
            // Uses the same rules as CanAddToEnd, applied to AddToStartParameters.
            var parameters = arg as AddToStartParameters;
            if (parameters == null)
                return false;

            if (!typeof (FeatureEntity).IsAssignableFrom (parameters.Feature.ObjectType))
                return false;

            var documentContext = (IDocumentContext) documentContextManager.GetProjectDocumentContext ();
            FeatureEntity f = parameters.Feature.GetObject (documentContext.Resolver);
            if (f != null)
            {
                if (f.IsLibraryObject ())
                    return CanModifyShape (f.Shape);
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance [can begin create area] the specified arg.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can begin create area] the specified arg; otherwise, <c>false</c>.
        /// </returns>
        private bool CanBeginCreateArea (object arg)
        {
            var parameters = arg as BeginCreateFeatureParameters;
            if (parameters == null)
                return false;

            // Area creation is allowed under exactly the conditions CanBeginCreateCurve applies to
            // the same parameters.
            return CanBeginCreateCurve (parameters);
        }
    }
}
