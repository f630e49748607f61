namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// The TPS setup application view model.
    /// </summary>
    [MetadataType(typeof(TPSSetupApplicationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSSetupApplicationViewModel : ApplicationViewModel, ITPSSetupApplication
    {
        #region Private Fields

        /// <summary>
        /// The current observation.
        /// </summary>
        private ITPSSetupObservation currentObservation;

        /// <summary>
        /// The setup method view model.
        /// </summary>
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> setupMethodViewModel;

        /// <summary>
        /// The setup method.
        /// </summary>
        private TPSSetupMethod setupMethod;

        /// <summary>
        /// The user entered azimuth.
        /// </summary>
        private double userEnteredAzimuth;

        /// <summary>
        /// The sd easting.
        /// </summary>
        private double sdEasting;

        /// <summary>
        /// The sd northing.
        /// </summary>
        private double sdNorthing;

        /// <summary>
        /// The sd height.
        /// </summary>
        private double sdHeight;

        /// <summary>
        /// The sd horizontal angle.
        /// </summary>
        private double sdHorizontalAngle;

        /// <summary>
        /// The scale.
        /// </summary>
        private double scale;

        /// <summary>
        /// The free station solution kind view model.
        /// </summary>
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> freeStationSolutionKindViewModel;

        /// <summary>
        /// The free station solution kind.
        /// </summary>
        private FreeStationSolutionKind freeStationSolutionKind;

        /// <summary>
        /// The free station height weighting kind view model.
        /// </summary>
        private Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> freeStationHeightWeightingKindViewModel;

        /// <summary>
        /// The free station height weighting kind.
        /// </summary>
        private FreeStationHeightWeightingKind freeStationHeightWeightingKind;

        /// <summary>
        /// The setup calculation options.
        /// </summary>
        private SetupCalculationOptions setupCalculationOptions;

        /// <summary>
        /// The setup observations.
        /// </summary>
        private List<ITPSSetupObservation> setupObservations;

        /// <summary>
        /// The transformation parameters.
        /// </summary>
        private ITransformationParam transformationParam;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Alrinor.Sprout.Dom.Windows.Tps.Applications.TPSSetupApplicationViewModel"/> class.
        /// </summary>
        /// <summary>
        /// Boxes the setup application (the constructor boxing looks up, as its sibling view models have).
        /// </summary>
        public TPSSetupApplicationViewModel(TPSSetupApplication boxedObject)
            : this()
        {
            this.BoxedObject = boxedObject ?? throw new System.ArgumentNullException(nameof(boxedObject));
        }

        protected TPSSetupApplicationViewModel()
            : base()
        {
            this.userEnteredAzimuth = double.NaN;
            this.sdEasting = double.NaN;
            this.sdNorthing = double.NaN;
            this.sdHeight = double.NaN;
            this.sdHorizontalAngle = double.NaN;
            this.scale = double.NaN;
            this.setupMethodViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateSetupMethodViewModel);
            this.freeStationSolutionKindViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateFreeStationSolutionKindViewModel);
            this.freeStationHeightWeightingKindViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(this.CreateFreeStationHeightWeightingKindViewModel);
            this.setupObservations = new List<ITPSSetupObservation>();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets the current observation.
        /// </summary>
        /// <value>
        /// The current observation.
        /// </value>
        public ITPSSetupObservation CurrentObservation
        {
            get
            {
                if(this.currentObservation == null)
                {
                    if(this.SetupObservations.Count > 0)
                    {
                        this.currentObservation = this.SetupObservations[0];
                    }
                }

                return this.currentObservation;
            }

            set
            {
                if(!object.Equals(this.currentObservation, value))
                {
                    this.currentObservation = value;
                    this.RaisePropertyChangedEvent("CurrentObservation");
                }
            }
        }

        /// <summary>
        /// Gets the setup method view model.
        /// </summary>
        /// <value>
        /// The setup method view model.
        /// </value>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel SetupMethodViewModel
        {
            get { return this.setupMethodViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the setup method.
        /// </summary>
        /// <value>
        /// <seealso cref="Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod"/>.
        /// </value>
        public TPSSetupMethod SetupMethod
        {
            get
            {
                return this.setupMethod;
            }

            set
            {
                this.setupMethod = value;
                this.RaisePropertyChangedEvent("SetupMethod");

                if (this.setupMethodViewModel.IsValueCreated)
                {
                    this.setupMethodViewModel.Value.Value = this.setupMethod;
                }
            }
        }

        /// <summary>
        /// Gets or sets the user entered azimuth.
        /// </summary>
        /// <value>
        /// The azimuth in [0, 2PI[.
        /// </value>
        public double UserEnteredAzimuth
        {
            get
            {
                return this.userEnteredAzimuth;
            }

            set
            {
                DoubleWrapConstraint.Ensure(ref value, 0.0, 2 * Math.PI);
                if (object.Equals(value, this.userEnteredAzimuth))
                {
                    return;
                }

                this.userEnteredAzimuth = value;
                this.RaisePropertyChangedEvent("UserEnteredAzimuth");
            }
        }

        #region Standard Deviations and Scale of Observations

        /// <summary>
        /// Gets or sets the standard deviation for Easting.
        /// </summary>
        /// <value>
        /// Standard deviation in [m].
        /// </value>
        public double SdEasting
        {
            get
            {
                return this.sdEasting;
            }

            set
            {
                if (object.Equals(value, this.sdEasting))
                {
                    return;
                }

                this.sdEasting = value;
                this.RaisePropertyChangedEvent("SdEasting");
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation for Northing.
        /// </summary>
        /// <value>
        /// Standard deviation in [m].
        /// </value>
        public double SdNorthing
        {
            get
            {
                return this.sdNorthing;
            }

            set
            {
                if (object.Equals(value, this.sdNorthing))
                {
                    return;
                }

                this.sdNorthing = value;
                this.RaisePropertyChangedEvent("SdNorthing");
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation for Height.
        /// </summary>
        /// <value>
        /// Standard deviation in [m].
        /// </value>
        public double SdHeight
        {
            get
            {
                return this.sdHeight;
            }

            set
            {
                if (object.Equals(value, this.sdHeight))
                {
                    return;
                }

                this.sdHeight = value;
                this.RaisePropertyChangedEvent("SdHeight");
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation for Horizontal angle.
        /// </summary>
        /// <value>
        /// Standard deviation in [m].
        /// </value>
        public double SdHorizontalAngle
        {
            get
            {
                return this.sdHorizontalAngle;
            }

            set
            {
                if (object.Equals(value, this.sdHorizontalAngle))
                {
                    return;
                }

                this.sdHorizontalAngle = value;
                this.RaisePropertyChangedEvent("SdHorizontalAngle");
            }
        }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>
        /// The scale.
        /// </value>
        public double Scale
        {
            get
            {
                return this.scale;
            }

            set
            {
                if (object.Equals(value, this.scale))
                {
                    return;
                }

                this.scale = value;
                this.RaisePropertyChangedEvent("Scale");
            }
        }

        #endregion Standard Deviations and Scale of Observations

        #region Free Station Solution Settings

        /// <summary>
        /// Gets the free station solution kind view model.
        /// </summary>
        /// <value>
        /// The free station solution kind view model.
        /// </value>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel FreeStationSolutionKindViewModel
        {
            get { return this.freeStationSolutionKindViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the free station solution kind.
        /// </summary>
        /// <value>
        /// The free station solution kind.
        /// </value>
        public FreeStationSolutionKind FreeStationSolutionKind
        {
            get
            {
                return this.freeStationSolutionKind;
            }

            set
            {
                this.freeStationSolutionKind = value;
                this.RaisePropertyChangedEvent("FreeStationSolutionKind");

                if (this.freeStationSolutionKindViewModel.IsValueCreated)
                {
                    this.freeStationSolutionKindViewModel.Value.Value = this.freeStationSolutionKind;
                }
            }
        }

        /// <summary>
        /// Gets the free station height weighting kind view model.
        /// </summary>
        /// <value>
        /// The free station height weighting kind view model.
        /// </value>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel FreeStationHeightWeightingKindViewModel
        {
            get { return this.freeStationHeightWeightingKindViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the free station height weighting kind.
        /// </summary>
        /// <value>
        /// The free station height weighting kind.
        /// </value>
        public FreeStationHeightWeightingKind FreeStationHeightWeightingKind
        {
            get
            {
                return this.freeStationHeightWeightingKind;
            }

            set
            {
                this.freeStationHeightWeightingKind = value;
                this.RaisePropertyChangedEvent("FreeStationHeightWeightingKind");

                if (this.freeStationHeightWeightingKindViewModel.IsValueCreated)
                {
                    this.freeStationHeightWeightingKindViewModel.Value.Value = this.freeStationHeightWeightingKind;
                }
            }
        }

        /// <summary>
        /// Gets or sets the setup <see cref="T:SetupCalculationOptions"/>.
        /// </summary>
        /// <value>
        /// Setup <see cref="T:SetupCalculationOptions"/>.
        /// </value>
        public SetupCalculationOptions SetupCalculationOptions
        {
            get
            {
                return this.setupCalculationOptions;
            }

            set
            {
                if (object.Equals(value, this.setupCalculationOptions))
                {
                    return;
                }

                this.setupCalculationOptions = value;
                this.RaisePropertyChangedEvent("SetupCalculationOptions");
            }
        }

        #endregion Free Station Settings

        /// <summary>
        /// Gets the setup observations.
        /// </summary>
        /// <remarks>
        /// Use this collection to get the current setup observations.
        /// To add new observations use the corresponding "AddLastTakenObservation..." methods.
        /// </remarks>
        /// <value>
        /// A collection of <see cref="Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupObservation"/>.
        /// </value>
        public List<ITPSSetupObservation> SetupObservations
        {
            get
            {
                return this.setupObservations;
            }

            private set
            {
                if (!object.Equals(value, this.setupObservations))
                {
                    this.setupObservations = value;
                    this.RaisePropertyChangedEvent("SetupObservations");
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ITransformationParam"/>.
        /// </summary>
        /// <value>
        /// The <see cref="ITransformationParam"/>.
        /// </value>
        public ITransformationParam TransformationParam
        {
            get
            {
                return this.transformationParam;
            }

            set
            {
                if (value == this.transformationParam)
                {
                    return;
                }

                this.transformationParam = value;
                this.RaisePropertyChangedEvent(string.Empty);
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="ITPSSetupApplication"/> is equal to this instance.
        /// </summary>
        /// <param name="other">
        /// The <see cref="ITPSSetupApplication"/> to compare with this instance.
        /// </param>
        /// <returns> True if the specified object is equal to this instance; otherwise, false. </returns>
        public bool Equals(ITPSSetupApplication other)
        {
            return TPSSetupApplicationMetadata.AreEqual(this, other);
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Updates the setup method.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void UpdateSetupMethod(object sender, PropertyChangedEventArgs e)
        {
            this.setupMethod = (TPSSetupMethod)this.setupMethodViewModel.Value.Value;
            this.RaisePropertyChangedEvent("SetupMethod");
        }

        /// <summary>
        /// Creates the setup method view model.
        /// </summary>
        /// <returns>
        /// The <see cref="Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel"/>.
        /// </returns>
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateSetupMethodViewModel()
        {
            var viewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(TPSSetupMethod), Value = this.setupMethod };
            viewModel.PropertyChanged += this.UpdateSetupMethod;
            return viewModel;
        }

        /// <summary>
        /// Updates the free station solution kind.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void UpdateFreeStationSolutionKind(object sender, PropertyChangedEventArgs e)
        {
            this.freeStationSolutionKind = (FreeStationSolutionKind)this.freeStationSolutionKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("FreeStationSolutionKind");
        }

        /// <summary>
        /// Creates the free station solution kind view model.
        /// </summary>
        /// <returns>
        /// The <see cref="Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel"/>.
        /// </returns>
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateFreeStationSolutionKindViewModel()
        {
            var viewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(FreeStationSolutionKind), Value = this.freeStationSolutionKind };
            viewModel.PropertyChanged += this.UpdateFreeStationSolutionKind;
            return viewModel;
        }

        /// <summary>
        /// Updates the free station height weighting kind.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void UpdateFreeStationHeightWeightingKind(object sender, PropertyChangedEventArgs e)
        {
            this.freeStationHeightWeightingKind = (FreeStationHeightWeightingKind)this.freeStationHeightWeightingKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("FreeStationHeightWeightingKind");
        }

        /// <summary>
        /// Creates the free station height weighting kind view model.
        /// </summary>
        /// <returns>
        /// The <see cref="Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel"/>.
        /// </returns>
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateFreeStationHeightWeightingKindViewModel()
        {
            var viewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(FreeStationHeightWeightingKind), Value = this.freeStationHeightWeightingKind };
            viewModel.PropertyChanged += this.UpdateFreeStationHeightWeightingKind;
            return viewModel;
        }

        /// <summary>
        /// Filter TPS setup method.
        /// </summary>
        /// <param name="o">
        /// The o.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool FilterTPSSetupMethod(object o)
        {
            TPSSetupMethod method = (TPSSetupMethod)o;

            if (method == TPSSetupMethod.Unknown)
            {
                return false;
            }

            if ((int)method < 1 || (int)method > 7)
            {
                return false;
            }

            return true;
        }
        #endregion Private Methods
    }
}
