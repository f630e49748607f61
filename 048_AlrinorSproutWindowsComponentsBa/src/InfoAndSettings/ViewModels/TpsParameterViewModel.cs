namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    #region Using

    using System;
    using System.Linq;
    using Caliburn.Micro;
    using Dom.Adjustment;
    using Dom.Persistence.Settings;
    using Licensing;
    using Model;
    using Properties;
    using Controls.Primitives;
    using Sprout.Branding;
    using Sprout.ComponentModel.ViewModels;
    using Sprout.Dom.Tps.Applications;
    using Sprout.Dom.Windows.Tps.Applications;
    using Sprout.Workspace;
    using Sprout.Workspace.Project;

    #endregion

    /// <summary>
    /// ViewModel for the application settings.
    /// </summary>
    public sealed class TpsParameterViewModel : Screen
    {
        #region Fields

        /// <summary>
        /// The project settings mediator.
        /// </summary>
        private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;

        /// <summary>
        /// The settings for the application.
        /// </summary>
        private readonly ActiveProjectSettingMediator<TPSSettings> tpsSettingsMediator;

        /// <summary>
        /// The project settings.
        /// </summary>
        private Lazy<ProjectSettings> projectSettings;

        /// <summary>
        /// The TPS settings.
        /// </summary>
        private Lazy<TPSSettings> tpsSettings;

        /// <summary>
        /// The AngleBalanceMethods Value.
        /// </summary>
        private EnumViewModel _AngleBalanceMethods;

        /// <summary>
        /// The HeightBalanceMethods Value.
        /// </summary>
        private EnumViewModel _HeightBalanceMethods;

        /// <summary>
        /// The TraverseAdjustmentMethods Value.
        /// </summary>
        private EnumViewModel _TraverseAdjustmentMethods;

        #endregion

        #region Properties

        #region EnumViewModel

        /// <summary>
        /// Gets or sets the Angle balance.
        /// </summary>
        public EnumViewModel AngleBalanceMethods
        {
            get
            {
                return this._AngleBalanceMethods;
            }

            private set
            {
                this._AngleBalanceMethods = value;
            }
        }

        /// <summary>
        /// Gets or sets the Height balance.
        /// </summary>
        public EnumViewModel HeightBalanceMethods
        {
            get
            {
                return this._HeightBalanceMethods;
            }

            private set
            {
                this._HeightBalanceMethods = value;
            }
        }

        /// <summary>
        /// Gets or sets the Traverse Adjustment.
        /// </summary>
        public EnumViewModel TraverseAdjustmentMethods
        {
            get
            {
                return this._TraverseAdjustmentMethods;
            }

            private set
            {
                this._TraverseAdjustmentMethods = value;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether the traversation resuls shall be scaled to given geodetic values
        /// </summary>
        public bool ApplyComputedScale
        {
            get
            {
                return this.tpsSettings.Value.ApplyComputedScale;
            }

            set
            {
                if (this.tpsSettings.Value.ApplyComputedScale != value)
                {
                    this.tpsSettings.Value.ApplyComputedScale = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "ApplyComputedScale");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the computedScale checkbox is enabled.
        /// </summary>
        public bool CanApplyComputedScale
        {
            get
            {
                // Under Helmert 2D the computed scale is forced on, so the checkbox is disabled to
                // keep that forced value.
                return this.IsNotHelmert2DMethode;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the default settings can be used.
        /// </summary>
        public bool CanSetDefaultValues
        {
            get
            {
                // A null guard is used here because Caliburn.Micro may query this property before
                // OnActivate has created the Lazy. Reading Value also triggers the load of the
                // settings.
                TPSSettings tpsSettings = this.tpsSettings == null ? null :
                        this.tpsSettings.Value;
                // The reset is offered only while the current traverse settings differ from the
                // defaults, as judged by AreTraverseSettingsEqual.
                return tpsSettings == null ? false :
                        !Alrinor.Sprout.Dom.Persistence.Settings.TPSSettings.AreTraverseSettingsEqual(
                        this.tpsSettings.Value,
                        this.tpsSettingsMediator.DefaultSettings);
            }
        }

        /// <summary>
        /// Gets or sets the TPS Traverse Balance Methode
        /// </summary>
        public TPSTraverseBalanceMethod CurrentAngleBalanceMethod
        {
            get
            {
                return this.tpsSettings.Value.AngleBalance;
            }

            set
            {
                if (this.tpsSettings.Value.AngleBalance != value)
                {
                    this.tpsSettings.Value.AngleBalance = value;
                    // The enum selector is kept in step so the combo box shows the value that was
                    // set through this property.
                    this.AngleBalanceMethods.Value = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "CurrentAngleBalanceMethod");
                }
            }
        }

        /// <summary>
        /// Gets or sets the TPS Traverse Balance Methode
        /// </summary>
        public TPSTraverseBalanceMethod CurrentHeightBalanceMethod
        {
            get
            {
                return this.tpsSettings.Value.HeightBalance;
            }

            set
            {
                if (this.tpsSettings.Value.HeightBalance != value)
                {
                    this.tpsSettings.Value.HeightBalance = value;
                    this.HeightBalanceMethods.Value = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "CurrentHeightBalanceMethod");
                }
            }
        }

        /// <summary>
        /// Gets or sets the TPS Traverse Adjustment Methode
        /// </summary>
        public TPSTraverseAdjustmentMethod CurrentTraverseAdjustmentMethods
        {
            get
            {
                return this.tpsSettings.Value.TraverseAdjustmentMethod;
            }

            set
            {
                if (this.tpsSettings.Value.TraverseAdjustmentMethod != value)
                {
                    // Helmert 2D forces three dependent settings before the method is stored: the
                    // max 2D error check off, computed scale on, and no angle distribution. Only
                    // the settings object is changed here, not the AngleBalanceMethods selector,
                    // so the angle selector can keep showing its previous value.
                    if (value.Equals(TPSTraverseAdjustmentMethod.Helmert2D))
                    {
                        this.tpsSettings.Value.IsMax2DErrorEnabled = false;
                        this.tpsSettings.Value.ApplyComputedScale = true;
                        this.tpsSettings.Value.AngleBalance = TPSTraverseBalanceMethod.NoDistribution;
                    }

                    // The selector value is set before the settings object changes, so any handler
                    // the selector raises still reads the previous TraverseAdjustmentMethod from
                    // the settings.
                    this.TraverseAdjustmentMethods.Value = value;
                    this.tpsSettings.Value.TraverseAdjustmentMethod = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "CurrentTraverseAdjustmentMethods");
                    // The forced AngleBalance change is only announced through this extra
                    // notification. IsNotHelmert2DMethode, CanApplyComputedScale,
                    // ApplyComputedScale and IsMax2DErrorEnabled are not notified here, so
                    // bindings to them keep their old state until the next Refresh.
                    this.NotifyOfPropertyChange("CurrentAngleBalanceMethod");
                }
            }
        }

        /// <summary>
        /// Gets or sets enter the error per angle (gon) used for traverse station differences proposal
        /// </summary>
        public double DefaultErrorPerAngleValue
        {
            get
            {
                return this.tpsSettings.Value.ErrorPerAngleValue;
            }

            set
            {
                // object.Equals boxes both doubles. Like double.Equals, it treats NaN as equal to
                // NaN, whereas != treats NaN as different from itself, which would save on every
                // set.
                if (!object.Equals(this.tpsSettings.Value.ErrorPerAngleValue, value))
                {
                    this.tpsSettings.Value.ErrorPerAngleValue = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "DefaultErrorPerAngleValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets enter tolerances in [mm/m] or [ft/ft] for differences between a forward and 
        /// Legs added during main traversing and in the procedures accessible via the tabs proposed 
        /// station-differences. The tolerance is derived from the error-model and projected standard deviations.
        /// </summary>
        public double DefaultErrorPerDistanceValue
        {
            get
            {
                return this.tpsSettings.Value.ErrorPerDistanceValue;
            }

            set
            {
                // With !=, a NaN stored in the settings compares unequal to any value, NaN
                // included, so setting it again still saves.
                if (this.tpsSettings.Value.ErrorPerDistanceValue != value)
                {
                    this.tpsSettings.Value.ErrorPerDistanceValue = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "DefaultErrorPerDistanceValue");
                }
            }
        }

        /// <summary>
        /// Gets the default settings.
        /// </summary>
        public TPSSettings DefaultSettings
        {
            get
            {
                return this.tpsSettingsMediator.DefaultSettings;
            }
        }

        /// <summary>
        /// Gets or sets maximum allowable height misclosure between the final Legged station and clamped known elevation of end-station.
        /// </summary>
        public double DeltaHeightDifference
        {
            get
            {
                return this.tpsSettings.Value.DeltaHeightDifference;
            }

            set
            {
                if (!object.Equals(this.tpsSettings.Value.DeltaHeightDifference, value))
                {
                    this.tpsSettings.Value.DeltaHeightDifference = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "DeltaHeightDifference");
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum allowable distance misclosure between the final Legged station and clamped known position of end-station
        /// </summary>
        public double DistanceDifference
        {
            get
            {
                return this.tpsSettings.Value.DistanceDifference;
            }

            set
            {
                if (this.tpsSettings.Value.DistanceDifference != value)
                {
                    this.tpsSettings.Value.DistanceDifference = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "DistanceDifference");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the maximum 1D error is enabled.
        /// </summary>
        public bool IsMax1DErrorEnabled
        {
            get
            {
                return this.tpsSettings.Value.IsMax1DErrorEnabled;
            }

            set
            {
                if (!object.Equals(this.tpsSettings.Value.IsMax1DErrorEnabled, value))
                {
                    this.tpsSettings.Value.IsMax1DErrorEnabled = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "IsMax1DErrorEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the maximum 2D error is enabled.
        /// </summary>
        public bool IsMax2DErrorEnabled
        {
            get
            {
                return this.tpsSettings.Value.IsMax2DErrorEnabled;
            }

            set
            {
                if (!object.Equals(this.tpsSettings.Value.IsMax2DErrorEnabled, value))
                {
                    this.tpsSettings.Value.IsMax2DErrorEnabled = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "IsMax2DErrorEnabled");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the trabers adjustment isn't Helmertmethode .
        /// </summary>
        public bool IsNotHelmert2DMethode
        {
            get
            {
                // This is derived from the current method, so it is not raised on its own.
                // Bindings to it update only on Refresh.
                return !TPSTraverseAdjustmentMethod.Helmert2D.Equals(this.CurrentTraverseAdjustmentMethods);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the station difference check is enabled.
        /// </summary>
        public bool IsStationDifferenceEnabled
        {
            get
            {
                return this.tpsSettings.Value.IsStationDifferenceEnabled;
            }

            set
            {
                if (this.tpsSettings.Value.IsStationDifferenceEnabled != value)
                {
                    this.tpsSettings.Value.IsStationDifferenceEnabled = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "IsStationDifferenceEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user may examine the imported traverse data.
        /// </summary>
        public bool IsTraverseDataReviewEnabled
        {
            get
            {
                return this.tpsSettings.Value.IsTraverseDataReviewEnabled;
            }

            set
            {
                if (this.tpsSettings.Value.IsTraverseDataReviewEnabled != value)
                {
                    this.tpsSettings.Value.IsTraverseDataReviewEnabled = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "IsTraverseDataReviewEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets max allowable angular misclosure of traverse
        /// </summary>
        public bool MaxAngleErrorF
        {
            get
            {
                return this.tpsSettings.Value.MaxAngleErrorF;
            }

            set
            {
                if (!object.Equals(this.tpsSettings.Value.MaxAngleErrorF, value))
                {
                    this.tpsSettings.Value.MaxAngleErrorF = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "MaxAngleErrorF");
                }
            }
        }

        /// <summary>
        /// Gets or sets max allowable Cross distance between start and end point
        /// </summary>
        public bool MaxCrossErrorF
        {
            get
            {
                return this.tpsSettings.Value.MaxCrossErrorF;
            }

            set
            {
                if (this.tpsSettings.Value.MaxCrossErrorF != value)
                {
                    this.tpsSettings.Value.MaxCrossErrorF = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "MaxCrossErrorF");
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum allowable height misclosure per Traverse-Station
        /// </summary>
        public double MaxHeightErrorPerTraverseStation
        {
            get
            {
                return this.tpsSettings.Value.MaxHeightErrorPerTraverseStation;
            }

            set
            {
                if (this.tpsSettings.Value.MaxHeightErrorPerTraverseStation != value)
                {
                    this.tpsSettings.Value.MaxHeightErrorPerTraverseStation = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "MaxHeightErrorPerTraverseStation");
                }
            }
        }

        /// <summary>
        /// Gets or sets max allowable forward & backward tacheometric distance difference in from – points within a Leg
        /// </summary>
        public bool MaxLengthErrorF
        {
            get
            {
                return this.tpsSettings.Value.MaxLengthErrorF;
            }

            set
            {
                if (this.tpsSettings.Value.MaxLengthErrorF != value)
                {
                    this.tpsSettings.Value.MaxLengthErrorF = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "MaxLengthErrorF");
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum allowable easting difference between a forward and a backward station (in metres).
        /// </summary>
        public double MaxStationDifferenceEasting
        {
            get
            {
                return this.tpsSettings.Value.MaxStationDifferenceEasting;
            }

            set
            {
                if (this.tpsSettings.Value.MaxStationDifferenceEasting != value)
                {
                    this.tpsSettings.Value.MaxStationDifferenceEasting = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "MaxStationDifferenceEasting");
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum allowable height difference between a forward and a backward station (in metres).
        /// </summary>
        public double MaxStationDifferenceHeight
        {
            get
            {
                return this.tpsSettings.Value.MaxStationDifferenceHeight;
            }

            set
            {
                if (this.tpsSettings.Value.MaxStationDifferenceHeight != value)
                {
                    this.tpsSettings.Value.MaxStationDifferenceHeight = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "MaxStationDifferenceHeight");
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum allowable northing difference between a forward and a backward station (in metres).
        /// </summary>
        public double MaxStationDifferenceNorthing
        {
            get
            {
                return this.tpsSettings.Value.MaxStationDifferenceNorthing;
            }

            set
            {
                if (this.tpsSettings.Value.MaxStationDifferenceNorthing != value)
                {
                    this.tpsSettings.Value.MaxStationDifferenceNorthing = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "MaxStationDifferenceNorthing");
                }
            }
        }

        /// <summary>
        /// Gets or sets Minimum accepted 1D standard deviation in millimetre.
        /// </summary>
        public double MinAccuracy1D
        {
            get
            {
                return this.tpsSettings.Value.MinAccuracy1D;
            }

            set
            {
                if (this.tpsSettings.Value.MinAccuracy1D != value)
                {
                    this.tpsSettings.Value.MinAccuracy1D = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "MinAccuracy1D");
                }
            }
        }

        /// <summary>
        /// Gets or sets minimum accepted 2D standard deviation in millimetre
        /// </summary>
        public double MinAccuracy2D
        {
            get
            {
                return this.tpsSettings.Value.MinAccuracy2D;
            }

            set
            {
                if (!object.Equals(this.tpsSettings.Value.MinAccuracy2D, value))
                {
                    this.tpsSettings.Value.MinAccuracy2D = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "MinAccuracy2D");
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum Horizontal slope distance residual between measured  data and adjusted coordinates
        /// </summary>
        public double ResidualsHorizontalAngle
        {
            get
            {
                return this.tpsSettings.Value.ResidualsHorizontalAngle;
            }

            set
            {
                if (this.tpsSettings.Value.ResidualsHorizontalAngle != value)
                {
                    this.tpsSettings.Value.ResidualsHorizontalAngle = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "ResidualsHorizontalAngle");
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum residuals for slope of distances between measured data and adjusted coordinates.
        /// </summary>
        public double ResidualsSlopeDistance
        {
            get
            {
                return this.tpsSettings.Value.ResidualsSlopeDistance;
            }

            set
            {
                if (this.tpsSettings.Value.ResidualsSlopeDistance != value)
                {
                    this.tpsSettings.Value.ResidualsSlopeDistance = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "ResidualsSlopeDistance");
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum vertical direction residual between measured data and adjusted coordinates
        /// </summary>
        public double ResidualsVerticalAngle
        {
            get
            {
                return this.tpsSettings.Value.ResidualsVerticalAngle;
            }

            set
            {
                if (this.tpsSettings.Value.ResidualsVerticalAngle != value)
                {
                    this.tpsSettings.Value.ResidualsVerticalAngle = value;
                    this.SaveAndNotify(this.tpsSettingsMediator, this.tpsSettings, "ResidualsVerticalAngle");
                }
            }
        }

        /// <summary>
        /// Gets the UnitSettings.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                // The unit settings come from the project settings, so the page can display the
                // tolerances in the project's units.
                return this.projectSettings.Value.UnitSettings;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Filters the possible values of enum TPSTraverseAdjustmentMethod
        /// </summary>
        /// <param name="o">The given Object which shall be filtered</param>
        /// <returns>True if the value shall be offered; otherwise false.</returns>
        public bool FilterTPSTraverseAdjustmentMethod(object o)
        {
            // An unboxing cast: any argument that is not a boxed TPSTraverseAdjustmentMethod
            // throws InvalidCastException. Values outside the listed ones are hidden.
            TPSTraverseAdjustmentMethod method = (TPSTraverseAdjustmentMethod)o;
            switch (method)
            {
                case TPSTraverseAdjustmentMethod.None:
                case TPSTraverseAdjustmentMethod.CompassRule:
                case TPSTraverseAdjustmentMethod.TransitRule:
                case TPSTraverseAdjustmentMethod.Helmert2D:
                case TPSTraverseAdjustmentMethod.LeastSquares:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Select the default settings.
        /// </summary>
        public void SetDefaultValues()
        {
            // The reset only runs when a project's settings exist. Without them, the clone of the
            // defaults is left untouched and only the Refresh below takes place.
            if (this.tpsSettingsMediator.Settings != null)
            {
                // The defaults are copied field by field into the same writable instance that the
                // bound properties read. This keeps the Lazy pointing at one object, so the reset
                // shows up on Refresh. A new TPSSettings field is not reset unless it is added to
                // this list.
                TPSSettings settings = this.tpsSettings.Value;
                settings.IsStationDifferenceEnabled = this.tpsSettingsMediator.DefaultSettings.IsStationDifferenceEnabled;
                settings.DistanceDifference = this.tpsSettingsMediator.DefaultSettings.DistanceDifference;
                settings.IsMax1DErrorEnabled = this.tpsSettingsMediator.DefaultSettings.IsMax1DErrorEnabled;
                settings.TraverseAdjustmentMethod = this.tpsSettingsMediator.DefaultSettings.TraverseAdjustmentMethod;
                settings.HeightBalance = this.tpsSettingsMediator.DefaultSettings.HeightBalance;
                settings.DeltaHeightDifference = this.tpsSettingsMediator.DefaultSettings.DeltaHeightDifference;
                settings.ApplyComputedScale = this.tpsSettingsMediator.DefaultSettings.ApplyComputedScale;
                settings.IsMax2DErrorEnabled = this.tpsSettingsMediator.DefaultSettings.IsMax2DErrorEnabled;
                settings.AngleBalance = this.tpsSettingsMediator.DefaultSettings.AngleBalance;
                settings.ErrorPerAngleValue = this.tpsSettingsMediator.DefaultSettings.ErrorPerAngleValue;
                settings.ErrorPerDistanceValue = this.tpsSettingsMediator.DefaultSettings.ErrorPerDistanceValue;
                settings.ResidualsSlopeDistance = this.tpsSettingsMediator.DefaultSettings.ResidualsSlopeDistance;
                settings.ResidualsVerticalAngle = this.tpsSettingsMediator.DefaultSettings.ResidualsVerticalAngle;
                settings.IsTraverseDataReviewEnabled = this.tpsSettingsMediator.DefaultSettings.IsTraverseDataReviewEnabled;
                settings.MaxAngleErrorF = this.tpsSettingsMediator.DefaultSettings.MaxAngleErrorF;
                settings.MaxCrossErrorF = this.tpsSettingsMediator.DefaultSettings.MaxCrossErrorF;
                settings.MaxLengthErrorF = this.tpsSettingsMediator.DefaultSettings.MaxLengthErrorF;
                settings.MaxStationDifferenceEasting = this.tpsSettingsMediator.DefaultSettings.MaxStationDifferenceEasting;
                settings.MinAccuracy1D = this.tpsSettingsMediator.DefaultSettings.MinAccuracy1D;
                settings.MaxHeightErrorPerTraverseStation = this.tpsSettingsMediator.DefaultSettings.MaxHeightErrorPerTraverseStation;
                settings.MaxStationDifferenceHeight = this.tpsSettingsMediator.DefaultSettings.MaxStationDifferenceHeight;
                settings.MaxStationDifferenceNorthing = this.tpsSettingsMediator.DefaultSettings.MaxStationDifferenceNorthing;
                settings.MinAccuracy2D = this.tpsSettingsMediator.DefaultSettings.MinAccuracy2D;
                settings.ResidualsHorizontalAngle = this.tpsSettingsMediator.DefaultSettings.ResidualsHorizontalAngle;

                // The whole object is saved once at the end, not once per field as the individual
                // setters do.
                this.tpsSettingsMediator.Settings.Update(settings);
            }

            // Refresh re-raises change notifications for every property, including
            // CanSetDefaultValues. The EnumViewModel selectors are not reassigned here, so their
            // Value still holds the pre-reset selection.
            base.Refresh();
        }

        /// <summary>
        /// The on activate.
        /// </summary>
        protected override void OnActivate()
        {
            // The Lazy wrappers are rebuilt on each activation, so the next read fetches the
            // settings of whichever project is active now rather than a previous one. They must be
            // created before Refresh, because every getter dereferences them.
            base.OnActivate();
            this.InitializeProjectSettings();
            this.InitializeTPSSettings();
            this.Refresh();
        }

        /// <summary>
        /// The on initialize.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // OnInitialize reads CurrentTraverseAdjustmentMethods and tpsSettings.Value, so it
            // relies on the Lazy fields already being set. It throws a NullReferenceException if
            // it runs before InitializeTPSSettings.
            this.TraverseAdjustmentMethods = new EnumViewModel(
                typeof(TPSTraverseAdjustmentMethod),
                this.CurrentTraverseAdjustmentMethods,
                this.FilterTPSTraverseAdjustmentMethod,
                (o) =>
                {
                    // The fourth selector always returns null for every value.
                    return null;
                },
                AdjustmentMethodToolTipSelector,
                AdjustmentMethodIsEnabledSelector);

            this.AngleBalanceMethods = new EnumViewModel(
            typeof(TPSTraverseBalanceMethod),
            this.CurrentAngleBalanceMethod,
            TPSTraverseParameterViewModel.FilterTPSTraverseBalanceMethod, (o) =>
            {
                return null;
            },
            AngleBalanceMethodToolTipSelector);

            this.HeightBalanceMethods = new EnumViewModel(
            typeof(TPSTraverseBalanceMethod),
            this.tpsSettings.Value.HeightBalance,
            TPSTraverseParameterViewModel.FilterTPSTraverseBalanceMethod, (o) =>
            {
                return null;
            },
            HeightBalanceMethodToolTipSelector);
            this.Refresh();
        }

        /// <summary>
        /// Determines whether the given TPSTraverseAdjustmentMethod is enabled.
        /// </summary>
        /// <param name="arg">The given object of enum TPSTraverseAdjustmentMethod</param>
        /// <returns>Returns true if the method can be selected</returns>
        private static bool AdjustmentMethodIsEnabledSelector(object arg)
        {
            if (arg is TPSTraverseAdjustmentMethod)
            {
                TPSTraverseAdjustmentMethod val = (TPSTraverseAdjustmentMethod)arg;
                switch (val)
                {
                    case TPSTraverseAdjustmentMethod.None:
                    case TPSTraverseAdjustmentMethod.CompassRule:
                    case TPSTraverseAdjustmentMethod.TransitRule:
                    case TPSTraverseAdjustmentMethod.Helmert2D:
                        // The four classic methods need only the Processing_TPS licence feature. A
                        // failed checkout disables the entry rather than hiding it, because the
                        // filter above still offers it.
                        return LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_TPS);
                    case TPSTraverseAdjustmentMethod.LeastSquares:
                        // Least squares is gated by a separate feature, Adjustment3D.
                        return LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D);
                    default:
                        // An unknown method value is never selectable.
                        return false;
                }
            }

            // A non-enum argument is left enabled.
            return true;
        }

        /// <summary>
        /// Selects the tooltip for the given TPSTraverseAdjustmentMethod 
        /// </summary>
        /// <param name="arg">The given object of enum TPSTraverseAdjustmentMethod to be select</param>
        /// <returns>Returns the tooltip for the method</returns>
        private static string AdjustmentMethodToolTipSelector(object arg)
        {
            // The tooltip mirrors AdjustmentMethodIsEnabledSelector: each method checks the same
            // licence feature and picks the Disabled or Enabled text to match. TryCheckOut is
            // called again for each tooltip request.
            if (arg is TPSTraverseAdjustmentMethod)
            {
                TPSTraverseAdjustmentMethod val = (TPSTraverseAdjustmentMethod)arg;
                switch (val)
                {
                    case TPSTraverseAdjustmentMethod.LeastSquares:
                    if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Adjustment3D))
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_LeastSquares_Disabled;
                    }
                    else
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_LeastSquares_Enabled;
                    }

                    case TPSTraverseAdjustmentMethod.None:
                    if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_TPS))
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_NoAdjustment_Disabled;
                    }
                    else
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_NoAdjustment_Enabled;
                    }

                    case TPSTraverseAdjustmentMethod.CompassRule:
                    if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_TPS))
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_CompassRule_Disabled;
                    }
                    else
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_CompassRule_Enabled;
                    }

                    case TPSTraverseAdjustmentMethod.TransitRule:
                    if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_TPS))
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_TransitRule_Disabled;
                    }
                    else
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_TransitRule_Enabled;
                    }

                    case TPSTraverseAdjustmentMethod.Helmert2D:
                    if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_TPS))
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_2DHelmert_Disabled;
                    }
                    else
                    {
                        return Resources.ToolTip_TPS_Adjustment_Method_2DHelmert_Enabled;
                    }

                    default:
                        // Values without a tooltip return null, which shows no tooltip.
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Selects the enum name
        /// </summary>
        /// <param name="arg">The given enum TPSTraverseBalanceMethod</param>
        /// <returns>Select the proper name for the given enum TPSTraverseBalanceMethod</returns>
        private static string AngleBalanceMethodToolTipSelector(object arg)
        {
            // Only the three listed balance methods get a tooltip. Any other value, or a non-enum
            // argument, returns null.
            if (arg is TPSTraverseBalanceMethod)
            {
                TPSTraverseBalanceMethod method = (TPSTraverseBalanceMethod)arg;
                switch (method)
                {
                    case TPSTraverseBalanceMethod.Equally:
                        return Resources.ToolTip_TPS_Adjustment_AngleBalance_Equally;

                    case TPSTraverseBalanceMethod.ByDistance:
                        return Resources.ToolTip_TPS_Adjustment_AngleBalance_ByDistance;

                    case TPSTraverseBalanceMethod.NoDistribution:
                        return Resources.ToolTip_TPS_Adjustment_AngleBalance_NoDistribution;
                    default:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Selects the enum name
        /// </summary>
        /// <param name="arg">The given enum TPSTraverseBalanceMethod</param>
        /// <returns>Select the proper name for the given enum TPSTraverseBalanceMethod</returns>
        private static string HeightBalanceMethodToolTipSelector(object arg)
        {
            // This follows the same mapping as the angle tooltips but uses the height resource
            // strings.
            if (arg is TPSTraverseBalanceMethod)
            {
                TPSTraverseBalanceMethod method = (TPSTraverseBalanceMethod)arg;
                switch (method)
                {
                    case TPSTraverseBalanceMethod.Equally:
                        return Resources.ToolTip_TPS_Adjustment_HeightBalance_Equally;

                    case TPSTraverseBalanceMethod.ByDistance:
                        return Resources.ToolTip_TPS_Adjustment_HeightBalance_ByDistance;

                    case TPSTraverseBalanceMethod.NoDistribution:
                        return Resources.ToolTip_TPS_Adjustment_HeightBalance_NoDistribution;
                    default:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Initializes the ProjectSettings with given settings, get the current writable settings.
        /// </summary>
        private void InitializeProjectSettings()
        {
            this.projectSettings = new Lazy<ProjectSettings>(() =>
            {
                // Without an active project, a writable clone of the defaults is edited instead,
                // so the page still works but changes are not stored.
                if (this.projectSettingsMediator.Settings == null)
                {
                    return this.projectSettingsMediator.DefaultSettings.CreateWritableClone<ProjectSettings>();
                }

                return this.projectSettingsMediator.Settings.GetWritableSettings();
            });
        }

        /// <summary>
        /// Initializes the TPSSettings with given settings, get the current writable settings.
        /// </summary>
        private void InitializeTPSSettings()
        {
            this.tpsSettings = new Lazy<TPSSettings>(() =>
            {
                // The same fallback applies to the TPS settings: edits go to a clone of the
                // defaults until a project supplies Settings.
                if (this.tpsSettingsMediator.Settings == null)
                {
                    return this.tpsSettingsMediator.DefaultSettings.CreateWritableClone<TPSSettings>();
                }

                return this.tpsSettingsMediator.Settings.GetWritableSettings();
            });
        }

        /// <summary>
        /// Saves to database and notifies about changes.
        /// </summary>
        /// <typeparam name="T">Generic setting type.</typeparam>
        /// <param name="settingsMediator">Generic settings mediator.</param>
        /// <param name="setting">Generic setting.</param>
        /// <param name="propertyName">Changed property name.</param>
        private void SaveAndNotify<T>(ActiveProjectSettingMediator<T> settingsMediator, Lazy<T> setting, string propertyName)
            where T : PersistenceSettings, new()
        {
            // Without an active project's settings the edit stays only in the writable clone held
            // by the Lazy, and nothing is persisted. The two notifications below are still raised
            // in that case.
            settingsMediator.Settings?.Update(setting.Value);
            this.NotifyOfPropertyChange(propertyName);
            // Every saved edit can change whether the settings still match the defaults, so the
            // reset command's availability is re-evaluated after each one.
            this.NotifyOfPropertyChange("CanSetDefaultValues");
        }

        #endregion
    }
}
