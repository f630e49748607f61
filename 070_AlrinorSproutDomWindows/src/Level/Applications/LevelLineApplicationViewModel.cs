namespace Alrinor.Sprout.Dom.Windows.Level.Applications
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;

    /// <summary>
    /// View model for <see cref="LevelLineApplication"/>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataType(typeof(LevelLineApplicationMetadata))]
    public class LevelLineApplicationViewModel : ApplicationEntityViewModel, ILevelLineApplication, IEquatable<ILevelLineApplication>, IValidationRuleProvider
    {
        private string lineId;
        private LevelLineFlags levelLineFlags;
        private ILevelLineParameter parameter;
        private string description;
        private string staffOneId;
        private string staffTwoId;
        private Lazy<EnumViewModel> methodViewModel;
        private LevelMethod method;
        private double heightDifference = double.NaN;
        private double distance = double.NaN;
        private ITechnicalPoint startPoint;
        private ITechnicalPoint endPoint;
        private ILevelLineResult result;
        private List<ILevelSetup> levelSetups = new List<ILevelSetup>();
        private double absoluteStandardDeviation = double.NaN;
        private double relativeStandardDeviation = double.NaN;
        private IAdjustedMeasurementResult adjustedResult;

        public LevelLineApplicationViewModel(LevelLineApplication boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        protected LevelLineApplicationViewModel()
        {
            this.methodViewModel = new Lazy<EnumViewModel>(this.CreateMethodViewModel);
        }

        public string LineId
        {
            get { return this.lineId; }
            set
            {
                if (!object.Equals(value, this.lineId))
                {
                    this.lineId = value;
                    this.RaisePropertyChangedEvent(nameof(this.LineId));
                }
            }
        }

        public LevelLineFlags LevelLineFlags
        {
            get { return this.levelLineFlags; }
            set
            {
                if (!object.Equals(value, this.levelLineFlags))
                {
                    this.levelLineFlags = value;
                    this.RaisePropertyChangedEvent(nameof(this.LevelLineFlags));
                }
            }
        }

        public ILevelLineParameter Parameter
        {
            get { return this.parameter; }
            set
            {
                if (!object.ReferenceEquals(value, this.parameter))
                {
                    this.parameter = value;
                    this.RaisePropertyChangedEvent(nameof(this.Parameter));
                }
            }
        }

        public string Description
        {
            get { return this.description; }
            set
            {
                if (!object.Equals(value, this.description))
                {
                    this.description = value;
                    this.RaisePropertyChangedEvent(nameof(this.Description));
                }
            }
        }

        public string StaffOneId
        {
            get { return this.staffOneId; }
            set
            {
                if (!object.Equals(value, this.staffOneId))
                {
                    this.staffOneId = value;
                    this.RaisePropertyChangedEvent(nameof(this.StaffOneId));
                }
            }
        }

        public string StaffTwoId
        {
            get { return this.staffTwoId; }
            set
            {
                if (!object.Equals(value, this.staffTwoId))
                {
                    this.staffTwoId = value;
                    this.RaisePropertyChangedEvent(nameof(this.StaffTwoId));
                }
            }
        }

        public EnumViewModel MethodViewModel
        {
            get { return this.methodViewModel.Value; }
        }

        public LevelMethod Method
        {
            get { return this.method; }
            set
            {
                this.method = value;
                this.RaisePropertyChangedEvent(nameof(this.Method));

                if (this.methodViewModel.IsValueCreated)
                {
                    this.methodViewModel.Value.Value = this.method;
                }
            }
        }

        public double HeightDifference
        {
            get { return this.heightDifference; }
            set
            {
                if (!object.Equals(value, this.heightDifference))
                {
                    this.heightDifference = value;
                    this.RaisePropertyChangedEvent(nameof(this.HeightDifference));
                }
            }
        }

        public double Distance
        {
            get { return this.distance; }
            set
            {
                if (!object.Equals(value, this.distance))
                {
                    this.distance = value;
                    this.RaisePropertyChangedEvent(nameof(this.Distance));
                }
            }
        }

        public ITechnicalPoint StartPoint
        {
            get { return this.startPoint; }
            set
            {
                if (!object.ReferenceEquals(value, this.startPoint))
                {
                    this.startPoint = value;
                    this.RaisePropertyChangedEvent(nameof(this.StartPoint));
                }
            }
        }

        public ITechnicalPoint EndPoint
        {
            get { return this.endPoint; }
            set
            {
                if (!object.ReferenceEquals(value, this.endPoint))
                {
                    this.endPoint = value;
                    this.RaisePropertyChangedEvent(nameof(this.EndPoint));
                }
            }
        }

        public ILevelLineResult Result
        {
            get { return this.result; }
            set
            {
                if (!object.ReferenceEquals(value, this.result))
                {
                    this.result = value;
                    this.RaisePropertyChangedEvent(nameof(this.Result));
                }
            }
        }

        public List<ILevelSetup> LevelSetups
        {
            get { return this.levelSetups; }
            private set
            {
                if (!object.Equals(value, this.levelSetups))
                {
                    this.levelSetups = value;
                    this.RaisePropertyChangedEvent(nameof(this.LevelSetups));
                }
            }
        }

        public double AbsoluteStandardDeviation
        {
            get { return this.absoluteStandardDeviation; }
            set
            {
                if (!object.Equals(value, this.absoluteStandardDeviation))
                {
                    this.absoluteStandardDeviation = value;
                    this.RaisePropertyChangedEvent(nameof(this.AbsoluteStandardDeviation));
                }
            }
        }

        public double RelativeStandardDeviation
        {
            get { return this.relativeStandardDeviation; }
            set
            {
                if (!object.Equals(value, this.relativeStandardDeviation))
                {
                    this.relativeStandardDeviation = value;
                    this.RaisePropertyChangedEvent(nameof(this.RelativeStandardDeviation));
                }
            }
        }

        public IAdjustedMeasurementResult AdjustedResult
        {
            get { return this.adjustedResult; }
            set
            {
                if (!object.ReferenceEquals(value, this.adjustedResult))
                {
                    this.adjustedResult = value;
                    this.RaisePropertyChangedEvent(nameof(this.AdjustedResult));
                }
            }
        }

        public bool Equals(ILevelLineApplication other)
        {
            return LevelLineApplicationMetadata.AreEqual(this, other);
        }

        private void UpdateMethod(object sender, PropertyChangedEventArgs e)
        {
            this.method = (LevelMethod)this.methodViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.Method));
        }

        private EnumViewModel CreateMethodViewModel()
        {
            var viewModel = new EnumViewModel(typeof(LevelMethod), this.method);
            viewModel.PropertyChanged += this.UpdateMethod;
            return viewModel;
        }

        public double DisplayHeightError
        {
            get
            {
                var levelLineResult = this.Result;
                return levelLineResult != null ? levelLineResult.HeightError : double.NaN;
            }
        }

        public double DisplayLevelLineError
        {
            get
            {
                var levelLineResult = this.Result;
                return levelLineResult != null ? levelLineResult.LevelLineError : double.NaN;
            }
        }

        public string LevelInstrumentInfoDisplayName
        {
            get { return LevelLineApplicationExtensions.GetLevelInstrumentInfoDisplayName(this); }
        }

        public double MaxDistanceBalance
        {
            get
            {
                if (this.Parameter == null)
                {
                    return double.NaN;
                }

                return this.Parameter.UseDistanceBalance ? this.Parameter.MaxDistanceBalance : double.NaN;
            }
        }

        public double MaxHeightError
        {
            get
            {
                if (this.Parameter == null)
                {
                    return double.NaN;
                }

                return this.Parameter.UseHeightError ? this.Parameter.MaxHeightError : double.NaN;
            }
        }

        public double MaxHeightSpread
        {
            get
            {
                if (this.Parameter == null)
                {
                    return double.NaN;
                }

                return this.Parameter.UseHeightSpread ? this.Parameter.MaxHeightSpread : double.NaN;
            }
        }

        public double MaxLevelLineTolerance
        {
            get
            {
                if (this.Parameter == null)
                {
                    return double.NaN;
                }

                return this.Parameter.UseLevelLineTolerance ? this.Parameter.MaxLevelLineTolerance : double.NaN;
            }
        }

        public double MaxStationDifference
        {
            get
            {
                if (this.Parameter == null)
                {
                    return double.NaN;
                }

                return this.Parameter.UseStationDifference ? this.Parameter.MaxStationDifference : double.NaN;
            }
        }

        public int ObservationsCount
        {
            get
            {
                if (this.LevelSetups.Count <= 0)
                {
                    return 0;
                }

                return this.LevelSetups
                    .SelectMany(ls => ls.Measurements)
                    .Count(m => LevelMeasurementExtensions.IsSightMeasurement(m));
            }
        }

        public string SourcePointId
        {
            get
            {
                var point = this.StartPoint;
                return point != null ? TechnicalPointExtensions.PointId(point) : null;
            }
        }

        public string TargetPointId
        {
            get
            {
                var point = this.EndPoint;
                return point != null ? TechnicalPointExtensions.PointId(point) : null;
            }
        }

        public string UseLevelStaffCorrectionInfo
        {
            get { return LevelLineApplicationExtensions.GetLevelStaffCorrectionInfo(this); }
        }

        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.NotNull<ITechnicalPoint>(this, () => this.StartPoint);
            yield return ValidationRuleContainer.NotNull<ITechnicalPoint>(this, () => this.EndPoint);
            yield return ValidationRuleContainer.Simple<double>(this, () => this.HeightDifference, this.ValidateUserEnteredHeightDifference);
            yield return ValidationRuleContainer.Simple<double>(this, () => this.Distance, this.ValidateUserEnteredDistance);
            yield return ValidationRuleContainer.Simple<double>(this, () => this.AbsoluteStandardDeviation, this.ValidateUserEnteredAbsoluteStandardDeviation);
            yield return ValidationRuleContainer.Simple<double>(this, () => this.RelativeStandardDeviation, this.ValidateUserEnteredRelativeStandardDeviation);
        }

        #region // View Model Company Properties

        /// <summary>
        /// User has entered some absolute standard deviation
        /// </summary>
        private string ValidateUserEnteredAbsoluteStandardDeviation()
        {
            if (this.Method == LevelMethod.SingleStretch && double.IsNaN(this.AbsoluteStandardDeviation))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return null;
        }

        /// <summary>
        /// User has entered some distance value
        /// </summary>
        private string ValidateUserEnteredDistance()
        {
            if (this.Method == LevelMethod.SingleStretch && double.IsNaN(this.Distance))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return null;
        }

        /// <summary>
        /// User has entered some height difference
        /// </summary>
        private string ValidateUserEnteredHeightDifference()
        {
            if (this.Method == LevelMethod.SingleStretch && double.IsNaN(this.HeightDifference))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return null;
        }

        /// <summary>
        /// User has entered some relative standard deviation
        /// </summary>
        private string ValidateUserEnteredRelativeStandardDeviation()
        {
            if (this.Method == LevelMethod.SingleStretch && double.IsNaN(this.RelativeStandardDeviation))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return null;
        }

        #endregion // View Model Company Properties
    }
}
