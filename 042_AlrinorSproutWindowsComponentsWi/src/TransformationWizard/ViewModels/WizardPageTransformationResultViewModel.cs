using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public partial class WizardPageTransformationResultViewModel : WizardPageViewModelBase
    {
        private readonly CoordinateOrder coordinateOrder;
        private double azimuth;
        private bool canCreatecoordinateSystem;
        private List<string> existingCoordinateSystemNames;
        private double gridScale;
        private double groundBaseEasting;
        private double groundBaseEllipsoidalHeight;
        private double groundBaseLatitude;
        private double groundBaseLongitude;
        private double groundBaseNorthing;
        private double groundShiftEasting;
        private double groundShiftNorthing;
        private Lazy<TransformationSetEvaluator> groundTransformationSetEvaluator;
        private double heightScale;
        private bool holdScalePointCoordinates;
        private bool isSelectGroundBasePointFlyoutOpen;
        private bool isValidTransformationDetermination;
        private double referenceAzimuth;
        private double rotation;
        private double scale;
        private CoordinateSystemKind selectedCoordinateSystemKind;
        private ScaleDeterminationKind selectedGridScaleDeterminationKind;
        private ExtendedTechnicalPointGridViewModel selectedGridScalePoint;
        private ScaleDeterminationKind selectedHeightScaleDeterminationKind;
        private double selectedHeightScaleHeight;
        private ExtendedTechnicalPointGridViewModel selectedHeightScalePoint;
        private RotationDeterminationKind selectedRotationDeterminationKind;
        private ExtendedTechnicalPointGridViewModel selectedRotationFirstPoint;
        private ExtendedTechnicalPointGridViewModel selectedRotationSecondPoint;
        private ITransformationSet selectedRotationTransformationSet;
        private ScaleDeterminationKind selectedScaleDeterminationKind;
        private TransformationMethod selectedTransformationMethod;
        private bool shiftGroundCoordinates;
        private TransformationParamViewModel transformationParamViewModel;

        /// <summary>
        /// The context is required, and the wizard pages use it to share the transformation
        /// settings.
        /// </summary>
        public WizardPageTransformationResultViewModel(TransformationWizardContext transformationWizardContext)
        {
            this.transformationWizardContext = transformationWizardContext ?? throw new ArgumentNullException("transformationWizardContext");
            this.DisplayName = Resources.Wizard_Transformation_ResultPageName;

            // Scales start at 1 so that a neutral transformation is produced before the user sets
            // anything. The scale comes from local data, while grid scale, height scale and
            // rotation start as fixed values.
            gridScale = 1;
            heightScale = 1;
            scale = 1;
            selectedCoordinateSystemKind = CoordinateSystemKind.Geocentric;
            selectedGridScaleDeterminationKind = ScaleDeterminationKind.Fixed;
            selectedHeightScaleDeterminationKind = ScaleDeterminationKind.Fixed;
            selectedRotationDeterminationKind = RotationDeterminationKind.Fixed;
            selectedScaleDeterminationKind = ScaleDeterminationKind.Local;
            this.residualDistributionKinds = new EnumViewModel(typeof(ResidualDistributionKind), ResidualDistributionKind.Direct);

            // With no active perspective or ordinate provider, the coordinate order falls back to
            // the enum default. It is read once here and never changes, so the header and value
            // mapping stay constant for the page's lifetime.
            var perspective = this.TransformationWizardContext.Perspective as IPerspective;
            coordinateOrder = perspective?.OrdinateProvider?.CoordinateOrder ?? default(CoordinateOrder);
        }

        /// <summary>
        /// Gets the azimuth.
        /// </summary>
        /// <value>
        /// The azimuth.
        /// </value>
        public double Azimuth
        {
            get => azimuth;
            set
            {
                // Azimuth is only notified and never triggers a recomputation, because it is a
                // displayed result rather than an input.
                if (!Alrinor.Sprout.Math.MathPrecision.AlmostEqualNaNAware(azimuth, value))
                {
                    azimuth = value;
                    NotifyOfPropertyChange(() => Azimuth);
                }
            }
        }

        /// <summary>
        /// Gets the accept select ground base point command.
        /// </summary>
        /// <value>
        /// The accept select ground base point command.
        /// </value>
        public ICommand AcceptSelectGroundBasePointCommand { get; private set; }

        /// <summary>
        /// Gets the cancel select ground base point command.
        /// </summary>
        /// <value>
        /// The cancel select ground base point command.
        /// </value>
        public ICommand CancelSelectGroundBasePointCommand { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the grid scale can be computed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [can determine grid scale]; otherwise, <c>false</c>.
        /// </value>
        public bool CanComputeGridScale
        {
            get
            {
                // Grid scale, height scale and rotation are computed only under one-point
                // localization. Outside it these getters always return false, whatever kind is
                // selected.
                if (TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return selectedGridScaleDeterminationKind != ScaleDeterminationKind.TwoPoints;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the height scale can be computed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [can determine height scale]; otherwise, <c>false</c>.
        /// </value>
        public bool CanComputeHeightScale
        {
            get
            {
                if (TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return selectedHeightScaleDeterminationKind != ScaleDeterminationKind.TwoPoints;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the rotation can be computed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [can determine rotation]; otherwise, <c>false</c>.
        /// </value>
        public bool CanComputeRotation
        {
            get
            {
                if (TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return selectedRotationDeterminationKind != RotationDeterminationKind.TwoPoints;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the scale can be computed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [can determine scale]; otherwise, <c>false</c>.
        /// </value>
        public bool CanComputeScale
        {
            get
            {
                // Scale can only be computed for one-point localization or the QuickGround method.
                // In either case, TwoPoints means the scale comes from a pair of points rather
                // than from a computed value.
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod && SelectedTransformationMethod != TransformationMethod.QuickGround)
                {
                    return false;
                }

                return selectedScaleDeterminationKind != ScaleDeterminationKind.TwoPoints;
            }
        }

        /// <summary>
        /// Gets or sets the can create coordinate system.
        /// </summary>
        public bool CanCreateCoordinateSystem
        {
            get => canCreatecoordinateSystem;
            set
            {
                if (canCreatecoordinateSystem != value)
                {
                    canCreatecoordinateSystem = value;
                    NotifyOfPropertyChange(() => CanCreateCoordinateSystem);

                    // Keeps the shared settings' Kind in step with this flag, so other pages that
                    // read the settings see the same choice. The inner check skips the assignment
                    // when the settings already agree, which avoids a second round of change
                    // notifications.
                    if ((TransformationWizardContext.TransformationSettings as TransformationSettingsViewModel) is TransformationSettingsViewModel viewModel)
                    {
                        if (viewModel.CanCreateCoordinateSystem != value)
                        {
                            viewModel.CanCreateCoordinateSystem = value;
                        }
                    }

                    // The residual distribution choice depends on CanCreateCoordinateSystem, so
                    // the view must re-read it whenever this flag changes.
                    NotifyOfPropertyChange(() => CanSelectedResidualDistributionKind);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can determine individual transformation parameters].
        /// </summary>
        /// <value>
        /// <c>true</c> if [can determine individual transformation parameters]; otherwise, <c>false</c>.
        /// </value>
        public bool CanDetermineIndividualTransformationParameters
        {
            get
            {
                // Individual parameters are offered only for one-point localization with the
                // OneStep or TwoStep method. QuickGround and any other value are excluded.
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return false;
                }

                switch (SelectedTransformationMethod)
                {
                    case TransformationMethod.OneStep:
                        return true;
                    case TransformationMethod.QuickGround:
                        return false;
                    case TransformationMethod.TwoStep:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can edit height scale height].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can edit height scale height]; otherwise, <c>false</c>.
        /// </value>
        public bool CanEnterHeightScaleHeight
        {
            get
            {
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return false;
                }

                // A height can be entered only when the height scale is derived from a local
                // height under one-point localization.
                return selectedHeightScaleDeterminationKind == ScaleDeterminationKind.ByLocalHeight;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can edit reference azimuth].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can edit reference azimuth]; otherwise, <c>false</c>.
        /// </value>
        public bool CanEnterReferenceAzimuth
        {
            get
            {
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return false;
                }

                // A reference azimuth can be entered, and its two points selected, only when
                // rotation uses the ReferenceAzimuth kind under one-point localization.
                return selectedRotationDeterminationKind == RotationDeterminationKind.ReferenceAzimuth;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can select target system].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can select target system]; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectCoordinateSystemKind
        {
            get
            {
                // The target system kind can be chosen only with QuickGround. It is open with a
                // Fixed scale, or otherwise only when the scale point coordinates are held.
                if (selectedTransformationMethod != TransformationMethod.QuickGround)
                {
                    return false;
                }

                if (selectedScaleDeterminationKind == ScaleDeterminationKind.Fixed)
                {
                    return true;
                }

                return HoldScalePointCoordinates;
            }
        }

        public bool CanSelectedResidualDistributionKind
        {
            get
            {
                // Residual distribution applies only when a coordinate system is created with a
                // method other than QuickGround and one-point localization is off.
                if (this.selectedTransformationMethod == TransformationMethod.QuickGround)
                {
                    return false;
                }

                if (!this.CanCreateCoordinateSystem)
                {
                    return false;
                }

                return !this.TransformationWizardContext.UseOnePointLocalizationMethod;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can select grid scale point].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can select grid scale point]; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectGridScalePoint
        {
            get
            {
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return false;
                }

                // A grid scale point can be picked only when the grid scale is Fixed and one-point
                // localization is on.
                return selectedGridScaleDeterminationKind == ScaleDeterminationKind.Fixed;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can select height scale point].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can select height scale point]; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectHeightScalePoint
        {
            get
            {
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return false;
                }

                // A height scale point can be picked only when the height scale is Fixed and
                // one-point localization is on.
                return selectedHeightScaleDeterminationKind == ScaleDeterminationKind.Fixed;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can select rotation coordinate system].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can select rotation coordinate system]; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectRotationCoordinateSystem
        {
            get
            {
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return false;
                }

                // Rotation from coordinates enables both the coordinate system choice and the
                // WGS84 point selection.
                return selectedRotationDeterminationKind == RotationDeterminationKind.Coordinate;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can edit azimuth first target point].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can select first azimuth point]; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectRotationFirstPoint
        {
            get
            {
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return false;
                }

                return selectedRotationDeterminationKind == RotationDeterminationKind.ReferenceAzimuth;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [can edit azimuth target target point].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can select second azimuth point]; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectRotationSecondPoint
        {
            get
            {
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return false;
                }

                return selectedRotationDeterminationKind == RotationDeterminationKind.ReferenceAzimuth;
            }
        }   
        
        /// <summary>
        /// Gets a value indicating whether [can select rotation WGS84 point].
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [can select rotation WGS84 point]; otherwise, <c>false</c>.
        /// </value>
        public bool CanSelectRotationWGS84Point
        {
            get
            {
                if (!this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    return false;
                }

                return selectedRotationDeterminationKind == RotationDeterminationKind.Coordinate;
            }
        }

        /// <summary>
        /// Gets the coordinate system kind view model.
        /// </summary>
        public EnumViewModel CoordinateSystemKindViewModel { get; private set; }

        public string CoordinateSystemName
        {
            get => (string)(TransformationWizardContext.TransformationSettings as TransformationSettingsViewModel)?.CoordinateSystemName;
            set
            {
                if (Equals(value, ((TransformationSettingsViewModel)TransformationWizardContext.TransformationSettings)?.CoordinateSystemName))
                {
                    return;
                }

                // Change notifications go out before and after the settings are written, so
                // bindings that read through TransformationSettings see both the old and the new
                // name. The cast is a hard cast, so a settings object of another type throws here,
                // while the getter returns null for it.
                NotifyOfPropertyChange(() => CoordinateSystemName);
                NotifyOfPropertyChange(() => TransformationWizardContext.TransformationSettings);

                ((TransformationSettingsViewModel)TransformationWizardContext.TransformationSettings).CoordinateSystemName = value;

                NotifyOfPropertyChange(() => TransformationWizardContext.TransformationSettings);
            }
        }

        /// <summary>
        /// Gets the grid scale.
        /// </summary>
        public double GridScale
        {
            get => gridScale;
            set
            {
                if (!Alrinor.Sprout.Math.MathPrecision.AlmostEqualNaNAware(gridScale, value))
                {
                    gridScale = value;
                    // Changing an input that the transformation uses recomputes the transformation
                    // straight away. The flexible comparison skips recomputation when the new
                    // value matches the old one within tolerance.
                    DetermineTransformation();
                }
            }
        }

        /// <summary>
        /// Gets the grid scale determination kind view model.
        /// </summary>
        public EnumViewModel GridScaleDeterminationKindViewModel { get; private set; }

        /// <summary>
        /// Gets the ground base ellipsoidal height.
        /// </summary>
        /// <value>
        /// The ground base ellipsoidal height.
        /// </value>
        public double GroundBaseEllipsoidalHeight
        {
            get => groundBaseEllipsoidalHeight;
            set
            {
                if (!Alrinor.Sprout.Math.MathPrecision.AlmostEqualNaNAware(groundBaseEllipsoidalHeight, value))
                {
                    groundBaseEllipsoidalHeight = value;
                    DetermineTransformation();
                }
            }
        }


        public string GroundBaseFirstHeader
        {
            get
            {
                // The first ground base field follows the perspective's coordinate order.
                // EastNorthHeight shows easting first, and every other order shows northing first.
                if (coordinateOrder == CoordinateOrder.EastNorthHeight)
                {
                    return Properties.Resources.Global_Identifier_Easting;
                }
                return Properties.Resources.Global_Identifier_Northing;
            }
        }

        /// <summary>
        /// Gets the ground base easting or northing.
        /// </summary>
        /// <value>
        /// The ground base easting or northing.
        /// </value>
        public double GroundBaseFirstValue
        {
            get
            {
                if (coordinateOrder == CoordinateOrder.EastNorthHeight)
                {
                    return groundBaseEasting;
                }
                return groundBaseNorthing;
            }

            set
            {
                // Writes go to easting or northing by the same order rule as the getter, so the
                // field edits the value it displays.
                if (coordinateOrder == CoordinateOrder.EastNorthHeight)
                {
                    if (!Alrinor.Sprout.Math.MathPrecision.AlmostEqualNaNAware(groundBaseEasting, value))
                    {
                        groundBaseEasting = value;
                        DetermineTransformation();
                    }
                }
                else
                {
                    if (!Alrinor.Sprout.Math.MathPrecision.AlmostEqualNaNAware(groundBaseNorthing, value))
                    {
                        groundBaseNorthing = value;
                        DetermineTransformation();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the ground base latitude.
        /// </summary>
        /// <value>
        /// The ground base latitude.
        /// </value>
        public double GroundBaseLatitude
        {
            get => groundBaseLatitude;
            set
            {
                if (!Alrinor.Sprout.Math.MathPrecision.AlmostEqualNaNAware(groundBaseLatitude, value))
                {
                    groundBaseLatitude = value;
                    DetermineTransformation();
                }
            }
        }
    }
}
