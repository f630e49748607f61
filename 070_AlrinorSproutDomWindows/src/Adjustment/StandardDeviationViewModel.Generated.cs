namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    using System;
    using System.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Caliburn.Micro;

    /// <summary>
    /// An extension of the <see cref="StandardDeviation"/> class
    /// that can be used as a view model.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(StandardDeviationMetadata))]
    public partial class StandardDeviationViewModel
                                             : SproutDomainViewModel, Alrinor.Sprout.Dom.Adjustment.IStandardDeviation
    {
        #region Private backing field(s)

        /// <summary>
        /// The <see cref="AbsoluteStandardDeviationDirection"/>.
        /// </summary>
        private double absoluteStandardDeviationDirection;

        /// <summary>
        /// The <see cref="AbsoluteStandardDeviationDistance"/>.
        /// </summary>
        private double absoluteStandardDeviationDistance;

        /// <summary>
        /// The <see cref="RelativeStandardDeviationDistance"/>.
        /// </summary>
        private double relativeStandardDeviationDistance;

        /// <summary>
        /// The <see cref="AbsoluteStandardDeviationZenithAngle"/>.
        /// </summary>
        private double absoluteStandardDeviationZenithAngle;

        /// <summary>
        /// The <see cref="AbsoluteStandardDeviationGNSSBaseline"/>.
        /// </summary>
        private double absoluteStandardDeviationGNSSBaseline;

        /// <summary>
        /// The <see cref="RelativeStandardDeviationGNSSBaseline"/>.
        /// </summary>
        private double relativeStandardDeviationGNSSBaseline;

        /// <summary>
        /// The <see cref="AbsoluteStandardDeviationLevelledHeightDifference"/>.
        /// </summary>
        private double absoluteStandardDeviationLevelledHeightDifference;

        /// <summary>
        /// The <see cref="RelativeStandardDeviationLevelledHeightDifference"/>.
        /// </summary>
        private double relativeStandardDeviationLevelledHeightDifference;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value AbsoluteStandardDeviationDirection
        /// </summary>
        /// <value><see cref="AbsoluteStandardDeviationDirection" />.</value>
        public double AbsoluteStandardDeviationDirection
        {
            get
            {
                return this.absoluteStandardDeviationDirection;
            }

            set
            {
                // object.Equals boxes both doubles and compares them with Double.Equals, so NaN
                // equals NaN and assigning NaN twice raises only one notification. 0.0 and -0.0
                // count as equal, so switching between them stays silent.
                if (!object.Equals(value, this.absoluteStandardDeviationDirection))
                {
                    this.absoluteStandardDeviationDirection = value;
                    // The field is written before the event, so handlers that read the property
                    // during the notification see the new value.
                    this.RaisePropertyChangedEvent("AbsoluteStandardDeviationDirection");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value AbsoluteStandardDeviationDistance
        /// </summary>
        /// <value><see cref="AbsoluteStandardDeviationDistance" />.</value>
        public double AbsoluteStandardDeviationDistance
        {
            get
            {
                return this.absoluteStandardDeviationDistance;
            }

            set
            {
                // Same rule as the direction setter: an unchanged value, NaN included, raises no
                // notification.
                if (!object.Equals(value, this.absoluteStandardDeviationDistance))
                {
                    this.absoluteStandardDeviationDistance = value;
                    this.RaisePropertyChangedEvent("AbsoluteStandardDeviationDistance");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value RelativeStandardDeviationDistance
        /// </summary>
        /// <value><see cref="RelativeStandardDeviationDistance" />.</value>
        public double RelativeStandardDeviationDistance
        {
            get
            {
                return this.relativeStandardDeviationDistance;
            }

            set
            {
                // No range check is made here, so zero and negative values are accepted and passed
                // on as they stand.
                if (!object.Equals(value, this.relativeStandardDeviationDistance))
                {
                    this.relativeStandardDeviationDistance = value;
                    this.RaisePropertyChangedEvent("RelativeStandardDeviationDistance");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value AbsoluteStandardDeviationZenithAngle
        /// </summary>
        /// <value><see cref="AbsoluteStandardDeviationZenithAngle" />.</value>
        public double AbsoluteStandardDeviationZenithAngle
        {
            get
            {
                return this.absoluteStandardDeviationZenithAngle;
            }

            set
            {
                // The value is expected in radians, like the default set in the constructor.
                if (!object.Equals(value, this.absoluteStandardDeviationZenithAngle))
                {
                    this.absoluteStandardDeviationZenithAngle = value;
                    this.RaisePropertyChangedEvent("AbsoluteStandardDeviationZenithAngle");
                }
            }
        }

        /// <summary>
        /// Gets viewmodel of TPSStandardDeviationUsage.
        /// </summary>
        /// <value>The TPSStandardDeviationUsage viewmodel.</value>
        public EnumViewModel TPSStandardDeviationUsageViewModel
        {
            get
            {
                // The first read creates the enum view model and seeds it from the current
                // tPSStandardDeviationUsage. From then on the two are kept in step in both
                // directions.
                return this.tPSStandardDeviationUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the TPSStandardDeviationUsage.
        /// </summary>
        /// <value>The TPSStandardDeviationUsage.</value>
        public StandardDeviationUsage TPSStandardDeviationUsage
        {
            get
            {
                return this.tPSStandardDeviationUsage;
            }

            set
            {
                if (this.tPSStandardDeviationUsage != value)
                {
                    // The field is set before the enum view model is updated. When that update
                    // raises PropertyChanged, UpdateTPSStandardDeviationUsage reads the value back
                    // and sees the same value, so the flow does not loop. It does raise a second
                    // TPSStandardDeviationUsage notification.
                    this.tPSStandardDeviationUsage = value;
                    this.RaisePropertyChangedEvent("TPSStandardDeviationUsage");
                    // When the view model has not been created yet, nothing is pushed. It picks up
                    // the current field value at creation instead.
                    if (this.tPSStandardDeviationUsageViewModel.IsValueCreated)
                        this.tPSStandardDeviationUsageViewModel.Value.Value = this.tPSStandardDeviationUsage;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value AbsoluteStandardDeviationGNSSBaseline
        /// </summary>
        /// <value><see cref="AbsoluteStandardDeviationGNSSBaseline" />.</value>
        public double AbsoluteStandardDeviationGNSSBaseline
        {
            get
            {
                return this.absoluteStandardDeviationGNSSBaseline;
            }

            set
            {
                if (!object.Equals(value, this.absoluteStandardDeviationGNSSBaseline))
                {
                    this.absoluteStandardDeviationGNSSBaseline = value;
                    this.RaisePropertyChangedEvent("AbsoluteStandardDeviationGNSSBaseline");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value RelativeStandardDeviationGNSSBaseline
        /// </summary>
        /// <value><see cref="RelativeStandardDeviationGNSSBaseline" />.</value>
        public double RelativeStandardDeviationGNSSBaseline
        {
            get
            {
                return this.relativeStandardDeviationGNSSBaseline;
            }

            set
            {
                // Same change check as the other double setters. The constructor default of 1 is
                // written to the field directly.
                if (!object.Equals(value, this.relativeStandardDeviationGNSSBaseline))
                {
                    this.relativeStandardDeviationGNSSBaseline = value;
                    this.RaisePropertyChangedEvent("RelativeStandardDeviationGNSSBaseline");
                }
            }
        }

        /// <summary>
        /// Gets viewmodel of GNSSStandardDeviationUsage.
        /// </summary>
        /// <value>The GNSSStandardDeviationUsage viewmodel.</value>
        public EnumViewModel GNSSStandardDeviationUsageViewModel
        {
            get
            {
                return this.gNSSStandardDeviationUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the GNSSStandardDeviationUsage.
        /// </summary>
        /// <value>The GNSSStandardDeviationUsage.</value>
        public StandardDeviationUsage GNSSStandardDeviationUsage
        {
            get
            {
                return this.gNSSStandardDeviationUsage;
            }

            set
            {
                if (this.gNSSStandardDeviationUsage != value)
                {
                    this.gNSSStandardDeviationUsage = value;
                    this.RaisePropertyChangedEvent("GNSSStandardDeviationUsage");
                    // Same two-way sync as the TPS usage: the field is written first, then the
                    // view model is updated, and its change handler echoes the notification.
                    if (this.gNSSStandardDeviationUsageViewModel.IsValueCreated)
                        this.gNSSStandardDeviationUsageViewModel.Value.Value = this.gNSSStandardDeviationUsage;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value AbsoluteStandardDeviationLevelledHeightDifference
        /// </summary>
        /// <value><see cref="AbsoluteStandardDeviationLevelledHeightDifference" />.</value>
        public double AbsoluteStandardDeviationLevelledHeightDifference
        {
            get
            {
                return this.absoluteStandardDeviationLevelledHeightDifference;
            }

            set
            {
                if (!object.Equals(value, this.absoluteStandardDeviationLevelledHeightDifference))
                {
                    this.absoluteStandardDeviationLevelledHeightDifference = value;
                    this.RaisePropertyChangedEvent("AbsoluteStandardDeviationLevelledHeightDifference");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value RelativeStandardDeviationLevelledHeightDifference
        /// </summary>
        /// <value><see cref="RelativeStandardDeviationLevelledHeightDifference" />.</value>
        public double RelativeStandardDeviationLevelledHeightDifference
        {
            get
            {
                return this.relativeStandardDeviationLevelledHeightDifference;
            }

            set
            {
                if (!object.Equals(value, this.relativeStandardDeviationLevelledHeightDifference))
                {
                    this.relativeStandardDeviationLevelledHeightDifference = value;
                    this.RaisePropertyChangedEvent("RelativeStandardDeviationLevelledHeightDifference");
                }
            }
        }

        #endregion

        #region Viewmodels

        /// <summary>
        /// Gets viewmodel of LevelStandardDeviationUsage.
        /// </summary>
        /// <value>The StandardDeviationUsage viewmodel.</value>
        public EnumViewModel LevelStandardDeviationUsageViewModel
        {
            get
            {
                return this.levelStandardDeviationUsageViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets the LevelStandardDeviationUsage.
        /// </summary>
        /// <value>The StandardDeviationUsage.</value>
        public StandardDeviationUsage LevelStandardDeviationUsage
        {
            get
            {
                return this.levelStandardDeviationUsage;
            }

            set
            {
                if (this.levelStandardDeviationUsage != value)
                {
                    this.levelStandardDeviationUsage = value;
                    this.RaisePropertyChangedEvent("LevelStandardDeviationUsage");
                    // Same two-way sync as the TPS usage. Skipping this while the view model has
                    // not been created avoids building it just to set a value.
                    if (this.levelStandardDeviationUsageViewModel.IsValueCreated)
                        this.levelStandardDeviationUsageViewModel.Value.Value = this.levelStandardDeviationUsage;
                }
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(Alrinor.Sprout.Dom.Adjustment.IStandardDeviation other)
        {
            // Equality is delegated to the metadata type, so this object compares against any
            // IStandardDeviation by the rules defined there rather than by reference.
            return StandardDeviationMetadata.AreEqual(this, other);
        }
        #endregion

        #region Constructors of Viewmodels

        /// <summary>
        /// Updates the tPSStandardDeviationUsage if viewmodel property changed
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void UpdateTPSStandardDeviationUsage(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Runs for every PropertyChanged of the enum view model, whatever the property name.
            // The cast throws if its Value is not a StandardDeviationUsage.
            this.tPSStandardDeviationUsage = (StandardDeviationUsage)this.tPSStandardDeviationUsageViewModel.Value.Value;
            // The field is written directly and the event is raised without a change check, so an
            // unchanged selection still notifies and the setter's push back into the enum view
            // model is bypassed.
            this.RaisePropertyChangedEvent("TPSStandardDeviationUsage");
        }

        /// <summary>
        /// Creates the view model for tPSStandardDeviationUsage.
        /// </summary>
        private EnumViewModel CreateTPSStandardDeviationUsageViewModel()
        {
            var viewmodel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Adjustment.StandardDeviationUsage), this.tPSStandardDeviationUsage);
            // The handler is never detached. The enum view model and this object hold each other
            // for as long as either is reachable.
            viewmodel.PropertyChanged += this.UpdateTPSStandardDeviationUsage;
            return viewmodel;
        }

        /// <summary>
        /// Updates the gNSSStandardDeviationUsage if viewmodel property changed
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void UpdateGNSSStandardDeviationUsage(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Same handler rule as the TPS usage: any property change on the enum view model
            // overwrites the field and always notifies.
            this.gNSSStandardDeviationUsage = (StandardDeviationUsage)this.gNSSStandardDeviationUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent("GNSSStandardDeviationUsage");
        }

        /// <summary>
        /// Creates the view model for gNSSStandardDeviationUsage.
        /// </summary>
        private EnumViewModel CreateGNSSStandardDeviationUsageViewModel()
        {
            // The view model is seeded with the field value current at the first read of
            // GNSSStandardDeviationUsageViewModel.
            var viewmodel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Adjustment.StandardDeviationUsage), this.gNSSStandardDeviationUsage);
            viewmodel.PropertyChanged += this.UpdateGNSSStandardDeviationUsage;
            return viewmodel;
        }

        /// <summary>
        /// Updates the levelStandardDeviationUsage if viewmodel property changed
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void UpdateLevelStandardDeviationUsage(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Same handler rule as the TPS usage: any property change overwrites the field and
            // always notifies.
            this.levelStandardDeviationUsage = (StandardDeviationUsage)this.levelStandardDeviationUsageViewModel.Value.Value;
            this.RaisePropertyChangedEvent("LevelStandardDeviationUsage");
        }

        /// <summary>
        /// Creates the view model for levelStandardDeviationUsage.
        /// </summary>
        private EnumViewModel CreateLevelStandardDeviationUsageViewModel()
        {
            // The view model is seeded with the field value current at the first read of
            // LevelStandardDeviationUsageViewModel.
            var viewmodel = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Adjustment.StandardDeviationUsage), this.levelStandardDeviationUsage);
            viewmodel.PropertyChanged += this.UpdateLevelStandardDeviationUsage;
            return viewmodel;
        }
        #endregion
    }
}
