/*
 * View model for computing points that split an arc into segments, either by a segment count or by
 * a segment length. The selected segmentation kind, the count, the length and the start point id
 * are held in fields. Changing any of them through its setter re-runs Calculate and raises change
 * notifications. GetOrCreateParameterVM turns this state into the arc parameter used by the base
 * calculation, and InitializeStateOverride loads the same state back from a stored application.
 * Save copies code, layer, annotations, note, quality and role from the selected result onto the
 * other results, then records the new cogo application through the document history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.ViewModels
{
    public class ArcSegmentationViewModel : ArcCalculationBaseViewModel
    {
        /// <summary>
        /// Count used when the kind is NumberOfSegments; it starts at 2 and Reset puts it back to
        /// 2.
        /// </summary>
        private int numberOfSegments;
        /// <summary>
        /// Length used when the kind is SegmentLength; it starts at 2 and Reset puts it back to 2.
        /// </summary>
        private double segmentLength;
        private string startPointId;
        /// <summary>
        /// Holds the selected CogoCurveSegmentationKind. Its DisplayPredicate hides Undefined from
        /// the choices, so only real kinds are offered.
        /// </summary>
        private readonly EnumViewModel segmentationKindViewModel;

        public ArcSegmentationViewModel(IDocumentContext context, Alrinor.Sprout.Geomatics.Contracts.Math.ICogoCalculation calculation, Alrinor.Sprout.Interactivity.ShapeManager shapeManager)
            : base(context, calculation, shapeManager, ComputePointsMethodKind.ArcSegmentation)
        {
            numberOfSegments = 2;
            segmentLength = 2;

            this.segmentationKindViewModel = new EnumViewModel(typeof(CogoCurveSegmentationKind), CogoCurveSegmentationKind.NumberOfSegments)
            {
                DisplayPredicate = value => (CogoCurveSegmentationKind)value != CogoCurveSegmentationKind.Undefined
            };
            // Because of this subscription, every change of the selected kind refreshes the
            // dependent properties and recalculates.
            this.segmentationKindViewModel.PropertyChanged += OnSegmentMethodChanged;

            IsPointIdEditable = false;
            ShowOverlayOnSelection = false;

            // This assigns the field rather than the property, so no Calculate runs during
            // construction.
            startPointId = GetInitStartPointId();
        }


        public override bool CanInitializeResults
        {
            // This always returns true. The notifications raised elsewhere only make bindings read
            // it again.
            get { return true; }
        }

        public bool IsNumberOfSegmentsActive
        {
            get
            {
                // This casts SelectedItem to EnumValue and then to the enum. It throws if
                // SelectedItem is null or is not an EnumValue.
                return (CogoCurveSegmentationKind)((EnumValue)segmentationKindViewModel.SelectedItem).Value == CogoCurveSegmentationKind.NumberOfSegments;
            }
        }

        public int NumberOfSegments
        {
            get
            {
                return numberOfSegments;
            }
            set
            {
                // An unchanged value returns early, which avoids a recalculation and a
                // notification.
                if (value == numberOfSegments)
                {
                    return;
                }

                numberOfSegments = value;
                Calculate();
                NotifyOfPropertyChange("CanInitializeResults");
            }
        }

        public EnumViewModel SegmentationKindViewModel
        {
            get
            {
                return segmentationKindViewModel;
            }
        }

        public double SegmentLength
        {
            get
            {
                return segmentLength;
            }
            set
            {
                // AlmostEqual is used so that tiny floating-point differences do not trigger a
                // recalculation.
                if (MathPrecision.AlmostEqual(value, segmentLength))
                {
                    return;
                }
                
                segmentLength = value;
                Calculate();
                NotifyOfPropertyChange("CanInitializeResults");
            }
        }

        public override string StartPointId
        {
            get { return startPointId; }
            set
            {
                // This is an ordinal comparison, and two nulls count as equal.
                if (string.Equals(value, startPointId))
                {
                    return;
                }

                startPointId = value;
                Calculate();
                NotifyOfPropertyChange("StartPointId");
            }
        }

        public override void Reset()
        {
            // Fields are written directly so that the setters' Calculate calls are skipped;
            // base.Reset then runs with these values. The selected segmentation kind is left
            // unchanged.
            this.startPointId = GetInitStartPointId();
            this.segmentLength = 2;
            this.numberOfSegments = 2;

            base.Reset();
        }

        public override ICogoApplication Save()
        {
            // If there is no application or no selected result, there is nothing to save and the
            // method returns null.
            ComputePointResultViewModel computeResultViewModel = Application != null ? Application.SelectedResult : null;
            if (computeResultViewModel == null)
            {
                return null;
            }

            // Validation is switched on before the check so that errors surface. Any error aborts
            // the save with null.
            computeResultViewModel.ValidationContext.EnableValidation();
            if (computeResultViewModel.ValidationContext.HasAnyErrors)
            {
                return null;
            }

            computeResultViewModel.TechnicalPoint.Position.Quality = Quality;

            // The selected result's point is the source of the code, layer and attributes that are
            // copied to the other results.
            IAbstractPointViewModel sourcePoint = (IAbstractPointViewModel)computeResultViewModel.TechnicalPoint.AbstractPoint;
            List<ICodeInstance> sourceCodeInstances = ((IAbstractPoint)sourcePoint).CodeInstances;
            // Only the first code instance of the source is propagated.
            ICodeInstance codeInstance = sourceCodeInstances != null ? sourceCodeInstances.FirstOrDefault() : null;
            var selectedCode = ((ICodeContainer)sourcePoint).SelectedCode;

            CogoApplication cogoApplication = (CogoApplication)Application.GetCogoApplication(false);

            // The first result is skipped, so it is neither updated nor added here. For example,
            // with four results, the three after the first get the copied attributes and are added
            // to cogoApplication.Results.
            foreach (ComputePointResultViewModel result in Application.Results.Skip(1))
            {
                IAbstractPointViewModel targetPoint = (IAbstractPointViewModel)result.TechnicalPoint.AbstractPoint;

                // Code is copied only when the source has a code instance; otherwise the target
                // keeps its own code.
                if (((ICodeContainer)sourcePoint).CodeInstance != null)
                {
                    ((IAbstractPoint)targetPoint).CodeInstances = new List<ICodeInstance> { codeInstance };
                    ((ICodeContainer)targetPoint).SelectedCode = selectedCode;
                }

                // The layer is copied only when the source point has a layer; otherwise the
                // target's layer is set to null.
                targetPoint.SelectedLayer = ((IAbstractPoint)sourcePoint).Layer != null ? sourcePoint.SelectedLayer : null;

                result.TechnicalPoint.Annotation1 = computeResultViewModel.TechnicalPoint.Annotation1;
                result.TechnicalPoint.Annotation2 = computeResultViewModel.TechnicalPoint.Annotation2;
                result.TechnicalPoint.Annotation3 = computeResultViewModel.TechnicalPoint.Annotation3;
                result.TechnicalPoint.Annotation4 = computeResultViewModel.TechnicalPoint.Annotation4;
                result.TechnicalPoint.Note = computeResultViewModel.TechnicalPoint.Note;
                result.TechnicalPoint.Position.Quality = computeResultViewModel.TechnicalPoint.Position.Quality;
                result.TechnicalPoint.PointRole = computeResultViewModel.TechnicalPoint.PointRole;

                cogoApplication.Results.Add((ICogoResult)result.CreatePointResult());
            }

            // The creation runs through the catalog history with SetDirty, and OnSaveSucceeded is
            // passed as the callback.
            Operation operation = Operation.Factory.NewCreateOperation(cogoApplication);

            DocumentContext.Catalog.History.Do(operation, OnSaveSucceeded, OperationNotificationOptions.SetDirty);

            return cogoApplication;
        }

        protected override ComputePointResultViewModel CreateResultViewModel(ICogoPointResult cogoPointResult, ICogoParameter cogoParameter)
        {
            // Each result view model is given a reference back to this view model.
            return new ArcSegmentationResultViewModel(DocumentContext, cogoPointResult, ShapeManager, cogoParameter, this);
        }

        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            CogoArcCalculationParameterViewModel parameter = (CogoArcCalculationParameterViewModel)base.GetOrCreateParameterVM();
            parameter.CurveSegmentationKind = (CogoCurveSegmentationKind)((EnumValue)SegmentationKindViewModel.SelectedItem).Value;

            // Only the active input is passed on, and the other is cleared: count mode sets the
            // length to NaN, and length mode sets the count to 0. For example, with SegmentLength
            // and a length of 5, the parameter gets 5 and 0. Any other kind keeps the base
            // parameter's values.
            if (parameter.CurveSegmentationKind == CogoCurveSegmentationKind.NumberOfSegments)
            {
                parameter.SegmentLength = double.NaN;
                parameter.NumberOfSegments = NumberOfSegments;
            }
            else if (parameter.CurveSegmentationKind == CogoCurveSegmentationKind.SegmentLength)
            {
                parameter.SegmentLength = SegmentLength;
                parameter.NumberOfSegments = 0;
            }

            // These two values are set the same way whatever kind is selected.
            parameter.HeightCalculationKind = CogoHeightCalculationKind.Undefined;
            parameter.Method = CogoCurveCalculationMethod.Segmentation;

            return parameter;
        }

        protected override void InitializeStateOverride(ICogoApplication application)
        {
            CogoArcCalculationParameter parameter = application.Parameter as CogoArcCalculationParameter;
            if (parameter == null)
            {
                // A parameter that is not a CogoArcCalculationParameter is rejected.
                throw new ArgumentException(Properties.Resources.Error_InvalidApplication, Properties.Resources.Error_InvalidApplication_Details);
            }

            // The kind is set first. The count and length then go through their setters, and each
            // setter recalculates only if its value differs. The base initialization runs last.
            this.SegmentationKindViewModel.Value = parameter.CurveSegmentationKind;

            this.NumberOfSegments = parameter.NumberOfSegments;
            this.SegmentLength = parameter.SegmentLength;

            base.InitializeStateOverride(application);
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // This goes through the property setter, so the points are recalculated if the initial
            // id differs from the current one.
            StartPointId = GetInitStartPointId();
        }

        /// <summary>
        /// Runs when the segmentation kind changes. It raises the dependent notifications and then
        /// recalculates with the new kind.
        /// </summary>
        private void OnSegmentMethodChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange("IsNumberOfSegmentsActive");
            NotifyOfPropertyChange("CanInitializeResults");
            NotifyOfPropertyChange("CanInitializeResults");
            Calculate();
        }
    }
}
