using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Windows.Adjustment;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Windows;

using Enumerations = Alrinor.Sprout.Dom.Adjustment;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    /// <summary>
    /// User interface logic for the <see cref="IAdjustmentParameter"/> component.
    /// </summary>
    [MetadataType(typeof(AdjustmentParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class AdjustmentParameterViewModel : SproutDomainViewModel, IAdjustmentParameter
    {
        private readonly Lazy<EnumViewModel> knownStationStochasticsKindViewModel;
        private Enumerations::KnownStationStochasticsKind knownStationStochasticsKind;

        private int maxIterationCount;
        private double iterationCriteria;

        private readonly Lazy<EnumViewModel> dimensionKindViewModel;
        private DimensionKind dimensionKind;

        private readonly Lazy<EnumViewModel> aposterioriUsageViewModel;
        private Enumerations::AposterioriUsage aposterioriUsage;
        private double aprioriGNSS;

        private readonly Lazy<EnumViewModel> levelOfSignificanceViewModel;
        private Enumerations::LevelOfSignificance levelOfSignificance;

        private readonly Lazy<EnumViewModel> powerOfTestViewModel;
        private Enumerations::PowerOfTest powerOfTest;

        private ICoordinateSystemParameter coordinateSystemParameter;

        private ITerrestrialParameter terrestrialParameter;

        private IStandardDeviation standardDeviation;

        private ICentringAndHeightError centringAndHeightError;

        private readonly Lazy<EnumViewModel> levelOfConfidence1DViewModel;
        private Enumerations::LevelOfConfidence1D levelOfConfidence1D;

        private readonly Lazy<EnumViewModel> levelOfConfidence2DViewModel;
        private Enumerations::LevelOfConfidence2D levelOfConfidence2D;

        public AdjustmentParameterViewModel(AdjustmentParameter boxedObject)
            : this()
        {
            if (boxedObject is null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
        }

        protected AdjustmentParameterViewModel()
        {
            this.knownStationStochasticsKind = Alrinor.Sprout.Dom.Adjustment.KnownStationStochasticsKind.Weighted;
            this.maxIterationCount = 3;
            this.iterationCriteria = 0.0001;
            this.dimensionKind = DimensionKind.XYZ;
            this.aposterioriUsage = Enumerations::AposterioriUsage.Use;
            this.aprioriGNSS = 10;
            this.levelOfSignificance = Enumerations::LevelOfSignificance.Alpha01;
            this.powerOfTest = Enumerations::PowerOfTest.Percent0010;

            this.knownStationStochasticsKindViewModel = new Lazy<EnumViewModel>(CreateKnownStationStochasticsKindViewModel);
            this.dimensionKindViewModel = new Lazy<EnumViewModel>(CreateDimensionKindViewModel);
            this.aposterioriUsageViewModel = new Lazy<EnumViewModel>(CreateAposterioriUsageViewModel);
            this.levelOfSignificanceViewModel = new Lazy<EnumViewModel>(CreateLevelOfSignificanceViewModel);
            this.powerOfTestViewModel = new Lazy<EnumViewModel>(CreatePowerOfTestViewModel);
            this.levelOfConfidence1DViewModel = new Lazy<EnumViewModel>(CreateLevelOfConfidence1DViewModel);
            this.levelOfConfidence2DViewModel = new Lazy<EnumViewModel>(CreateLevelOfConfidence2DViewModel);
        }


        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> for the <see cref="KnownStationStochasticsKind"/>.
        /// </summary>
        public EnumViewModel KnownStationStochasticsKindViewModel
        {
            get
            {
                return this.knownStationStochasticsKindViewModel.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="Enumerations::KnownStationStochasticsKind" /> that is bound for the property.
        /// </summary>
        public Enumerations::KnownStationStochasticsKind KnownStationStochasticsKind
        {
            get
            {
                return this.knownStationStochasticsKind;
            }

            set
            {
                this.knownStationStochasticsKind = value;
                this.RaisePropertyChangedEvent(nameof(this.KnownStationStochasticsKind));

                if (this.knownStationStochasticsKindViewModel.IsValueCreated)
                {
                    this.knownStationStochasticsKindViewModel.Value.Value = value;
                }
            }
        }
        /// <summary>
        /// Gets the <c>int</c> that is bound for the property.
        /// </summary>
        public int MaxIterationCount
        {
            get
            {
                return this.maxIterationCount;
            }

            set
            {
                IntegerWrapConstraint.Ensure(ref value, 0, 9);

                if (value == this.maxIterationCount)
                {
                    return;
                }

                this.maxIterationCount = value;
                this.RaisePropertyChangedEvent(nameof(this.MaxIterationCount));
            }
        }
        /// <summary>
        /// Gets the <c>double</c> that is bound for the property.
        /// </summary>
        public double IterationCriteria
        {
            get
            {
                return this.iterationCriteria;
            }

            set
            {
                DoubleWrapConstraint.Ensure(ref value, 0.0001, 1.0);

                if (value.Equals(this.iterationCriteria))
                {
                    return;
                }

                this.iterationCriteria = value;
                this.RaisePropertyChangedEvent(nameof(this.IterationCriteria));
            }
        }
        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> for the <see cref="DimensionKind"/>.
        /// </summary>
        public EnumViewModel DimensionKindViewModel
        {
            get
            {
                return this.dimensionKindViewModel.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="DimensionKind" /> that is bound for the property.
        /// </summary>
        public DimensionKind DimensionKind
        {
            get
            {
                return this.dimensionKind;
            }

            set
            {
                this.dimensionKind = value;
                this.RaisePropertyChangedEvent(nameof(this.DimensionKind));

                if (this.dimensionKindViewModel.IsValueCreated)
                {
                    this.dimensionKindViewModel.Value.Value = value;
                }
            }
        }
        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> for the <see cref="AposterioriUsage"/>.
        /// </summary>
        public EnumViewModel AposterioriUsageViewModel
        {
            get
            {
                return this.aposterioriUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="Enumerations::AposterioriUsage" /> that is bound for the property.
        /// </summary>
        public Enumerations::AposterioriUsage AposterioriUsage
        {
            get
            {
                return this.aposterioriUsage;
            }

            set
            {
                this.aposterioriUsage = value;
                this.RaisePropertyChangedEvent(nameof(this.AposterioriUsage));

                if (this.aposterioriUsageViewModel.IsValueCreated)
                {
                    this.aposterioriUsageViewModel.Value.Value = value;
                }
            }
        }
        /// <summary>
        /// Gets the <c>double</c> that is bound for the property.
        /// </summary>
        public double AprioriGNSS
        {
            get
            {
                return this.aprioriGNSS;
            }

            set
            {
                if (value.Equals(this.aprioriGNSS))
                {
                    return;
                }

                this.aprioriGNSS = value;
                this.RaisePropertyChangedEvent(nameof(this.AprioriGNSS));
            }
        }
        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> for the <see cref="LevelOfSignificance"/>.
        /// </summary>
        public EnumViewModel LevelOfSignificanceViewModel
        {
            get
            {
                return this.levelOfSignificanceViewModel.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="Enumerations::LevelOfSignificance" /> that is bound for the property.
        /// </summary>
        public Enumerations::LevelOfSignificance LevelOfSignificance
        {
            get
            {
                return this.levelOfSignificance;
            }

            set
            {
            this.levelOfSignificance = value;
            this.RaisePropertyChangedEvent(nameof(this.LevelOfSignificance));

            if (this.levelOfSignificanceViewModel.IsValueCreated)
            {
                this.levelOfSignificanceViewModel.Value.Value = value;
            }
            }
        }
        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> for the <see cref="PowerOfTest"/>.
        /// </summary>
        public EnumViewModel PowerOfTestViewModel
        {
            get
            {
                return this.powerOfTestViewModel.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="Enumerations::PowerOfTest" /> that is bound for the property.
        /// </summary>
        public Enumerations::PowerOfTest PowerOfTest
        {
            get
            {
                return this.powerOfTest;
            }

            set
            {
                this.powerOfTest = value;
                this.RaisePropertyChangedEvent(nameof(this.PowerOfTest));

                if (this.powerOfTestViewModel.IsValueCreated)
                {
                    this.powerOfTestViewModel.Value.Value = value;
                }
            }
        }
        /// <summary>
        /// Gets the <see cref="ICoordinateSystemParameter" /> that is bound for the property.
        /// </summary>
        public ICoordinateSystemParameter CoordinateSystemParameter
        {
            get
            {
                return this.coordinateSystemParameter;
            }

            set
            {
                if (ReferenceEquals(value, this.coordinateSystemParameter))
                {
                    return;
                }

                this.coordinateSystemParameter = value;
                this.RaisePropertyChangedEvent(nameof(this.CoordinateSystemParameter));
            }
        }

        /// <summary>
        /// Gets the <see cref="ITerrestrialParameter" /> that is bound for the property.
        /// </summary>
        public ITerrestrialParameter TerrestrialParameter
        {
            get
            {
                return this.terrestrialParameter;
            }

            set
            {
                if (ReferenceEquals(value, this.terrestrialParameter))
                {
                    return;
                }

                this.terrestrialParameter = value;
                this.RaisePropertyChangedEvent(nameof(this.TerrestrialParameter));
            }
        }

        /// <summary>
        /// Gets the <see cref="IStandardDeviation" /> that is bound for the property.
        /// </summary>
        public IStandardDeviation StandardDeviation
        {
            get
            {
                return this.standardDeviation;
            }

            set
            {
                if (ReferenceEquals(value, this.standardDeviation))
                {
                    return;
                }

                this.standardDeviation = value;
                this.RaisePropertyChangedEvent(nameof(this.StandardDeviation));
            }
        }

        /// <summary>
        /// Gets the <see cref="ICentringAndHeightError" /> that is bound for the property.
        /// </summary>
        public ICentringAndHeightError CentringAndHeightError
        {
            get
            {
                return this.centringAndHeightError;
            }

            set
            {
                if (ReferenceEquals(value, this.centringAndHeightError))
                {
                    return;
                }

                this.centringAndHeightError = value;
                this.RaisePropertyChangedEvent(nameof(this.CentringAndHeightError));
            }
        }

        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> for the <see cref="LevelOfConfidence1D"/>.
        /// </summary>
        public EnumViewModel LevelOfConfidence1DViewModel
        {
            get
            {
                return this.levelOfConfidence1DViewModel.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="Enumerations::LevelOfConfidence1D" /> that is bound for the property.
        /// </summary>
        public Enumerations::LevelOfConfidence1D LevelOfConfidence1D
        {
            get
            {
                return this.levelOfConfidence1D;
            }

            set
            {
                this.levelOfConfidence1D = value;
                this.RaisePropertyChangedEvent(nameof(this.LevelOfConfidence1D));

                if (this.levelOfConfidence1DViewModel.IsValueCreated)
                {
                    this.levelOfConfidence1DViewModel.Value.Value = value;
                }
            }
        }
        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> for the <see cref="LevelOfConfidence2D"/>.
        /// </summary>
        public EnumViewModel LevelOfConfidence2DViewModel
        {
            get
            {
                return this.levelOfConfidence2DViewModel.Value;
            }
        }

        /// <summary>
        /// Gets the <see cref="LevelOfConfidence2D" /> that is bound for the property.
        /// </summary>
        public Enumerations::LevelOfConfidence2D LevelOfConfidence2D
        {
            get
            {
                return this.levelOfConfidence2D;
            }

            set
            {                
                this.levelOfConfidence2D = value;
                this.RaisePropertyChangedEvent(nameof(this.LevelOfConfidence2D));

                if (this.levelOfConfidence2DViewModel.IsValueCreated)
                {
                    this.levelOfConfidence2DViewModel.Value.Value = value;
                }
            }
        }

        #region Implementation of IEquatable<IAdjustmentParameter>

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(IAdjustmentParameter other)
        {
            return AdjustmentParameterMetadata.AreEqual(this, other);
        }

        #endregion

        private void UpdateKnownStationStochasticsKind(object sender, PropertyChangedEventArgs e)
        {
            this.knownStationStochasticsKind = (Enumerations::KnownStationStochasticsKind)this.knownStationStochasticsKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.KnownStationStochasticsKind));
        }

        private EnumViewModel CreateKnownStationStochasticsKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(Enumerations::KnownStationStochasticsKind), this.knownStationStochasticsKind);
            viewModel.PropertyChanged += this.UpdateKnownStationStochasticsKind;
            return viewModel;
        }

        private void UpdateDimensionKind(object sender, PropertyChangedEventArgs e)
        {
            this.dimensionKind = (DimensionKind)this.dimensionKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.DimensionKind));
        }

        private EnumViewModel CreateDimensionKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(DimensionKind), this.dimensionKind);
            viewModel.PropertyChanged += this.UpdateDimensionKind;
            return viewModel;
        }

        private void UpdateAposterioriUsage(object sender, PropertyChangedEventArgs e)
        {
            this.aposterioriUsage = (Enumerations::AposterioriUsage)this.aposterioriUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.AposterioriUsage));
        }

        private EnumViewModel CreateAposterioriUsageViewModel()
        {
            var viewModel = new EnumViewModel(typeof(Enumerations::AposterioriUsage), this.aposterioriUsage);
            viewModel.PropertyChanged += this.UpdateAposterioriUsage;
            return viewModel;
        }

        private void UpdateLevelOfSignificance(object sender, PropertyChangedEventArgs e)
        {
            this.levelOfSignificance = (Enumerations::LevelOfSignificance)this.levelOfSignificanceViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.LevelOfSignificance));
        }

        private EnumViewModel CreateLevelOfSignificanceViewModel()
        {
            var viewModel = new EnumViewModel(typeof(Enumerations::LevelOfSignificance), this.levelOfSignificance);
            viewModel.PropertyChanged += this.UpdateLevelOfSignificance;
            return viewModel;
        }

        private void UpdatePowerOfTest(object sender, PropertyChangedEventArgs e)
        {
            this.powerOfTest = (Enumerations::PowerOfTest)this.powerOfTestViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.PowerOfTest));
        }

        private EnumViewModel CreatePowerOfTestViewModel()
        {
            var viewModel = new EnumViewModel(typeof(Enumerations::PowerOfTest), this.powerOfTest);
            viewModel.PropertyChanged += this.UpdatePowerOfTest;
            return viewModel;
        }

        private void UpdateLevelOfConfidence1D(object sender, PropertyChangedEventArgs e)
        {
            this.levelOfConfidence1D = (Enumerations::LevelOfConfidence1D)this.levelOfConfidence1DViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.LevelOfConfidence1D));
        }

        private EnumViewModel CreateLevelOfConfidence1DViewModel()
        {
            var viewModel = new EnumViewModel(typeof(Enumerations::LevelOfConfidence1D), this.levelOfConfidence1D);
            viewModel.PropertyChanged += this.UpdateLevelOfConfidence1D;
            return viewModel;
        }

        private void UpdateLevelOfConfidence2D(object sender, PropertyChangedEventArgs e)
        {
            this.levelOfConfidence2D = (Enumerations::LevelOfConfidence2D)this.levelOfConfidence2DViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.LevelOfConfidence2D));
        }

        private EnumViewModel CreateLevelOfConfidence2DViewModel()
        {
            var viewModel = new EnumViewModel(typeof(Enumerations::LevelOfConfidence2D), this.levelOfConfidence2D);
            viewModel.PropertyChanged += this.UpdateLevelOfConfidence2D;
            return viewModel;
        }
    }
}
