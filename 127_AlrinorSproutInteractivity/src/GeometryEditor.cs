/*
 * GeometryEditor drives interactive shape editing through one shared instance. Picked points are
 * fed into the current ShapeMutator, and the mutator each call returns is stored back in
 * CurrentShapeMutator; every change redraws a temporary preview and may push the shape out through
 * the UpdateCurrentShape command. PreviewPickPoint builds the same candidate mutator but only
 * draws it, leaving the edit state unchanged. ConfirmEditing and AbortEditing clear the preview,
 * run the accept or cancel property-grid command and return the graphical view to its default
 * mode. Initialize must run first, because it registers the three mode handlers and creates the
 * commands the other methods execute.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using Alrinor.Sprout.Dom;
using NLog;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Mutators;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class GeometryEditor
    {
        /// <summary>
        /// Lazy&lt;T&gt; with its default mode creates the editor once, on first access to
        /// Instance, even when several threads ask at the same time.
        /// </summary>
        private static readonly Lazy<GeometryEditor> InstanceField = new Lazy<GeometryEditor>(() => new GeometryEditor());

        public static GeometryEditor Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Resolved when the single instance is built, so the service provider must already hold an
        /// IDocumentContextManager by the first access to Instance.
        /// </summary>
        private readonly IDocumentContextManager documentContextManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

        /// <summary>
        /// A feature that was selected in the graphical view, and shall be used for a feature split.
        /// </summary>
        public FeatureEntity FeatureToSplit
        {
            get { return featureToSplit; }
            private set { featureToSplit = value; }
        }

        /// <summary>
        /// A feature that was selected in the graphical view, and from which a point shall be removed.
        /// </summary>
        public FeatureEntity FeatureToRemoveFrom
        {
            get { return featureToRemoveFrom; }
            private set { featureToRemoveFrom = value; }
        }

        /// <summary>
        /// The mutated shape during editing a shape.
        /// </summary>
        public ShapeMutator CurrentShapeMutator
        {
            get { return currentShapeMutator; }
            set
            {
                // Assigning the same mutator again is a no-op, so it neither redraws nor re-sends
                // the update command; assigning null still reaches NotifyShapeUpdated, which
                // returns at once on null.
                if (currentShapeMutator == value)
                    return;

                currentShapeMutator = value;

                NotifyShapeUpdated();
            }
        }

        private ICommand acceptPropertyGridCommand;
        private ICommand cancelPropertyGridCommand;
        private ShapeMutator currentShapeMutator;
        private readonly ModifyFeatureModeHandler modifyFeatureModeHandler;
        private readonly RemovePointModeHandler removePointHandler;
        private readonly SplitFeatureModeHandler splitFeatureHandler;
        private ICommand updateShapeCommand;
        private FeatureEntity featureToSplit;
        private FeatureEntity featureToRemoveFrom;

        /// <summary>
        /// Commits a picked point according to where the mutator inserts, and ignores the pick when
        /// no edit is active or the pick matches a neighbouring vertex.
        /// </summary>
        public void PickPoint(IPoint3 point)
        {
            if (CurrentShapeMutator == null)
                return;

            switch (CurrentShapeMutator.Reference)
            {
                case ShapeMutator.MutationReference.LastPointIterate:
                    {
                        var shape = CurrentShapeMutator.Shape;
                        // Gets the vertices on either side of the insertion position; a point
                        // equal to either one, by the 2D comparer, is dropped so no duplicate
                        // neighbour is inserted.
                        var (first, last) = ShapeUtils.GetIndexAndBefore(shape, CurrentShapeMutator.InsertionIndex, CurrentShapeMutator.InsertionCurveIndex);
                        if (GeometryConstants.PointComparer2D.Equals(point, first))
                            return;
                        if (GeometryConstants.PointComparer2D.Equals(point, last))
                            return;

                        // Assigning through the property, not the field, is what triggers the
                        // redraw and the update command.
                        CurrentShapeMutator = (ShapeMutator)CurrentShapeMutator.InsertPoint(point);
                        return;
                    }
                case ShapeMutator.MutationReference.Start:
                    {
                        // When prepending, a point equal to the last construction vertex is
                        // rejected; if Shape is null the null-conditional passes null to the
                        // comparer.
                        if (PointComparer.Instance.Equals(point, CurrentShapeMutator.Shape?.GetConstructionVertices().LastOrDefault()))
                            return;

                        CurrentShapeMutator = (ShapeMutator)CurrentShapeMutator.PrependPoint(point);
                        return;
                    }
                case ShapeMutator.MutationReference.End:
                    {
                        // Mirrors the Start case: an appended point equal to the first
                        // construction vertex is rejected.
                        if (PointComparer.Instance.Equals(point, CurrentShapeMutator.Shape?.GetConstructionVertices().FirstOrDefault()))
                            return;

                        CurrentShapeMutator = (ShapeMutator)CurrentShapeMutator.AppendPoint(point);
                        return;
                    }
                default:
                    return;
            }
        }

        /// <summary>
        /// Shows what the shape would look like if the point were picked, without storing the
        /// result; a null point redraws the current mutator alone.
        /// </summary>
        public void PreviewPickPoint(IPoint3 point)
        {
            if (CurrentShapeMutator == null)
                return;

            if (point == null)
            {
                PreviewShape(CurrentShapeMutator);
                return;
            }

            switch (CurrentShapeMutator.Reference)
            {
                case ShapeMutator.MutationReference.LastPointIterate:
                    {
                        // Unlike PickPoint, no duplicate check runs here, so a pick that PickPoint
                        // would reject is still previewed.
                        PreviewShape((ShapeMutator)CurrentShapeMutator.InsertPoint(point));
                        return;
                    }
                case ShapeMutator.MutationReference.Start:
                    {
                        PreviewShape((ShapeMutator)CurrentShapeMutator.PrependPoint(point));
                        return;
                    }
                case ShapeMutator.MutationReference.End:
                    {
                        PreviewShape((ShapeMutator)CurrentShapeMutator.AppendPoint(point));
                        return;
                    }
                default:
                    return;
            }
        }

        /// <summary>
        /// Does nothing when no edit is active.
        /// </summary>
        public void AbortEditing()
        {
            if (CurrentShapeMutator == null)
                return;

            // The mutator is cleared first, so NotifyShapeUpdated returns early and no update
            // command goes out for the aborted shape.
            CurrentShapeMutator = null;
            ProjectGraphicalViewModeManager.Instance.SetDefaultMode();
            ProjectDisplayManager.ShapeManager.ClearTemporaryShapes();

            if (cancelPropertyGridCommand.CanExecute(null))
            {
                cancelPropertyGridCommand.Execute(null);
            }
        }

        /// <summary>
        /// Unlike AbortEditing, this runs even with no active mutator, still clearing previews,
        /// executing the accept command and resetting the mode.
        /// </summary>
        public void ConfirmEditing()
        {
            if (CurrentShapeMutator is AreaMutator && CurrentShapeMutator.CanFinish)
            {
                // An area that can be finished is closed first; the assignment redraws it and
                // sends the closed shape through the update command before the accept command
                // runs.
                CurrentShapeMutator = (ShapeMutator)CurrentShapeMutator.CloseShape();
            }

            ProjectDisplayManager.ShapeManager.ClearTemporaryShapes();

            if (acceptPropertyGridCommand.CanExecute(null))
            {
                acceptPropertyGridCommand.Execute(null);
            }

            ProjectGraphicalViewModeManager.Instance.SetDefaultMode();
            // Cleared last, after the accept command has run.
            CurrentShapeMutator = null;
        }

        /// <summary>
        /// The three ICommand fields stay null until this runs, and NotifyShapeUpdated,
        /// AbortEditing and ConfirmEditing execute them.
        /// </summary>
        public void Initialize()
        {
            ProjectGraphicalViewModeManager.Instance.RegisterHandler(modifyFeatureModeHandler);
            ProjectGraphicalViewModeManager.Instance.RegisterHandler(splitFeatureHandler);
            ProjectGraphicalViewModeManager.Instance.RegisterHandler(removePointHandler);

            RegisterCommands();

            updateShapeCommand = ApplicationCommand.Create("UpdateCurrentShape", true);
            cancelPropertyGridCommand = ApplicationCommand.Create("CancelPropertyGrid", true);
            acceptPropertyGridCommand = ApplicationCommand.Create("AcceptPropertyGrid", true);
        }

        /// <summary>
        /// Reverses Initialize for the commands and handlers; the command fields keep their values.
        /// </summary>
        public void Uninitialize()
        {
            UnregisterCommands();

            ProjectGraphicalViewModeManager.Instance.UnregisterHandler(modifyFeatureModeHandler);
            ProjectGraphicalViewModeManager.Instance.UnregisterHandler(splitFeatureHandler);
            ProjectGraphicalViewModeManager.Instance.UnregisterHandler(removePointHandler);
        }

        /// <summary>
        /// Draws a mutator as temporary shapes: the current mutator plainly, any other mutator as a
        /// candidate with guide shapes.
        /// </summary>
        private void PreviewShape(ShapeMutator shapeMutator)
        {
            // An invalid mutator removes any earlier preview, so no stale shape stays on screen.
            if (!shapeMutator.IsValid)
            {
                ProjectDisplayManager.ShapeManager.ClearTemporaryShapes();
                return;
            }

            // The clone is transformed, so the mutator's own shape keeps its user-entered
            // local-grid coordinates.
            var shape = shapeMutator.Shape.Clone();

            var transformationSetProvider = documentContextManager.GetProjectDocumentContext().Perspective.TransformationSetProvider;
            var sourceTransform = new ShapeTransform(DataSource.UserEntered, CoordinateReferenceSystem.LocalGrid, transformationSetProvider);
            // If the transform fails, the preview is cleared.
            if (!shape.Transform(sourceTransform, null))
            {
                ProjectDisplayManager.ShapeManager.ClearTemporaryShapes();
                return;
            }

            // Reference equality tells the committed shape apart from a candidate built by
            // PreviewPickPoint.
            if (shapeMutator == CurrentShapeMutator)
            {
                ProjectDisplayManager.ShapeManager.ShowTemporaryShapes(new[] { shape });
                return;
            }

            // Candidates are drawn with the COGO layer's style, plus guide shapes the factory
            // builds from the insertion reference and indices.
            var predefinedLayers = ProjectDisplayManager.ShapeManager.PredefinedLayers.COGO;
            var style = (IFeatureStyle)predefinedLayers.Style;
            var previewShapes = new List<LayeredStyledShape>
            {
                new LayeredStyledShape(shape, style, predefinedLayers)
            };

            var styledShapes = ProjectDisplayManager.ShapeManager.StyledShapeFactory.Value.GetLayeredStyledGuidingShapes(
                shape,
                shapeMutator.Reference,
                shapeMutator.InsertionCurveIndex,
                shapeMutator.InsertionIndex);

            // The factory may return null, in which case only the candidate shape is shown.
            if (styledShapes != null)
            {
                previewShapes.AddRange(styledShapes);
            }

            ProjectDisplayManager.ShapeManager.ShowTemporaryShapes(previewShapes, predefinedLayers);
        }

        /// <summary>
        /// Runs after every change of CurrentShapeMutator: it redraws, then sends the shape of
        /// GetPreviousNonDegenerated to the update command if that returns a mutator and the
        /// command accepts the parameter.
        /// </summary>
        private void NotifyShapeUpdated()
        {
            if (CurrentShapeMutator == null)
                return;

            PreviewShape(CurrentShapeMutator);

            var previousNonDegenerated = GetPreviousNonDegenerated();
            if (previousNonDegenerated == null)
                return;

            var parameter = new UpdateShapeParameters(previousNonDegenerated.Shape);
            if (!updateShapeCommand.CanExecute(parameter))
                return;

            updateShapeCommand.Execute(parameter);
        }

        /// <summary>
        /// Does nothing unless a feature to remove from has been stored.
        /// </summary>
        internal void RemovePointFromFeature(TechnicalPoint point)
        {
            var feature = FeatureToRemoveFrom;
            if (feature == null)
                return;
            var parameter = new RemoveFromFeatureParameters(feature, point);
            RemoveFromFeature(parameter);
        }

        /// <summary>
        /// Splits FeatureToSplit at the anchor and records the change in the document history.
        /// </summary>
        internal void SplitFeature(TechnicalPoint anchor)
        {
            var documentContext = documentContextManager.GetProjectDocumentContext();
            // An anchor that belongs to no feature ends the call before anything changes.
            if (documentContext.QueryCache.TechnicalPointToFeature[anchor].Count == 0)
                return;

            var context = new ShapeSplitContext();
            context.Anchor = anchor;
            context.DocumentContext = documentContext;

            var operations = new List<Operation>();
            var feature = FeatureToSplit;
            context.Feature = feature;

            var result = SplitShape(context);
            if (result.IsValid)
            {
                // If the split keeps the feature's type it becomes one modify operation; otherwise
                // the old feature is deleted and the modified one created as a new entity.
                if (result.ModifiedFeature.GetType() == feature.GetType())
                {
                    operations.Add(Operation.Factory.NewModifyOperation(feature, result.ModifiedFeature));
                }
                else
                {
                    operations.Add(Operation.Factory.NewDeleteOperation(feature));
                    operations.Add(Operation.Factory.NewCreateOperation(result.ModifiedFeature));
                }
                // For example, a same-type split yields two operations, modify plus create, and a
                // type change yields three.
                operations.Add(Operation.Factory.NewCreateOperation(result.NewFeature));
            }

            // An invalid split leaves the list empty; when the factory then returns null the
            // method stops, and editing state and FeatureToSplit stay as they were.
            var operation = Operation.Factory.NewSingleOrCompositeOperation(operations);
            if (operation == null)
                return;

            // The composite is done, and undone, as a single step.
            documentContext.Catalog.History.Do(operation);

            // Reached only after an operation was recorded; editing state is reset and the stored
            // feature is forgotten.
            CurrentShapeMutator = null;
            ProjectGraphicalViewModeManager.Instance.SetDefaultMode();
            ProjectDisplayManager.ShapeManager.ClearTemporaryShapes();
            FeatureToSplit = null;
        }
    }
}
