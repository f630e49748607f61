/*
 * Exposes the TPS traverse adjustment options and the project tolerance values to a bound view,
 * storing nothing itself. Every getter asks one of two PersistenceSettingMediator instances for
 * its current settings object (TPSSettings or ProjectSettings), so it always reads whatever object
 * that mediator holds now. Project-backed number setters hand an assignment lambda to
 * SetPersistencyProperty, while TPS-backed setters write straight into the fetched TPSSettings
 * object. When either mediator raises SettingsRefreshed, the matching handler re-announces every
 * property drawn from it so bindings read again. SetDefaultValues resets a fixed subset of both
 * settings through the same properties.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using System;
using System.Linq.Expressions;
using Caliburn.Micro;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.UserControls;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// ViewModel to configure the TPS traverse parameters.
    /// </summary>
    public sealed class TpsParameterViewModel : Screen
    {
        #region Private Fields

        /// <summary>
        /// The persistence setting mediator.
        /// </summary>
        private readonly PersistenceSettingMediator<ProjectSettings> projectSettingsMediator;

        /// <summary>
        /// The tPS setting mediator
        /// </summary>
        private readonly PersistenceSettingMediator<TPSSettings> tpsSettingsMediator;


        /// <summary>
        /// List built from the TPSTraverseAdjustmentMethod enum type; the chosen value itself lives
        /// in TPSSettings and is exposed by CurrentTraverseAdjustmentMethods, not here.
        /// </summary>
        private readonly EnumViewModel traverseAdjustmentMethods;

        /// <summary>
        /// Height and angle lists are separate EnumViewModel instances built from the same
        /// TPSTraverseBalanceMethod enum type; their selected values are CurrentHeightBalanceMethod
        /// and CurrentAngleBalanceMethod.
        /// </summary>
        private readonly EnumViewModel heightBalanceMethods;
        private readonly EnumViewModel angleBalanceMethods;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TpsParameterViewModel"/> class.
        /// </summary>
        public TpsParameterViewModel()
            : base()
        {
            // The mediators must exist before the handler calls below, because every property
            // getter those handlers announce goes through GetOrFetchSetting on these fields.
            tpsSettingsMediator = new PersistenceSettingMediator<TPSSettings>(true);
            projectSettingsMediator = new PersistenceSettingMediator<ProjectSettings>(true);
            traverseAdjustmentMethods = new EnumViewModel(typeof(TPSTraverseAdjustmentMethod));
            heightBalanceMethods = new EnumViewModel(typeof(TPSTraverseBalanceMethod));
            angleBalanceMethods = new  EnumViewModel(typeof (TPSTraverseBalanceMethod));

            // Both handlers are called directly once with null sender and args to announce initial
            // values; neither handler reads its parameters, so the nulls are harmless. Each
            // handler is hooked to its mediator's SettingsRefreshed event only here, so refreshes
            // are announced from construction on.
            OnTpsSettingsRefreshed(null, null);
            projectSettingsMediator.SettingsRefreshed += OnProjectSettingsRefreshed;
            OnProjectSettingsRefreshed(null, null);
            tpsSettingsMediator.SettingsRefreshed += OnTpsSettingsRefreshed;
        }

        #endregion Constructors

        #region Public Properties

        public EnumViewModel AngleBalanceMethods
        {
            get { return angleBalanceMethods; }
        }

        /// <summary>
        /// Reads and writes through the ProjectSettings property, which fetches from the project
        /// mediator. Unlike the other project-backed setters it assigns directly rather than via
        /// SetPersistencyProperty, and it raises a notification only when the value actually
        /// changes.
        /// </summary>
        public bool ApplyComputedScale
        {
            get { return ProjectSettings.ApplyComputedScale; }
            set { if (ProjectSettings.ApplyComputedScale != value) {ProjectSettings.ApplyComputedScale = value;
                NotifyOfPropertyChange(() => ApplyComputedScale);} }
        }

        /// <summary>
        /// Both guard properties are constant true, so nothing bound to them is ever disabled by
        /// this view model; CanSetDefaultValues follows the Caliburn.Micro Can-prefix convention
        /// for guarding the SetDefaultValues action.
        /// </summary>
        public bool CanApplyComputedScale
        {
            get { return true; }
        }

        public bool CanSetDefaultValues { get { return true; } }

        /// <summary>
        /// Writes straight into the TPS settings object and notifies every time, even when the same
        /// value is assigned again.
        /// </summary>
        public TPSTraverseBalanceMethod CurrentAngleBalanceMethod
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().AngleBalanceMethod; }
            set
            {
                tpsSettingsMediator.GetOrFetchSetting().AngleBalanceMethod = value;
                NotifyOfPropertyChange(() => CurrentAngleBalanceMethod);
            }
        }

        public TPSTraverseBalanceMethod CurrentHeightBalanceMethod
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().HeightBalanceMethod; }
            set
            {
                tpsSettingsMediator.GetOrFetchSetting().HeightBalanceMethod = value;
                NotifyOfPropertyChange(() => CurrentHeightBalanceMethod);
            }
        }

        /// <summary>
        /// Besides itself, the setter also announces IsNotHelmert2DMethode because that value is
        /// derived from this one: picking Helmert2Dand1D turns it from true to false.
        /// </summary>
        public TPSTraverseAdjustmentMethod CurrentTraverseAdjustmentMethods
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().TraverseAdjustmentMethod; }
            set
            {
                tpsSettingsMediator.GetOrFetchSetting().TraverseAdjustmentMethod = value;
                NotifyOfPropertyChange(() => CurrentTraverseAdjustmentMethods);
                NotifyOfPropertyChange(() => IsNotHelmert2DMethode);
            }
        }

        /// <summary>
        /// The getter refetches the project settings on every read; the setter passes the mediator
        /// plus a lambda that performs the assignment, leaving when and how the value is stored and
        /// announced to SetPersistencyProperty.
        /// </summary>
        public double DefaultErrorPerAngleValue
        {
            get { return projectSettingsMediator.GetOrFetchSetting().DefaultErrorPerAngle; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().DefaultErrorPerAngle = value);

            }
        }

        public double DefaultErrorPerDistanceValue
        {
            get { return projectSettingsMediator.GetOrFetchSetting().DefaultErrorPerDistance; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().DefaultErrorPerDistance = value);
            }
        }

        public double DistanceDifference
        {
            get { return projectSettingsMediator.GetOrFetchSetting().DistanceDifference; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().DistanceDifference = value);
            }
        }

        public EnumViewModel HeightBalanceMethods
        {
            get { return heightBalanceMethods; }
        }

        /// <summary>
        /// These TPS-backed boolean setters write directly and raise no change notification of
        /// their own; other bindings see the new value only after a later TPS refresh re-announces
        /// it.
        /// </summary>
        public bool IsMax1DErrorEnabled
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().TraverseAdjustment1DErrorMethodEnabled; }
            set { tpsSettingsMediator.GetOrFetchSetting().TraverseAdjustment1DErrorMethodEnabled = value; }
        }

        public bool IsMax2DErrorEnabled
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().TraverseAdjustment2DErrorMethodEnabled; }
            set { tpsSettingsMediator.GetOrFetchSetting().TraverseAdjustment2DErrorMethodEnabled = value; }
        }

        /// <summary>
        /// Derived, read-only: true for every adjustment method except Helmert2Dand1D. It is
        /// announced both by the CurrentTraverseAdjustmentMethods setter and by the TPS refresh
        /// handler.
        /// </summary>
        public bool IsNotHelmert2DMethode
        {
            get { return CurrentTraverseAdjustmentMethods != TPSTraverseAdjustmentMethod.Helmert2Dand1D; }
        }

        public bool IsStationDifferenceEnabled
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().TraverseAdjustmentStationDifferenceEnabled; }
            set { tpsSettingsMediator.GetOrFetchSetting().TraverseAdjustmentStationDifferenceEnabled = value; }
        }

        public bool IsTraverseDataReviewEnabled
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().IsTraverseDataReviewEnabled; }
            set { tpsSettingsMediator.GetOrFetchSetting().IsTraverseDataReviewEnabled = value; }
        }

        /// <summary>
        /// The stored flag is not simply the assigned value: true stores
        /// TPSSettingsDesign.IsTraverseMaximumAngleErrorIgnoredDefaultValue and false stores false.
        /// So reading back after assigning true yields whatever that default constant holds.
        /// </summary>
        public bool MaxAngleErrorF
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().IsTraverseMaximumAngleErrorIgnored; }
            set
            {
                tpsSettingsMediator.GetOrFetchSetting().IsTraverseMaximumAngleErrorIgnored = value
                    ? TPSSettingsDesign.IsTraverseMaximumAngleErrorIgnoredDefaultValue
                    : false;
            }
        }

        public bool MaxCrossErrorF
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().MaximumCrossErrorEnabled; }
            set { tpsSettingsMediator.GetOrFetchSetting().MaximumCrossErrorEnabled = value; }
        }

        public double MaxHeightErrorPerTraverseStation
        {
            get { return projectSettingsMediator.GetOrFetchSetting().MaxHeightErrorPerTraverseStation; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().MaxHeightErrorPerTraverseStation = value);
            }
        }

        public bool MaxLengthErrorF
        {
            get { return tpsSettingsMediator.GetOrFetchSetting().MaximumLengthErrorEnabled; }
            set { tpsSettingsMediator.GetOrFetchSetting().MaximumLengthErrorEnabled = value; }
        }

        public double MaxStationDifferenceEasting
        {
            get { return projectSettingsMediator.GetOrFetchSetting().MaxStationDifferenceEasting; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator,() => projectSettingsMediator.GetOrFetchSetting().MaxStationDifferenceEasting = value);
            }
        }

        public double MaxStationDifferenceHeight
        {
            get { return projectSettingsMediator.GetOrFetchSetting().MaxStationDifferenceHeight; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().MaxStationDifferenceHeight = value);
            }
        }

        public double MaxStationDifferenceNorthing
        {
            get { return projectSettingsMediator.GetOrFetchSetting().MaxStationDifferenceNorthing; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().MaxStationDifferenceNorthing = value);

            }
        }

        public double MinAccuracy1D
        {
            get { return projectSettingsMediator.GetOrFetchSetting().MinimumAccuracy1D; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().MinimumAccuracy1D = value);


            }
        }

        public double MinAccuracy2D
        {
            get { return projectSettingsMediator.GetOrFetchSetting().MinimumAccuracy2D; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().MinimumAccuracy2D = value);
            }
        }

        /// <summary>
        /// Exposes the whole project settings object as fetched from the mediator; it is announced
        /// first in the project refresh handler, ahead of the single values derived from it.
        /// </summary>
        public ProjectSettings ProjectSettings
        {
            get { return projectSettingsMediator.GetOrFetchSetting(); }
        }

        public double ResidualsHorizontalAngle
        {
            get { return projectSettingsMediator.GetOrFetchSetting().HorizontalAngleResiduals; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().HorizontalAngleResiduals = value);
            }
        }

        public double ResidualsSlopeDistance
        {
            get { return projectSettingsMediator.GetOrFetchSetting().ObliqueDistanceResiduals; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().ObliqueDistanceResiduals = value);
            }
        }

        public double ResidualsVerticalAngle
        {
            get { return projectSettingsMediator.GetOrFetchSetting().VerticalAngleResiduals; }
            set
            {
                this.SetPersistencyProperty(projectSettingsMediator, () => projectSettingsMediator.GetOrFetchSetting().VerticalAngleResiduals = value);
            }
        }

        public EnumViewModel TraverseAdjustmentMethods
        {
            get { return traverseAdjustmentMethods; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The as-cast to a nullable enum yields a value only for a boxed
        /// TPSTraverseAdjustmentMethod; null or any other type gives null, which equals neither
        /// constant, so the result is false. Example: a boxed HelmertHAndV returns true, a boxed
        /// int returns false.
        /// </summary>
        public bool FilterTPSTraverseAdjustmentMethod(object o)
        {
            var traverseAdjustmentMethod = o as TPSTraverseAdjustmentMethod?;
            return traverseAdjustmentMethod == TPSTraverseAdjustmentMethod.Helmert2Dand1D ||
                   traverseAdjustmentMethod == TPSTraverseAdjustmentMethod.HelmertHAndV;
        }

        /// <summary>
        /// Same pattern for balance methods: only boxed Helmert or Bowditch pass; anything else,
        /// including null, returns false.
        /// </summary>
        public bool FilterTPSTraverseBalanceMethod(object o)
        {
            var tPSTraverseBalanceMethod = o as TPSTraverseBalanceMethod?;
            return tPSTraverseBalanceMethod == TPSTraverseBalanceMethod.Helmert ||
                   tPSTraverseBalanceMethod == TPSTraverseBalanceMethod.Bowditch;
        }

        /// <summary>
        /// Sets the default traverse settings.
        /// </summary>
        public void SetDefaultValues()
        {
            // These two TPS values are written straight into the settings object; no property of
            // this view model exposes them, and no notification follows.
            tpsSettingsMediator.GetOrFetchSetting().ScaleCorrectionFactor = TPSSettingsDesign.ScaleCorrectionFactorDefaultValue;
            tpsSettingsMediator.GetOrFetchSetting().Traverse3DStandardDeviationsMultiplier =
                TPSSettingsDesign.Traverse3DStandardDeviationsMultiplierDefaultValue;

            // Project-backed defaults are assigned through the public properties so each one takes
            // the same SetPersistencyProperty path as a user edit.
            DefaultErrorPerAngleValue = 0.0000017453293;
            MinAccuracy1D = TPSSettingsDesign.TraverseMinimumAccuracy1dDefaultValue;
            MinAccuracy2D = TPSSettingsDesign.TraverseMinimumAccuracy2dDefaultValue;
            DefaultErrorPerDistanceValue = 0.000001;
            // The TPS-backed flags set here and below go through setters that raise no
            // notification.
            MaxLengthErrorF = true;

            IsStationDifferenceEnabled = true;
            MaxStationDifferenceNorthing = 0.1;
            MaxStationDifferenceEasting = 0.0150;
            MaxStationDifferenceHeight = 0.002;

            IsTraverseDataReviewEnabled = true;
            IsMax1DErrorEnabled = true;
            IsMax2DErrorEnabled = true;

            ResidualsHorizontalAngle = 0.0500;
            ResidualsSlopeDistance = 0.003;
            ResidualsVerticalAngle = 0.0300;


            // Written directly rather than through MaxAngleErrorF, so the default constant is
            // stored as is; MaximumAngleError has no property here. ApplyComputedScale,
            // DistanceDifference, MaxHeightErrorPerTraverseStation, MaxCrossErrorF and the three
            // method selections are left unchanged by this method.
            tpsSettingsMediator.GetOrFetchSetting().IsTraverseMaximumAngleErrorIgnored = TPSSettingsDesign.IsTraverseMaximumAngleErrorIgnoredDefaultValue;
            tpsSettingsMediator.GetOrFetchSetting().MaximumAngleError = 15;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Determines whether this instance [can apply computed scale].
        /// </summary>
        private bool CanApplyComputedScaleInternal()
        {
            // Unconditionally true; no state is consulted.
            return true;
        }

        /// <summary>
        /// Sets a single value in the project PersistenceSettingMediator.
        /// </summary>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="property">The property.</param>
        private void SetPropertyFromExpression<TProperty>(Expression<Func<TProperty>> property)
        {
            // Returns silently when the project mediator is null; otherwise the expression goes
            // unchanged to SetOrCommitSetting.
            if (projectSettingsMediator == null) return;
            projectSettingsMediator.SetOrCommitSetting(property);
        }

        /// <summary>
        /// Updates the properties that are mediated by the TPS settings.
        /// </summary>
        /// <param name="a">The sender of the event.</param>
        /// <param name="args">The event data.</param>
        private void OnTpsSettingsRefreshed(object a, SettingsRefreshedEventArgs<TPSSettings> args)
        {
            // Re-announces every TPS-backed property, including the derived IsNotHelmert2DMethode,
            // so bindings reread values after the mediator's settings object is refreshed. The
            // three EnumViewModel lists are not announced, since their fields are fixed at
            // construction.
            NotifyOfPropertyChange(() => MaxAngleErrorF);
            NotifyOfPropertyChange(() => MaxCrossErrorF);
            NotifyOfPropertyChange(() => MaxLengthErrorF);
            NotifyOfPropertyChange(() => IsStationDifferenceEnabled);
            NotifyOfPropertyChange(() => IsTraverseDataReviewEnabled);
            NotifyOfPropertyChange(() => IsMax1DErrorEnabled);
            NotifyOfPropertyChange(() => IsMax2DErrorEnabled);

            NotifyOfPropertyChange(() => CurrentTraverseAdjustmentMethods);
            NotifyOfPropertyChange(() => CurrentHeightBalanceMethod);
            NotifyOfPropertyChange(() => CurrentAngleBalanceMethod);
            NotifyOfPropertyChange(() => IsNotHelmert2DMethode);
        }

        /// <summary>
        /// Updates the properties that are mediated by the project settings.
        /// </summary>
        /// <param name="a">The sender of the event.</param>
        /// <param name="args">The event data.</param>
        private void OnProjectSettingsRefreshed(object a, SettingsRefreshedEventArgs<ProjectSettings> args)
        {
            // ProjectSettings is announced first, then each value read from the project settings;
            // ApplyComputedScale is included because it reads through ProjectSettings too.
            NotifyOfPropertyChange(() => ProjectSettings);
            NotifyOfPropertyChange(() => MaxHeightErrorPerTraverseStation);
            NotifyOfPropertyChange(() => MaxStationDifferenceEasting);
            NotifyOfPropertyChange(() => MaxStationDifferenceNorthing);
            NotifyOfPropertyChange(() => MaxStationDifferenceHeight);
            NotifyOfPropertyChange(() => ResidualsHorizontalAngle);
            NotifyOfPropertyChange(() => ResidualsSlopeDistance);
            NotifyOfPropertyChange(() => ResidualsVerticalAngle);

            NotifyOfPropertyChange(() => DefaultErrorPerAngleValue);
            NotifyOfPropertyChange(() => DefaultErrorPerDistanceValue);
            NotifyOfPropertyChange(() => DistanceDifference);
            NotifyOfPropertyChange(() => MinAccuracy1D);
            NotifyOfPropertyChange(() => MinAccuracy2D);

            NotifyOfPropertyChange(() => ApplyComputedScale);
        }

        #endregion Private Methods
    }
}
