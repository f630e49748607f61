/*
 * Backs the line segmentation point computation with a segment count, a segment length, a start
 * point id and a segmentation kind selector. Every change to these values re-runs Calculate and
 * raises change notifications for the bound view. GetOrCreateParameterVM copies this state into
 * the parameter view model. InitializeStateOverride loads it back from a stored application. Save
 * copies the selected result's code, layer, annotations, note, quality and role onto the results
 * it keeps, then records their creation as an undoable operation in the document history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Caliburn.Micro;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels
{
    public class LineSegmentationViewModel : LineCalculationBaseViewModel
    {
        private int numberOfSegments = 2;
        private double segmentLength = 2;
        private string startPointId;
        /// <summary>
        /// Selector for the segmentation kind, built in the constructor and exposed through
        /// SegmentationKindViewModel.
        /// </summary>
        private readonly EnumViewModel hl;

        public LineSegmentationViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
            : base(context, calculation, shapeManager, ComputePointsMethodKind.LineSegmentation)
        {
            ShowOverlayOnSelection = false;
            IsPointIdEditable = false;
            // Starts on NumberOfSegments, and the predicate hides the enum's default member from
            // the list of choices.
            hl = 
                new EnumViewModel(typeof(CogoCurveSegmentationKind), CogoCurveSegmentationKind.NumberOfSegments)
                {
                    DisplayPredicate = 
                        a => (CogoCurveSegmentationKind) a != default(CogoCurveSegmentationKind)
                };
            // Changing the kind refreshes the active-state flags and recomputes the results.
            SegmentationKindViewModel.PropertyChanged += OnSegmentMethodChanged;
        }

        
        public override bool CanInitializeResults
        {
            get { return true; }
        }

        public bool IsNumberOfSegmentsActive
        {
            // True only when the selected item's value is NumberOfSegments.
            get { return (CogoCurveSegmentationKind) ((EnumValue) SegmentationKindViewModel.SelectedItem).Value == CogoCurveSegmentationKind.NumberOfSegments; }
        }

        public int NumberOfSegments
        {
            get { return numberOfSegments; }
            set
            {
                // Assigning the same count again does no recalculation and raises no notification;
                // a new count is recomputed before it is announced.
                if (value != numberOfSegments)
                {
                    numberOfSegments = value;
                    Calculate();
                    NotifyOfPropertyChange();
                    NotifyOfPropertyChange("IsNumberOfSegmentsActive");
                }
            }
        }

        public EnumViewModel SegmentationKindViewModel
        {
            get { return hl; }
        }

        public double SegmentLength
        {
            get { return segmentLength; }
            set
            {
                // Values within MathPrecision's tolerance count as unchanged, so tiny floating
                // point differences do not trigger a recompute.
                if (MathPrecision.AlmostEqual(value, segmentLength) == false)
                {
                    segmentLength = value;
                    Calculate();
                    NotifyOfPropertyChange();
                    NotifyOfPropertyChange("IsSegmentLengthActive");
                }

            }
        }

        public override string StartPointId
        {
            get
            {
                // Filled lazily on first read and cached; Reset clears it so the next read asks
                // GetInitStartPointId again.
                return startPointId ?? (startPointId = GetInitStartPointId());
            }
            set
            {
                // The static string.Equals also treats two nulls as equal, so clearing an already
                // empty id does nothing.
                if(string.Equals(value, startPointId)) return;
                startPointId = value;
                Calculate();
                NotifyOfPropertyChange();
            }
        }

        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            // Result shapes are the preview shapes for the parameter, and the given result is not
            // used.
            return GetPreviewShapes(cogoParameter, null);
        }

        public override void Reset()
        {
            // Defaults are written to the fields directly, so no recalculation or notification
            // happens here before the base reset.
            numberOfSegments = 2;
            segmentLength = 2;
            startPointId = null;
            base.Reset();
        }

        public override ICogoApplication Save()
        {
            // Save returns null and records nothing when there is no application, no selected
            // result or a validation error.
            var selectedResult = Application != null ? Application.SelectedResult : null;
            if (selectedResult == null)
                return null;

            // Validation has to be enabled before HasAnyErrors is read.
            selectedResult.ValidationContext.EnableValidation();
            if (selectedResult.ValidationContext.HasAnyErrors)
                return null;

            // Quality goes onto the selected result first, so the per-result copy below hands it
            // on to the others.
            selectedResult.TechnicalPoint.Position.Quality = Quality;
            var sourcePoint = (IAbstractPointViewModel)selectedResult.TechnicalPoint.AbstractPoint;
            var codeInstances = ((IAbstractPoint)sourcePoint).CodeInstances;
            // Only the first code instance of the source point is used.
            var codeInstance = codeInstances != null ? codeInstances.FirstOrDefault() : null;
            var selectedCode = ((ICodeContainer)sourcePoint).SelectedCode;

            var application = Application.GetCogoApplication(false);
            // The first entry of Results is skipped. Each remaining result gets the selected
            // result's attributes and is added to the application.
            foreach (var cpr in Application.Results.Skip(1))
            {
                var technicalPoint = cpr.TechnicalPoint;

                // The code is copied only when the source has a code instance, and each target
                // gets its own one-item list.
                if (((ICodeContainer)sourcePoint).CodeInstance != null)
                {
                    ((IAbstractPoint)technicalPoint.AbstractPoint).CodeInstances = new List<ICodeInstance> { codeInstance };
                    ((ICodeContainer)(IAbstractPointViewModel)technicalPoint.AbstractPoint).SelectedCode = selectedCode;
                }

                var targetPoint = (IAbstractPointViewModel)technicalPoint.AbstractPoint;
                // The layer is copied only when the source point has one; otherwise the target's
                // layer is cleared.
                targetPoint.SelectedLayer = ((IAbstractPoint)sourcePoint).Layer != null ? sourcePoint.SelectedLayer : null;
                technicalPoint.Annotation1 = selectedResult.TechnicalPoint.Annotation1;
                technicalPoint.Annotation2 = selectedResult.TechnicalPoint.Annotation2;
                technicalPoint.Annotation3 = selectedResult.TechnicalPoint.Annotation3;
                technicalPoint.Annotation4 = selectedResult.TechnicalPoint.Annotation4;
                technicalPoint.Note = selectedResult.TechnicalPoint.Note;
                technicalPoint.Position.Quality = selectedResult.TechnicalPoint.Position.Quality;
                technicalPoint.PointRole = selectedResult.TechnicalPoint.PointRole;

                application.Results.Add(cpr.CreatePointResult());
            }

            // The create operation runs through the history, so it can be undone, and
            // OnSaveSucceeded is called only on success.
            var operation = Operation.Factory.NewCreateOperation(application);
            var history = DocumentContext.Catalog.History;
            history.Do(operation, OnSaveSucceeded, Operations.Contracts.OperationNotificationOptions.OnSuccess);
            return application;
        }

        protected override ComputePointResultViewModel CreateResultViewModel(ICogoPointResult cogoPointResult, ICogoParameter cogoParameter)
        {
            return new LineSegmentationResultViewModel(DocumentContext, cogoPointResult, ShapeManager, cogoParameter, this);
        }

        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            // The cast assumes the base returns a line segment parameter view model.
            var result = (CogoLineSegmentCalculationParameterViewModel)base.GetOrCreateParameterVM();
            result.CurveSegmentationKind = (CogoCurveSegmentationKind)((EnumValue)SegmentationKindViewModel.SelectedItem).Value;
            // SegmentLength is always copied. NumberOfSegments is copied only for the
            // NumberOfSegments kind, so for SegmentLength the parameter keeps its previous count.
            result.SegmentLength = SegmentLength;
            result.Method = CogoCurveCalculationMethod.Segmentation;
            result.HeightCalculationKind = CogoHeightCalculationKind.Undefined;

            var sk = result.CurveSegmentationKind;
            if (sk == CogoCurveSegmentationKind.NumberOfSegments)
            {
                result.NumberOfSegments = NumberOfSegments;
            }
            else if (sk == CogoCurveSegmentationKind.SegmentLength)
                result.SegmentLength = SegmentLength;

            return result;
        }

        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // A stored parameter of any other type is rejected with an ArgumentException.
            var parameter = application.Parameter as CogoLineSegmentCalculationParameter;
            if (parameter == null)
                throw new ArgumentException("can not initialize parameter view model for size approximate method", "application");
            // Values go through the properties, so each changed value recomputes and notifies. The
            // kind is set before the base initialization runs.
            NumberOfSegments = parameter.NumberOfSegments;
            SegmentLength = parameter.SegmentLength;
            SegmentationKindViewModel.Value = parameter.CurveSegmentationKind;
            base.InitializeStateOverride(application);
        }

        protected override void OnActivate()
        {
            // Each activation reloads the start id through the setter, which recomputes only if
            // the id differs.
            StartPointId = GetInitStartPointId();
            base.OnActivate();
        }

        private void OnSegmentMethodChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both active flags are refreshed, because a kind change flips both.
            NotifyOfPropertyChange("IsNumberOfSegmentsActive");
            NotifyOfPropertyChange("IsSegmentLengthActive");
            NotifyOfPropertyChange("IsNumberOfSegmentsActive");
            Calculate();
        }
    }
}
