/*
 * Wires the editor's commands into the project command system and carries out several shape edits
 * on project features: removing a point, reversing a curve or polygon, stepping back to the
 * previous mutator, and entering split mode. Each edit resolves its target feature through the
 * project document context, builds a changed copy of the shape, and records a modify or delete
 * operation in the catalog history. RemoveFromFeature and SplitFeatures share a two-step flow:
 * they switch the graphical view mode and keep the target in FeatureToRemoveFrom or FeatureToSplit
 * for later interaction. RegisterCommands and UnregisterCommands list the same resource keys, so a
 * command added to one needs adding to the other.
 */
using System;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Mutators;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Windows;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class GeometryEditor
    {
        static GeometryEditor()
        {
            // Lazy defers building the single editor until InstanceField.Value is first read, and
            // its default thread-safety mode runs the factory once even when several threads read
            // it at the same moment.
            InstanceField = new Lazy<GeometryEditor>(() => new GeometryEditor());
        }

        private void RegisterCommands()
        {
            // Each registration pairs an execute delegate with a can-execute predicate that reads
            // the same argument. The line, spline and arc creation commands share
            // CanBeginCreateCurve, while area creation has its own check.
            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.BeginCreateLineCommand, (args) => BeginCreateLine(args), (args) => CanBeginCreateCurve(args));
            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.BeginCreateSplineCommand, (args) => BeginCreateSpline(args), (args) => CanBeginCreateCurve(args));
            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.BeginCreateAreaCommand, (args) => BeginCreateArea(args), (args) => CanBeginCreateArea(args));
            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.BeginCreateArcCommand, (args) => BeginCreateArc(args), (args) => CanBeginCreateCurve(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.FinishShapeEditingCommand, (args) => FinishShapeEditing(args), (args) => CanFinishShapeEditing(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.CancelShapeEditingCommand, (args) => CancelShapeEditing(args), (args) => CanCancelShapeEditing(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.AddBetweenCommand, (args) => AddBetween(args), (args) => CanAddBetween(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.AddToStartCommand, (args) => AddToStart(args), (args) => CanAddToStart(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.AddToEndCommand, (args) => AddToEnd(args), (args) => CanAddToEnd(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.CloseCurrentShapeCommand, (args) => CloseCurrentShape(args), (args) => CanCloseCurrentShape(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.RemoveFromFeatureCommand, (args) => RemoveFromFeature(args), (args) => CanRemoveFromFeature(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.RevertLastShapeEditCommand, (args) => RevertLastShapeEdit(args), (args) => CanRevertLastShapeEdit(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.JoinFeaturesCommand, (args) => JoinFeatures(args), (args) => CanJoinFeatures(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.SplitFeaturesCommand, (args) => SplitFeatures(args), (args) => CanSplitFeatures(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.ConvertToLineCommand, (args) => ConvertToLine(args), (args) => CanConvertToLine(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.ConvertToSplineCommand, (args) => ConvertToSpline(args), (args) => CanConvertToSpline(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.ReverseShapeCommand, (args) => ReverseShape(args), (args) => CanReverseShape(args));

            ProjectCommandEnforcer.CreateAndRegister(ModuleResources.ConvertToArcCommand, (args) => ConvertToArc(args), (args) => CanConvertToArc(args));
        }

        /// <summary>
        /// Works in two steps: with a null Point it enters RemovePoint mode and remembers the
        /// feature, and with a point it removes that point from a Line or an IArea. Other feature
        /// types fall through every branch unchanged.
        /// </summary>
        private void RemoveFromFeature(object obj)
        {
            var parameters = obj as RemoveFromFeatureParameters;
            if (parameters is null)
            {
                return;
            }
            var pointToRemove = parameters.Point;
            var documentContext = documentContextManager.GetProjectDocumentContext();
            // The feature is resolved before the point check, so the mode-switching branch can
            // store it as well.
            var feature = parameters.Feature.GetObject(documentContext.Resolver);

            if (pointToRemove is null)
            {
                if (ProjectGraphicalViewModeManager.Instance.ActiveMode != GraphicalViewMode.RemovePoint)
                {
                    // Pending property grid edits are cancelled before the mode changes; the
                    // command may be unset, hence the null check.
                    if (cancelPropertyGridCommand != null)
                    {
                        cancelPropertyGridCommand.Execute(null);
                    }

                    ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.RemovePoint;
                }
                // Assigned even when RemovePoint mode was already active, so a repeated call
                // retargets the mode to the new feature.
                FeatureToRemoveFrom = feature;
                return;
            }

            var line = feature as Line;
            if (line != null)
            {
                var lineViewModel = Alrinor.Sprout.Dom.Windows.EntityViewModel.TryBoxEntityAware<LineViewModel>(line);
                // The edit works on a clone of the view model's shape, so the view model keeps its
                // current shape until the new one is assigned; with no view model the method does
                // nothing.
                var geometry = lineViewModel != null ? Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone<IShape>(lineViewModel.Shape) : null;
                if (geometry == null)
                {
                    return;
                }
                geometry = Alrinor.Sprout.Dom.ShapeExtensions.RemovePoint(geometry, pointToRemove);
                // A null result from RemovePoint is treated as the line having no usable shape
                // left, so the whole line is deleted instead of modified.
                if (geometry == null)
                {
                    var deleteLineOperation = Operation.Factory.NewDeleteOperation(line);
                    if (deleteLineOperation != null)
                    {
                        // A failed operation is logged through LogFailedOperation, and the failure
                        // notification is suppressed.
                        documentContext.Catalog.History.Do(deleteLineOperation, Operation.LogFailedOperation, OperationNotificationOptions.ElideFailureNotification);
                    }
                    return;
                }
                // The shape is simplified before assignment, so the stored curve reflects the
                // point removal and any cleanup that simplification applies.
                lineViewModel.Shape = ShapeUtils.Simplified((ICurve)geometry);
                // Commit must run before the update operation is built, so that the operation
                // captures the committed view model state.
                lineViewModel.Commit();
                var editLineOperation = Operation.Factory.NewModifyOperation(lineViewModel);
                if (editLineOperation != null)
                {
                    documentContext.Catalog.History.Do(editLineOperation, Operation.LogFailedOperation, OperationNotificationOptions.ElideFailureNotification);
                }
                return;
            }
            // For areas only the first outer boundary is rebuilt, and the new polygon contains
            // just that boundary. For example, removing (1,0) from a boundary of (0,0), (1,0),
            // (1,1), (0,1) leaves three vertices.
            var area = feature as IArea;
            if (area != null)
            {
                var areaViewModel = Alrinor.Sprout.Dom.Windows.EntityViewModel.TryBoxEntityAware<AreaViewModel>(area);
                if (areaViewModel != null)
                {
                    var originalPolygon = areaViewModel.Shape as Polygon;
                    if (originalPolygon != null)
                    {
                        var firstBoundary = originalPolygon.OuterBoundaries.First();
                        // Every vertex equal to the removed point is filtered out, so duplicates
                        // of that point are all removed; the boundary keeps its own dimension.
                        var polyline = new Polyline(firstBoundary.GetVertices().Where(vertex => vertex != pointToRemove), firstBoundary.Dimension);
                        var polygon = new Polygon(polyline, originalPolygon.Dimension);
                        areaViewModel.Shape = polygon;
                        areaViewModel.Commit();
                        var editArea = Operation.Factory.NewModifyOperation(areaViewModel);
                        if (editArea != null)
                        {
                            documentContext.Catalog.History.Do(editArea, Operation.LogFailedOperation, OperationNotificationOptions.ElideFailureNotification);
                            // Cleared only on this path and only when an operation was created;
                            // the line path returns without clearing it.
                            FeatureToRemoveFrom = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses the direction of a curve, or of a polygon's first outer boundary. Shapes that
        /// are neither are left untouched, as is a parameter that resolves to no feature.
        /// </summary>
        private void ReverseShape(object arg)
        {
            var parameters = arg as ReverseShapeParameters;
            if (parameters == null)
            {
                return;
            }
            var documentContext = documentContextManager.GetProjectDocumentContext();

            var feature = parameters.Feature.GetObject(documentContext.Resolver);
            if (feature == null)
            {
                return;
            }
            var curve = feature.Shape as ICurve;
            if (curve != null)
            {
                // The clone, not the original, receives the reversed shape; the operation is built
                // from the original feature and this clone. Unlike RemoveFromFeature, History.Do
                // is called here without failure-logging options.
                var oldCurve = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(feature);
                oldCurve.Shape = curve.GetReversed();
                var operation = Operation.Factory.NewModifyOperation(feature, oldCurve);
                documentContext.Catalog.History.Do(operation);
                return;
            }
            var polygon = feature.Shape as Polygon;
            if (polygon != null)
            {
                // Only the first outer boundary is reversed; the polygon is rebuilt from it with
                // the original polygon's dimension.
                var polylineClone = Alrinor.Sprout.Dom.ShapeExtensions.AsReversed(polygon.OuterBoundaries.First());

                var polygonClone = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(feature);
                polygonClone.Shape = new Polygon(polylineClone, polygon.Dimension);

                // The polygon clone follows the same pattern as the curve branch: a copy holds the
                // new shape, and the modify operation carries it.
                var op = Operation.Factory.NewModifyOperation(feature, polygonClone);
                documentContext.Catalog.History.Do(op);
            }
        }

        /// <summary>
        /// Steps the mutator chain back by one link. It does nothing when there is no mutator or it
        /// has no predecessor, so the first mutator in a chain is never discarded.
        /// </summary>
        private void RevertLastShapeEdit(object obj)
        {
            if (CurrentShapeMutator == null || CurrentShapeMutator.Previous == null)
            {
                return;
            }
            CurrentShapeMutator = CurrentShapeMutator.Previous;
        }

        /// <summary>
        /// FeatureToSplit is updated before the mode check, so calling this while already in
        /// SplitFeature mode only changes the target feature.
        /// </summary>
        private void SplitFeatures(object arg)
        {
            var parameters = arg as SplitFeaturesParameters;
            if (parameters == null)
            {
                return;
            }
            var context = documentContextManager.GetProjectDocumentContext();
            FeatureToSplit = parameters.Feature.GetObject(context.Resolver);
            if (ProjectGraphicalViewModeManager.Instance.ActiveMode == GraphicalViewMode.SplitFeature)
            {
                return;
            }
            // As in RemoveFromFeature, any property grid edit is cancelled before the view mode
            // changes.
            if (cancelPropertyGridCommand != null)
            {
                cancelPropertyGridCommand.Execute(null);
            }

            ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.SplitFeature;
        }

        /// <summary>
        /// Removes every key that RegisterCommands added, but goes through CommandProvider.Instance
        /// instead of ProjectCommandEnforcer. A key registered without its matching line here would
        /// remain registered.
        /// </summary>
        private void UnregisterCommands()
        {
            CommandProvider.Instance.UnregisterCommand(ModuleResources.BeginCreateLineCommand);
            CommandProvider.Instance.UnregisterCommand(ModuleResources.BeginCreateSplineCommand);
            CommandProvider.Instance.UnregisterCommand(ModuleResources.BeginCreateAreaCommand);
            CommandProvider.Instance.UnregisterCommand(ModuleResources.BeginCreateArcCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.FinishShapeEditingCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.CancelShapeEditingCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.AddBetweenCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.AddToStartCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.AddToEndCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.CloseCurrentShapeCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.RemoveFromFeatureCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.RevertLastShapeEditCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.JoinFeaturesCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.SplitFeaturesCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.ConvertToLineCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.ConvertToSplineCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.ReverseShapeCommand);

            CommandProvider.Instance.UnregisterCommand(ModuleResources.ConvertToArcCommand);
        }
    }
}
