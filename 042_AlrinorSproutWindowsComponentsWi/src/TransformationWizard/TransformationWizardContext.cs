/*
 * Holds the shared state of a transformation wizard and turns it into a new coordinate system
 * definition. Pages read and write the settings view model, the transformation view model, point
 * lists and report options. GetTransformationSet builds a TransformationSet from these, maps
 * "none" placeholder selections to null and fills only the members that fit the chosen method. The
 * static helpers cast an untyped perspective to IPerspective and return query cache catalogs
 * sorted by name. Two events notify listeners: one when the calculation option actually changes,
 * and one when UpdateInfo passes along a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Dom.CoordinateSystems;
using IHelmert3D = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D;
using IOnestep = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IOnestep;
using Transformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation;
using Helmert3D = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert3D;
using ITransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation;
using IControlPoint = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPoint;
using TransformationCalculationOptions = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationCalculationOptions;
using SprouProjection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection;
using Alrinor.Sprout.Reporting;
using Projection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection;
using Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    ///   Defines the contract of the <see cref = "TransformationWizardWindow" /> window
    ///   and the pages <see cref = "TransformationWizardPageBase" />.
    /// </summary>
    public partial class TransformationWizardContext : DocumentContext.DocumentContext
    {
        # region Fields

        /// <summary>
        /// Placeholder entries that stand for "none" in the pickers, each named with the same
        /// resource text. GetTransformationSet compares the selected items against these shared
        /// instances with Equals and stores null instead of a match, so a "none" choice leaves no
        /// reference in the saved set.
        /// </summary>
        internal static readonly ICscsModel EmptyCscsModel = new CscsModel { Name = Resources.Wizard_Transformation_Settings_NoneValue };
        internal static readonly IEllipsoid EmptyEllipsoid = new Ellipsoid { Name = Resources.Wizard_Transformation_Settings_NoneValue };
        internal static readonly IGeoidModel EmptyGeoidModel = new GeoidModel { Name = Resources.Wizard_Transformation_Settings_NoneValue };
        internal static readonly SprouProjection EmptyProjection = new Projection { Name = Resources.Wizard_Transformation_Settings_NoneValue };
        /// <summary>
        /// Unlike the other placeholders, this one is given a fresh Helmert3D parameter object, so
        /// its TransformationParam is not null.
        /// </summary>
        internal static readonly ITransformation EmptyTransformation = new Transformation { Name = Resources.Wizard_Transformation_Settings_NoneValue, TransformationParam = new Helmert3D() };
        internal static readonly ITransformationSet EmptyTransformationSet = new TransformationSet { Name = Resources.Wizard_Transformation_Settings_NoneValue };

        /// <summary>
        /// The Lazy wrapper defers creating the governor until CoordinateSystemSettings is first
        /// read; every later read returns that same instance.
        /// </summary>
        private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;

        /// <summary>
        /// ReportDescriptions returns this list itself rather than a copy, so callers that add to
        /// or clear that property change this field.
        /// </summary>
        private readonly List<ReportDescription> reportDescriptions;
        private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;

        /// <summary>
        /// Starts as UseTransformation. Writes through the property raise
        /// TransformationCalculationOptionsChanged only when the value differs.
        /// </summary>
        private TransformationCalculationOptions transformationCalculationOptions = TransformationCalculationOptions.UseTransformation;

        # endregion
        # region Instance Events

        /// <summary>
        /// Both events start with an empty handler, so they are never null and can be invoked
        /// directly without a null check.
        /// </summary>
        internal event EventHandler<EventArgs> InfoChanged = (s, e) => { };

        internal event EventHandler<EventArgs> TransformationCalculationOptionsChanged = (sender, args) => { };
        # endregion
        # region Instance Properties

        /// <summary>
        /// Gets or sets The Average Height Mode.
        /// </summary>
        /// <value>The average height mode.</value>
        public AverageHeightMode AverageHeightMode { get; set; } = AverageHeightMode.GpsWithElevation;

        /// <summary>
        /// Gets the coordinate system settings.
        /// </summary>
        public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings
        {
            get { return coordinateSystemSettings.Value; }
        }

        /// <summary>
        /// Gets or sets if this wizard is created or calibrated
        /// </summary>
        public bool IsCreateMode { get; set; } = false;

        /// <summary>
        /// Gets or sets The Local TP List For Display.
        /// </summary>
        /// <value>The local technical points.</value>
        public IEnumerable<ExtendedTechnicalPointGridViewModel> LocalTechnicalPoints { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating transformation calculation option.
        /// </summary>
        public TransformationCalculationOptions TransformationCalculationOptions
        {
            get { return transformationCalculationOptions; }
            set
            {
                // Assigning the current value again returns early, so listeners are not notified
                // when nothing changed.
                if (Equals(value, transformationCalculationOptions))
                    return;

                transformationCalculationOptions = value;
                RaiseTransformationCalculationOptionsChanged();
            }
        }

        /// <summary>
        /// Gets the transformation parameter view model.
        /// </summary>
        public TransformationParamViewModel TransformationParamViewModel
        {
            get
            {
                // Read once into a local so the null check and member access use the same
                // instance. The settings page stores the parameters already boxed, and boxing takes
                // only plain domain objects.
                var viewModel = TransformationViewModel;
                return viewModel != null ? viewModel.TransformationParam as TransformationParamViewModel ?? Alrinor.Sprout.Model.Windows.SproutDomainViewModel.TryBox<TransformationParamViewModel>(viewModel.TransformationParam) : null;
            }
        }

        /// <summary>
        /// Gets or sets the transformation settings view model.
        /// </summary>
        public TransformationSettingsViewModel TransformationSettings { get; set; } = null;

        /// <summary>
        /// Gets the transformation view model.
        /// </summary>
        public TransformationViewModel TransformationViewModel { get; } = new TransformationViewModel(new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation());

        /// <summary>
        /// Gets the unit converter parameter key.
        /// </summary>
        public override string UnitConverterParameterKey { get; }

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        public override ISettingGovernor<UnitSettings> UnitSettings
        {
            get { return unitSettings.Value; }
        }

        /// <summary>
        /// When true, GetTransformationSet sets ResidualDistributionKind.None whatever method and
        /// residual setting were chosen.
        /// </summary>
        public bool UseOnePointLocalizationMethod { get; set; } = false;

        /// <summary>
        /// Gets or sets the list of technical points to use in calculation.
        /// </summary>
        public IEnumerable<ExtendedTechnicalPointGridViewModel> WGS84TechnicalPoints { get; internal set; }

        #region Lazy properties

        /// <summary>
        /// Caliburn.Micro BindableCollection raises change notifications for data binding; Lazy
        /// defers building each catalog until its Value is first read.
        /// </summary>
        internal Lazy<BindableCollection<ICscsModel>> CSCSModels { get; }

        internal Lazy<BindableCollection<ITransformation>> DatumTransformations { get; }

        internal Lazy<BindableCollection<IEllipsoid>> Ellipsoids { get; }

        internal Lazy<BindableCollection<IGeoidModel>> GeoidModels { get; }

        internal Lazy<BindableCollection<SprouProjection>> Projections { get; }

        #endregion

        internal ReportDescription ReportDescription { get; set; }

        internal List<ReportDescription> ReportDescriptions => reportDescriptions;

        internal bool ShowReport { get; set; }

        internal Lazy<BindableCollection<ITransformationSet>> TransformationSets { get; }
        #endregion

        # region Static Methods

        /// <summary>
        /// The untyped argument is cast directly, so anything that is not an IPerspective throws
        /// InvalidCastException. CSCS models of Cartesian kind are left out.
        /// </summary>
        private static IEnumerable<ICscsModel> GetCscsModels(object perspective)
        {
            return ((IPerspective)perspective).QueryCache.CscsModels
                .Where(cscsModel => (cscsModel.ModelKind != CscsModelKind.Cartesian))
                .OrderBy(o => o.Name);
        }

        /// <summary>
        /// Keeps only transformations whose parameter is IHelmert3D. These are the datum
        /// transformations that the Classical3D method uses.
        /// </summary>
        private static IEnumerable<ITransformation> GetDatumTransformations(object perspective)
        {
            return ((IPerspective)perspective).QueryCache.Transformations
                .Where(t => t.TransformationParam is IHelmert3D)
                .OrderBy(t => t.Name);
        }

        private static IEnumerable<IEllipsoid> GetEllipsoids(object perspective)
        {
            return ((IPerspective)perspective).QueryCache.Ellipsoids
                .OrderBy(o => o.Name);
        }

        /// <summary>
        /// Null or IHelmert3D parameters give Classical3D, IOnestep gives OneStep, and any other
        /// type gives TwoStep. QuickGround is never returned here, so it can only come from the
        /// settings page.
        /// </summary>
        internal static TransformationMethod GetTransformationMethod(TransformationParamViewModel transformationParamViewModel)
        {
            if (transformationParamViewModel == null || transformationParamViewModel is IHelmert3D)
                return TransformationMethod.Classical3D;

            return transformationParamViewModel is IOnestep
                ? TransformationMethod.OneStep
                : TransformationMethod.TwoStep;
        }

        private static IEnumerable<IGeoidModel> GetGeoidModels(object perspective)
        {
            return ((IPerspective)perspective).QueryCache.GeoidModels
                .OrderBy(o => o.Name);
        }

        private static IEnumerable<SprouProjection> GetProjections(object perspective)
        {
            return ((IPerspective)perspective).QueryCache.Projections.OrderBy(o => o.Name);
        }

        /// <summary>
        /// Copies a control point into a new technical point. A null input returns null. The point
        /// id goes into a new AbstractPoint and the position into a new Position, while role and
        /// timestamp are copied as they are.
        /// </summary>
        internal static ITechnicalPoint ToTechnicalPoint(IControlPoint controlPoint)
        {
            if (controlPoint == null)
                return null;

            var technicalPoint = new TechnicalPoint
            {
                AbstractPoint = new AbstractPoint(controlPoint.PointId),
                PointRole = controlPoint.PointRole,
                DateTime = controlPoint.DateTime,
                Position = new Position(controlPoint.Position),
            };
            return technicalPoint;
        }

        private static IEnumerable<ITransformationSet> GetTransformationSets(object perspective)
        {
            return ((IPerspective)perspective).QueryCache.TransformationSets
                .OrderBy(o => o.Name);
        }
        # endregion

        # region Instance Methods

        /// <summary>
        /// With no perspective it returns the plain resource text. Otherwise the perspective's
        /// NameBuilder derives a name from that text.
        /// </summary>
        internal string GetDefaultCoordinateSystemName()
        {
            return ((IPerspective)Perspective) == null
                ? Resources.Wizard_Transformation_Results_ItemHeader_NewCoordinateSystem
                : ((IPerspective)Perspective).NameBuilder.CreateNewTransformationSetName(Resources.Wizard_Transformation_Results_ItemHeader_NewCoordinateSystem);
        }

        /// <summary>
        /// Returns null when no settings page has set TransformationSettings, so callers must
        /// handle a missing result. The returned set is new on each call and is not added to any
        /// perspective here.
        /// </summary>
        internal TransformationSet GetTransformationSet()
        {
            if (TransformationSettings == null)
                return null;

            // The settings value is cast directly to TransformationMethod. A value outside the
            // four cases in the switch below reaches the default branch and throws
            // ArgumentOutOfRangeException.
            var transformationMethod = (TransformationMethod)TransformationSettings.TransformationMethod;

            var transformationSet = new TransformationSet();

            // A null or empty name from the settings falls back to GetDefaultCoordinateSystemName.
            var transformationSetName = string.IsNullOrEmpty(TransformationSettings.CoordinateSystemName)
                ? GetDefaultCoordinateSystemName()
                : TransformationSettings.CoordinateSystemName;

            transformationSet.Name = transformationSetName;
            // One-point localization and QuickGround both force None. Otherwise the setting is
            // converted through its integer value, so the two enums must keep matching numbers.
            // For example, a ResidualDistribution whose underlying value is 2 becomes the
            // ResidualDistributionKind with value 2.
            transformationSet.ResidualDistributionKind = UseOnePointLocalizationMethod
                                                             ? ResidualDistributionKind.None
                                                             : (transformationMethod == TransformationMethod.QuickGround
                                                                    ? ResidualDistributionKind.None
                                                                    : (ResidualDistributionKind)
                                                                      (int)TransformationSettings.ResidualDistribution);
            // The new set is marked as user entered, whatever the selected method.
            transformationSet.DataSource = DataSource.UserEntered;

            // The four selections are resolved to null for placeholders before the switch, so
            // every case below can assign them directly.
            IEllipsoid ellipsoid = (IEllipsoid)TransformationSettings.SelectedEllipsoid;
            if (Equals(ellipsoid, EmptyEllipsoid))
            {
                ellipsoid = null;
            }

            SprouProjection projection = (SprouProjection)TransformationSettings.SelectedProjection;
            if (object.Equals(projection, EmptyProjection))
            {
                projection = null;
            }

            IGeoidModel geoidModel = (IGeoidModel)TransformationSettings.SelectedGeoidModel;
            if (object.Equals(geoidModel, EmptyGeoidModel))
            {
                geoidModel = null;
            }

            ICscsModel cscsModel = (ICscsModel)TransformationSettings.SelectedCscsModel;
            if (object.Equals(cscsModel, EmptyCscsModel))
            {
                cscsModel = null;
            }

            // Only Classical3D stores the projection, the CSCS model and a DatumTransformation.
            // OneStep stores only the geoid model and ProjectedTransformation. TwoStep and
            // QuickGround also store the ellipsoid.
            switch (transformationMethod)
            {
                case TransformationMethod.Classical3D:
                    transformationSet.TransformationSetKind = TransformationSetKind.Classical3D;
                    transformationSet.Ellipsoid = ellipsoid;

                    transformationSet.Projection = projection;

                    transformationSet.GeoidModel = geoidModel;

                    transformationSet.CscsModel = cscsModel;

                    // BoxedObject is the domain object wrapped by the view model. It is cast to
                    // ITransformation and stored as the set's transformation itself, not as a copy
                    // made here.
                    transformationSet.DatumTransformation = (ITransformation)((DomainViewModelBase)TransformationViewModel).BoxedObject;
                    break;

                case TransformationMethod.OneStep:
                    transformationSet.TransformationSetKind = TransformationSetKind.OneStep;

                    transformationSet.GeoidModel = geoidModel;

                    transformationSet.ProjectedTransformation = (ITransformation)((DomainViewModelBase)TransformationViewModel).BoxedObject;
                    break;

                case TransformationMethod.TwoStep:
                    transformationSet.TransformationSetKind = TransformationSetKind.TwoStep;
                    transformationSet.Ellipsoid = ellipsoid;

                    transformationSet.GeoidModel = geoidModel;

                    transformationSet.ProjectedTransformation = (ITransformation)((DomainViewModelBase)TransformationViewModel).BoxedObject;
                    break;

                // QuickGround is saved with the TwoStep kind and the same members as TwoStep. It
                // differs only in the residual distribution, which was set to None above.
                case TransformationMethod.QuickGround:
                    transformationSet.TransformationSetKind = TransformationSetKind.TwoStep;
                    transformationSet.Ellipsoid = ellipsoid;

                    transformationSet.GeoidModel = geoidModel;

                    transformationSet.ProjectedTransformation = (ITransformation)((DomainViewModelBase)TransformationViewModel).BoxedObject;
                    break;

                default:

                    throw new ArgumentOutOfRangeException();

            }

            return transformationSet;
        }

        /// <summary>
        /// Called by the TransformationCalculationOptions setter after a real change. Because it is
        /// internal, other wizard code can also raise it without changing the value.
        /// </summary>
        internal void RaiseTransformationCalculationOptionsChanged()
        {
            TransformationCalculationOptionsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The dictionary is passed as the event sender rather than this context, so handlers must
        /// cast sender to read the info.
        /// </summary>
        internal void UpdateInfo(Dictionary<string, object> info)
        {
            InfoChanged(info, EventArgs.Empty);
        }
        # endregion
    }
}
