/*
 * Backs the coordinate-system page of the adjustment settings: it offers a list of coordinate
 * reference systems, tracks which one matches the stored settings, and exposes three rotations and
 * a scale factor, each with a usage that is either computed or fixed. Most getters and setters
 * read and write straight through to AdjustmentSettings, so that object holds the shared state and
 * the fields only cache the selected list item and the enum pickers. OnActivate rebuilds the list,
 * repairs a stored CRS that matches no item, and selects the matching item. Picking a different
 * CRS writes its datum and coordinate system and resets the parameters through the usage setters,
 * and Store syncs the local ellipsoid from the project's master transformation set before calling
 * the base store.
 */
namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    #region System.Linq

    using System.Linq;

    #endregion

    #region Alrinor.Caliburn.Contracts

    using Caliburn.Micro;

    #endregion

    #region Alrinor.Sprout.ComponentModel.ViewModels

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;

    #endregion

    #region Alrinor.Sprout.Dom

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Adjustment;

    using Alrinor.Sprout.Dom.CoordinateSystems;

    #endregion

    #region Alrinor.Sprout.Geomatics.Contracts

    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

    #endregion

    #region Alrinor.Sprout.Workspace

    using Alrinor.Sprout.Workspace.Project;

    #endregion

    #region Alrinor.Sprout.Windows.Components.Adjustment.Properties

    using Alrinor.Sprout.Windows.Components.Adjustment.Properties;

    #endregion

    #region System

    using System;
    using System.Collections.Generic;

    #endregion
    public sealed class CoordinateSystemViewModel : AdjustmentSettingsBase
    {
        #region constructors

        /// <summary>
        /// Both constructors create the list before calling Initialize, because the list field is
        /// readonly and the bound CoordinateSystems property must never return null. Initialize
        /// runs with its default lazy flag here, so only the display name and image key are set and
        /// the enum pickers stay null until Initialize(false) runs.
        /// </summary>
        public CoordinateSystemViewModel()
        {
            adjustmentCoordinateSystemsViewModel = new BindableCollection<AdjustmentCoordinateSystemViewModel>();
            Initialize();
        }

        public CoordinateSystemViewModel(ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : base(projectSettingMediator, adjustmentSettingMediator)
        {
            adjustmentCoordinateSystemsViewModel = new BindableCollection<AdjustmentCoordinateSystemViewModel>();
            Initialize();
        }

        #endregion

        #region public methods

        /// <summary>
        /// A parameter is typed in by the user only when its usage is Fixed; under Compute the
        /// value is solved for and held as NaN, so the editor is disabled. The three rotation flags
        /// and CanEditScale all follow this rule and are re-announced by the matching usage
        /// setters.
        /// </summary>
        public bool CanEditRotationX
        {
            get { return SelectedRotationXUsage == ParameterUsage.Fixed; }
        }

        public bool CanEditRotationY
        {
            get { return SelectedRotationYUsage == ParameterUsage.Fixed; }
        }

        public bool CanEditRotationZ
        {
            get { return SelectedRotationZUsage == ParameterUsage.Fixed; }
        }

        public bool CanEditScale
        {
            get { return SelectedScaleFactorUsage == ParameterUsage.Fixed; }
        }

        /// <summary>
        /// The height kind is selectable only when the current item's datum is WGS84. With no item
        /// cached yet, this returns false rather than touching a null CRS.
        /// </summary>
        public bool CanSelectHeightKind
        {
            get
            {
                if (selectedCoordinateSystem == null)
                    return false;
                return selectedCoordinateSystem.CRS.GeodeticDatum.Equals(GeodeticDatumKind.Wgs84);
            }
        }

        /// <summary>
        /// The parameter usages can be changed only while the local ellipsoid system is selected.
        /// For WGS84 and the local grid, ResetParameters has already pinned them to Fixed.
        /// </summary>
        public bool CanSelectParameters
        {
            get
            {
                if (selectedCoordinateSystem == null)
                    return false;
                return selectedCoordinateSystem.CRS.GeodeticDatumAndCoordinateSystemEquals(CoordinateReferenceSystem.LocalEllipsoid);
            }
        }

        public IList<AdjustmentCoordinateSystemViewModel> CoordinateSystems
        {
            get { return adjustmentCoordinateSystemsViewModel; }
        }

        /// <summary>
        /// Gets height kinds.
        /// </summary>
        /// <value>
        /// The height kinds.
        /// </value>
        public EnumViewModel HeightKinds
        {
            get { return adjustmentHeightKindViewModel; }
        }

        /// <summary>
        /// Gets or sets rotation about model x axis.
        /// </summary>
        /// <remarks>
        /// If rotation is not in fixed parameter mode, return <see cref="double.NaN"/>
        /// </remarks>
        /// <value>
        /// The x rotation.
        /// </value>
        public double RotationX
        {
            get { return AdjustmentSettings.RotationX; }
            set
            {
                if (value.Equals(AdjustmentSettings.RotationX))
                    return;
                AdjustmentSettings.RotationX = value;
                NotifyOfPropertyChange("RotationX");
            }
        }

        /// <summary>
        /// Gets rotation x usage.
        /// </summary>
        /// <value>
        /// The rotation x usage.
        /// </value>
        public EnumViewModel RotationXUsage
        {
            get { return adjustmentRotationXUsageViewModel; }
        }

        /// <summary>
        /// Gets or sets rotation about model y axis.
        /// </summary>
        /// <remarks>
        /// If rotation is not in fixed parameter mode, return <see cref="double.NaN"/>
        /// </remarks>
        /// <value>
        /// The y rotation.
        /// </value>
        public double RotationY
        {
            get { return AdjustmentSettings.RotationY; }
            set
            {
                if (value.Equals(AdjustmentSettings.RotationY))
                    return;
                AdjustmentSettings.RotationY = value;
                NotifyOfPropertyChange("RotationY");
            }
        }

        /// <summary>
        /// Gets rotation y usage.
        /// </summary>
        /// <value>
        /// The rotation y usage.
        /// </value>
        public EnumViewModel RotationYUsage
        {
            get { return adjustmentRotationYUsageViewModel; }
        }

        /// <summary>
        /// Gets or sets rotation about model z axis.
        /// </summary>
        /// <remarks>
        /// If rotation is not in fixed parameter mode, return <see cref="double.NaN"/>
        /// </remarks>
        /// <value>
        /// The z rotation.
        /// </value>
        public double RotationZ
        {
            get { return AdjustmentSettings.RotationZ; }
            set
            {
                if (value.Equals(AdjustmentSettings.RotationZ))
                    return;
                AdjustmentSettings.RotationZ = value;
                NotifyOfPropertyChange("RotationZ");
            }
        }

        /// <summary>
        /// Gets rotation z usage.
        /// </summary>
        /// <value>
        /// The rotation z usage.
        /// </value>
        public EnumViewModel RotationZUsage
        {
            get { return adjustmentRotationZUsageViewModel; }
        }
        /// <summary>
        /// Same pass-through pattern as the rotations. A Fixed usage seeds a NaN value with 0, and
        /// a Compute usage replaces the value with NaN.
        /// </summary>
        public double ScaleFactor
        {
            get { return AdjustmentSettings.ScaleFactor; }
            set
            {
                if (value.Equals(AdjustmentSettings.ScaleFactor))
                    return;
                AdjustmentSettings.ScaleFactor = value;
                NotifyOfPropertyChange("ScaleFactor");
            }
        }

        public EnumViewModel ScaleFactorUsage
        {
            get { return adjustmentScaleFactorUsageViewModel; }
        }

        public AdjustmentCoordinateSystemViewModel SelectedCoordinateSystem
        {
            // The cached item can go stale if AdjustmentSettings.CRS changes elsewhere, so each
            // read compares it with the stored CRS and searches again when they differ. The getter
            // also raises the two Can* notifications after such a resync.
            get
            {
                if (selectedCoordinateSystem == null || !selectedCoordinateSystem.CRS.GeodeticDatumAndCoordinateSystemEquals(AdjustmentSettings.CRS))
                {
                    selectedCoordinateSystem = adjustmentCoordinateSystemsViewModel.FirstOrDefault(vm => vm.CRS.GeodeticDatumAndCoordinateSystemEquals(AdjustmentSettings.CRS));
                    NotifyOfPropertyChange("CanSelectHeightKind");
                    NotifyOfPropertyChange("CanSelectParameters");
                }

                // If no item matches the stored CRS, the first list item is returned for display
                // but not cached, so the next read searches again. On an empty list the result is
                // null.
                return selectedCoordinateSystem
                       ?? adjustmentCoordinateSystemsViewModel.FirstOrDefault();
            }
            set
            {
                // Null is ignored, so a binding that clears its selection, or an OnActivate search
                // that found nothing, leaves the current selection in place.
                if (value == null)
                    return;

                // Picking the same item again does nothing. The parameters are reset below only
                // when the CRS really differs from the stored one.
                if (ReferenceEquals(selectedCoordinateSystem, value))
                    return;

                selectedCoordinateSystem = value;

                // Datum and coordinate system are written only when they differ from the stored
                // CRS. Reselecting the system that is already stored therefore keeps the user's
                // rotation and scale settings instead of resetting them.
                if (!selectedCoordinateSystem.CRS.GeodeticDatumAndCoordinateSystemEquals(AdjustmentSettings.CRS))
                {
                    AdjustmentSettings.CoordinateSystem = selectedCoordinateSystem.CRS.CoordinateSystem;
                    AdjustmentSettings.GeodeticDatum = selectedCoordinateSystem.CRS.GeodeticDatum;
                    ResetParameters(selectedCoordinateSystem);
                }

                // A local datum always forces normal heights; the height picker is disabled for it
                // anyway, because CanSelectHeightKind needs WGS84.
                if (AdjustmentSettings.GeodeticDatum == GeodeticDatumKind.Local)
                    SelectedHeightKind = HeightKind.NormalHeight;

                NotifyOfPropertyChange("CanSelectHeightKind");
                NotifyOfPropertyChange("CanSelectParameters");
                NotifyOfPropertyChange("SelectedCoordinateSystem");
            }
        }

        /// <summary>
        /// Gets or sets selected height kind.
        /// </summary>
        /// <value>
        /// The selected height kind.
        /// </value>
        public HeightKind SelectedHeightKind
        {
            get { return AdjustmentSettings.HeightKind; }
            set
            {
                if (AdjustmentSettings.HeightKind == value)
                    return;
                AdjustmentSettings.HeightKind = value;
                NotifyOfPropertyChange("SelectedHeightKind");
            }
        }

        /// <summary>
        /// Gets or sets selected rotation x usage.
        /// </summary>
        /// <value>
        /// The selected rotation x usage.
        /// </value>
        public ParameterUsage SelectedRotationXUsage
        {
            get { return AdjustmentSettings.RotationXUsage; }
            set
            {
                // An unchanged value returns before the Weighted check, so re-sending the current
                // usage never throws even if it is Weighted.
                if (value == AdjustmentSettings.RotationXUsage)
                    return;

                // Weighted is refused with an exception. FilterParameterUsage also keeps it out of
                // the picker, so this guards only direct assignment.
                if (value == ParameterUsage.Weighted)
                    throw new NotSupportedException("Weighted usage is not supported.");

                // The usage is stored before the value is adjusted, and the value goes through the
                // RotationX property so its own change notification fires. Example: switching from
                // Compute, with RotationX NaN, to Fixed stores Fixed and then sets RotationX to 0.
                AdjustmentSettings.RotationXUsage = value;

                if (AdjustmentSettings.RotationXUsage == ParameterUsage.Fixed &&
                    double.IsNaN(AdjustmentSettings.RotationX))
                {
                    RotationX = 0;
                }
                else if (AdjustmentSettings.RotationXUsage == ParameterUsage.Compute &&
                         !double.IsNaN(AdjustmentSettings.RotationX))
                {
                    RotationX = double.NaN;
                }

                NotifyOfPropertyChange("SelectedRotationXUsage");
                NotifyOfPropertyChange("CanEditRotationX");
            }
        }

        /// <summary>
        /// Gets or sets selected rotation y usage.
        /// </summary>
        /// <value>
        /// The selected rotation y usage.
        /// </value>
        public ParameterUsage SelectedRotationYUsage
        {
            get { return AdjustmentSettings.RotationYUsage; }
            set
            {
                if (value == AdjustmentSettings.RotationYUsage)
                    return;

                if (value == ParameterUsage.Weighted)
                    throw new NotSupportedException("Weighted usage is not supported.");

                AdjustmentSettings.RotationYUsage = value;

                if (AdjustmentSettings.RotationYUsage == ParameterUsage.Fixed &&
                    double.IsNaN(AdjustmentSettings.RotationY))
                {
                    RotationY = 0;
                }
                else if (AdjustmentSettings.RotationYUsage == ParameterUsage.Compute &&
                         !double.IsNaN(AdjustmentSettings.RotationY))
                {
                    RotationY = double.NaN;
                }

                NotifyOfPropertyChange("SelectedRotationYUsage");
                NotifyOfPropertyChange("CanEditRotationY");
            }
        }

        /// <summary>
        /// Gets or sets selected rotation z usage.
        /// </summary>
        /// <value>
        /// The selected rotation z usage.
        /// </value>
        public ParameterUsage SelectedRotationZUsage
        {
            get { return AdjustmentSettings.RotationZUsage; }
            set
            {
                if (value == AdjustmentSettings.RotationZUsage)
                    return;

                if (value == ParameterUsage.Weighted)
                    throw new NotSupportedException("Weighted usage is not supported.");

                AdjustmentSettings.RotationZUsage = value;

                if (AdjustmentSettings.RotationZUsage == ParameterUsage.Fixed &&
                    double.IsNaN(AdjustmentSettings.RotationZ))
                {
                    RotationZ = 0;
                }
                else if (AdjustmentSettings.RotationZUsage == ParameterUsage.Compute &&
                         !double.IsNaN(AdjustmentSettings.RotationZ))
                {
                    RotationZ = double.NaN;
                }

                NotifyOfPropertyChange("SelectedRotationZUsage");
                NotifyOfPropertyChange("CanEditRotationZ");
            }
        }

        /// <summary>
        /// Gets or sets selected scale factor usage.
        /// </summary>
        /// <value>
        /// The selected scale factor usage.
        /// </value>
        public ParameterUsage SelectedScaleFactorUsage
        {
            get { return AdjustmentSettings.ScaleFactorUsage; }
            set
            {
                if (value == AdjustmentSettings.ScaleFactorUsage)
                    return;

                if (value == ParameterUsage.Weighted)
                    throw new NotSupportedException("Weighted usage is not supported.");

                AdjustmentSettings.ScaleFactorUsage = value;

                if (AdjustmentSettings.ScaleFactorUsage == ParameterUsage.Fixed && double.IsNaN(AdjustmentSettings.ScaleFactor))
                {
                    ScaleFactor = 0;
                }
                else if (AdjustmentSettings.ScaleFactorUsage == ParameterUsage.Compute && !double.IsNaN(AdjustmentSettings.ScaleFactor))
                {
                    ScaleFactor = double.NaN;
                }

                NotifyOfPropertyChange("SelectedScaleFactorUsage");
                NotifyOfPropertyChange("CanEditScale");
            }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// When lazy is true, only the display name and image key are set. Otherwise each picker is
        /// built from the enum type, its current stored value and a filter that decides which
        /// members it offers.
        /// </summary>
        protected override void Initialize(bool lazy = true)
        {
            DisplayName = Resources.AdjustmentCoordinateSystemView;
            DisplayImageKey = "Adjustment";

            if (lazy)
                return;

            adjustmentHeightKindViewModel = new EnumViewModel(typeof(HeightKind), AdjustmentSettings.HeightKind, FilterHeightKind);
            adjustmentRotationXUsageViewModel = new EnumViewModel(typeof(ParameterUsage), AdjustmentSettings.RotationXUsage, FilterParameterUsage);
            adjustmentRotationYUsageViewModel = new EnumViewModel(typeof(ParameterUsage), AdjustmentSettings.RotationYUsage, FilterParameterUsage);
            adjustmentRotationZUsageViewModel = new EnumViewModel(typeof(ParameterUsage), AdjustmentSettings.RotationZUsage, FilterParameterUsage);
            adjustmentScaleFactorUsageViewModel = new EnumViewModel(typeof(ParameterUsage), AdjustmentSettings.ScaleFactorUsage, FilterParameterUsage);
        }

        /// <summary>
        /// The list is rebuilt on every activation because the local geodetic entry depends on the
        /// active project's master transformation set, which can change between activations. The
        /// order is WGS84, then local geodetic when allowed, then local grid.
        /// </summary>
        protected override void OnActivate()
        {
            using (var appender = new BindableCollectionAppender<AdjustmentCoordinateSystemViewModel>(adjustmentCoordinateSystemsViewModel))
            {
                appender.Clear();
                appender.Add(new AdjustmentCoordinateSystemViewModel(Resources.AdjustmentCoordinateSystemView_CoordinateSystem_Name_Wgs84, CoordinateReferenceSystem.WGS84));
                if (CanComputeLocalGeodeticAdjustment())
                    appender.Add(new AdjustmentCoordinateSystemViewModel(Resources.AdjustmentCoordinateSystemView_CoordinateSystem_Name_Local_Geodetic, CoordinateReferenceSystem.LocalEllipsoid));
                appender.Add(new AdjustmentCoordinateSystemViewModel(Resources.AdjustmentCoordinateSystemView_CoordinateSystem_Name_Local_Grid, CoordinateReferenceSystem.LocalGrid));
            }

            var item = adjustmentCoordinateSystemsViewModel.FirstOrDefault(viewModel => viewModel.CRS.GeodeticDatumAndCoordinateSystemEquals(AdjustmentSettings.CRS));
            // A stored CRS with no item, such as local ellipsoid when the project no longer allows
            // it, is replaced by the default CRS and the search runs again. If the default is also
            // missing, item stays null and the selection setter ignores it.
            if (item == null)
            {
                AdjustmentSettings.CRS = DefaultAdjustmentSettings.CRS;
                item = adjustmentCoordinateSystemsViewModel.FirstOrDefault(viewModel => viewModel.CRS.GeodeticDatumAndCoordinateSystemEquals(AdjustmentSettings.CRS));
            }

            // Assigning through the property resets the parameters only when the found CRS differs
            // from the stored one. That holds only after the fallback above, since otherwise the
            // item was found by matching the stored CRS.
            SelectedCoordinateSystem = item;

            base.OnActivate();
        }

        protected override void Store()
        {
            // SelectedCoordinateSystem may fall back to the first list item here, and on an empty
            // list it returns null, which this dereference does not handle.
            if (SelectedCoordinateSystem.CRS.GeodeticDatumAndCoordinateSystemEquals(CoordinateReferenceSystem.LocalEllipsoid))
            {
                // With no active project, or no master set, the method returns before base.Store,
                // so nothing on this page is stored.
                var set = MasterTransformationSet();
                if (set == null)
                    return;

                // The settings take the master set's ellipsoid through a cast to the concrete
                // Ellipsoid type. Without one, a placeholder with NaN semi-major axis and
                // flattening is stored.
                AdjustmentSettings.LocalEllipsoid = set.Ellipsoid == null
                    ? new Ellipsoid() { SemiMajorAxis = double.NaN, Flattening = double.NaN }
                    : (Ellipsoid)set.Ellipsoid;
            }
            else
            {
                // For any other system the stored local ellipsoid is replaced by a NaN placeholder
                // if any of its flattening, semi-major axis or name is set. An ellipsoid that is
                // already empty is left as it is, so it is not replaced again on every store.
                var ellipsoid = (IEllipsoid)AdjustmentSettings.LocalEllipsoid;

                if (!double.IsNaN(ellipsoid.Flattening) || !double.IsNaN(ellipsoid.SemiMajorAxis) || !string.IsNullOrEmpty(ellipsoid.Name))
                {
                    var emptyEllipsoid = new Ellipsoid();
                    emptyEllipsoid.SemiMajorAxis = double.NaN;
                    emptyEllipsoid.Flattening = double.NaN;
                    AdjustmentSettings.LocalEllipsoid = emptyEllipsoid;
                }
            }

            base.Store();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Local geodetic adjustment needs an ellipsoid in the master set, plus either a datum
        /// transformation or no projected or local transformation. Example: ellipsoid present, no
        /// datum transformation and a projected transformation present gives true &amp;&amp; (false
        /// || false), which is false.
        /// </summary>
        private static bool CanComputeLocalGeodeticAdjustment()
        {
            var set = MasterTransformationSet();

            if (set == null)
                return false;

            bool hasEllipsoid = set.Ellipsoid != null;
            bool hasDatumTransformation = set.DatumTransformation != null;
            bool hasNoOtherTransformation = set.ProjectedTransformation == null && set.LocalTransformation == null;

            return hasEllipsoid && (hasDatumTransformation || hasNoOtherTransformation);
        }

        /// <summary>
        /// The unsigned cast makes values below NormalHeight wrap to huge numbers. Only
        /// NormalHeight and the member one above it give a difference of 0 or 1, so only those two
        /// pass. Example: NormalHeight minus one gives 4294967295, which is rejected.
        /// </summary>
        private static bool FilterHeightKind(object o)
        {
            var kind = (HeightKind)o;
            if (kind == HeightKind.NormalHeight)
                return true;
            if ((uint)(kind - HeightKind.NormalHeight) <= 1U)
                return true;
            return false;
        }

        /// <summary>
        /// The usage pickers offer only Compute and Fixed, matching the setters that throw on
        /// Weighted.
        /// </summary>
        private static bool FilterParameterUsage(object o)
        {
            var usage = (ParameterUsage)o;
            if (usage == ParameterUsage.Weighted)
                return false;

            return usage == ParameterUsage.Compute || usage == ParameterUsage.Fixed;
        }

        /// <summary>
        /// Returns null when no project is active. Otherwise it returns the project's master set,
        /// which callers still check for null.
        /// </summary>
        private static ITransformationSet MasterTransformationSet()
        {
            if (!ProjectPerspective.HasActiveProject)
                return null;
            return ProjectPerspective.ActiveProject.TransformationSetProvider.Master;
        }

        /// <summary>
        /// Local ellipsoidal systems switch every parameter to Compute with NaN values. All other
        /// systems switch every parameter to Fixed, seeding NaN values with 0 and keeping existing
        /// numbers.
        /// </summary>
        private void ResetParameters(AdjustmentCoordinateSystemViewModel coordinateSystem)
        {
            if (coordinateSystem == null)
                return;

            if (coordinateSystem.CRS.IsLocalEllipsoidal())
            {
                SelectedRotationXUsage = ParameterUsage.Compute;
                // The explicit NaN is still needed: if the usage was already Compute, the usage
                // setter returns early and leaves an existing value untouched.
                RotationX = double.NaN;
                SelectedRotationYUsage = ParameterUsage.Compute;
                RotationY = double.NaN;
                SelectedRotationZUsage = ParameterUsage.Compute;
                RotationZ = double.NaN;
                SelectedScaleFactorUsage = ParameterUsage.Compute;
                ScaleFactor = double.NaN;
            }
            else
            {
                SelectedRotationXUsage = ParameterUsage.Fixed;
                // For the same reason, an existing Fixed usage skips the setter's seeding, so NaN
                // is replaced with 0 here.
                if (double.IsNaN(RotationX))
                    RotationX = 0;
                SelectedRotationYUsage = ParameterUsage.Fixed;
                if (double.IsNaN(RotationY))
                    RotationY = 0;
                SelectedRotationZUsage = ParameterUsage.Fixed;
                if (double.IsNaN(RotationZ))
                    RotationZ = 0;
                SelectedScaleFactorUsage = ParameterUsage.Fixed;
                if (double.IsNaN(ScaleFactor))
                    ScaleFactor = 0;
            }
        }
        #endregion

        #region fields

        /// <summary>
        /// Readonly and bound to the view, so OnActivate refills this same instance instead of
        /// replacing it.
        /// </summary>
        private readonly BindableCollection<AdjustmentCoordinateSystemViewModel> adjustmentCoordinateSystemsViewModel;
        private EnumViewModel adjustmentHeightKindViewModel;
        private EnumViewModel adjustmentRotationXUsageViewModel;
        private EnumViewModel adjustmentRotationYUsageViewModel;
        private EnumViewModel adjustmentRotationZUsageViewModel;
        private EnumViewModel adjustmentScaleFactorUsageViewModel;
        /// <summary>
        /// Cache of the chosen item. The SelectedCoordinateSystem getter checks it against
        /// AdjustmentSettings.CRS on every read.
        /// </summary>
        private AdjustmentCoordinateSystemViewModel selectedCoordinateSystem;

        #endregion
    }
}
