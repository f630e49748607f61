/*
 * Exposes the imaging settings for a multi-view processing job as bindable properties, so a
 * settings view can read and edit them. Most Selected* properties read and write one field of the
 * base class's ImagingSettings, store when StoreEachUpdate is on, and raise a change notification.
 * Focal length, principal point, optimisation kind and distortion model all share the
 * CameraIntrinsicCalibrationMode flag set, each owning certain flags in it.
 * UpdateCameraOptimisationParameters keeps those flags and the selectable options consistent with
 * the SfM processing mode. Reset, run on every activation, rebuilds the EnumViewModel option lists
 * from the current settings and must run before the list properties are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Imaging.Properties;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Imaging.ViewModels
{
    /// <summary>
    /// Setting values come from ImagingSettings on the base class, so every getter reflects the
    /// current settings object rather than a cached copy.
    /// </summary>
    public class MvsProcessingSettingsParameterViewModel : MvsProcessingSettingsBase
    {
        /// <summary>
        /// These option-list models stay null until Reset or UpdateCameraOptimisationParameters
        /// builds them, so views bound to them see nothing before the first activation.
        /// </summary>
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel cameraDistortionModel;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel dsmTriangleSize;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel featureGenerationKind;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel focalLengthComputationKind;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel optimisationKindModel;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel orthophotoProcessingModeViewModel;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel principalPointComputationKind;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel resolution;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel sfmProcessingModeViewModel;

        /// <summary>
        /// Both flags go straight to the base class; storeEachUpdate becomes StoreEachUpdate, which
        /// decides whether each setter below calls Store on its own.
        /// </summary>
        public MvsProcessingSettingsParameterViewModel(ActiveProjectSettingMediator<ImagingSettings> imagingSettingMediator, ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, bool storeEachUpdate = false, bool showGroupParameterComputation = true)
            : base(imagingSettingMediator, projectSettingMediator, storeEachUpdate, showGroupParameterComputation)
        {
        }

        /// <summary>
        /// Rebuilt on every UpdateCameraOptimisationParameters call rather than once, because
        /// FilterCameraDistortion depends on the SfM processing mode at build time.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CameraDistortionModel
        {
            get
            {
                return this.cameraDistortionModel;
            }

            private set
            {
                this.cameraDistortionModel = value;
            }
        }

        /// <summary>
        /// Returns a new list on each read, sorted by each value's Name, so the view gets a stable
        /// alphabetical order whatever the enum order. It relies on CameraDistortionModel having
        /// been built first, and UpdateCameraOptimisationParameters raises a change notification
        /// for it after each rebuild.
        /// </summary>
        public System.Collections.Generic.IList<Alrinor.Sprout.ComponentModel.ViewModels.EnumValue> CameraDistortionModelValues
        {
            get
            {
                return this.CameraDistortionModel.Values.OrderBy(ev => ev.Name).ToList();
            }
        }

        /// <summary>
        /// False in Automatic mode, where UpdateCameraOptimisationParameters picks focal length,
        /// principal point and distortion itself. SelectedOptimisationKind raises a change
        /// notification for it whenever the kind changes.
        /// </summary>
        public bool CanSelectParameters
        {
            get
            {
                return this.SelectedOptimisationKind != OptimisationKind.Automatic;
            }
        }

        /// <summary>
        /// The SelectedSfmProcessingMode setter re-notifies this flag, so the pose sigma field
        /// hides as soon as the SfM mode becomes Terrestrial.
        /// </summary>
        public bool CanShowSelectedCameraPoseSigma
        {
            get
            {
                return this.SelectedSfmProcessingMode != Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode.Terrestrial;
            }
        }

        /// <summary>
        /// This is keyed on the orthophoto mode, not the SfM mode, and is re-notified by the
        /// SelectedOrthophotoProcessingMode setter.
        /// </summary>
        public bool CanShowSelectedDSMTriangleSize
        {
            get
            {
                return this.SelectedOrthophotoProcessingMode == Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode.Terrestrial;
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel DSMTriangleSize
        {
            get
            {
                return this.dsmTriangleSize;
            }

            private set
            {
                this.dsmTriangleSize = value;
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel FeatureGenerationKind
        {
            get
            {
                return this.featureGenerationKind;
            }

            private set
            {
                this.featureGenerationKind = value;
            }
        }

        /// <summary>
        /// Like CameraDistortionModel, this is rebuilt on each optimisation update, because the Two
        /// option is only offered when the SfM mode is Flight.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel FocalLengthComputationKind
        {
            get
            {
                return this.focalLengthComputationKind;
            }

            private set
            {
                this.focalLengthComputationKind = value;
            }
        }

        /// <summary>
        /// Built once in Reset from the flags through ToOptimisationKind. It is not rebuilt when
        /// SelectedOptimisationKind changes.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel OptimisationKindModel
        {
            get
            {
                return this.optimisationKindModel;
            }

            private set
            {
                this.optimisationKindModel = value;
            }
        }

        /// <summary>
        /// The SelectedOrthophotoProcessingMode setter writes into this model's Value, so the list
        /// selection follows changes made through the property.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel OrthophotoProcessingModeViewModel
        {
            get
            {
                return this.orthophotoProcessingModeViewModel;
            }

            private set
            {
                this.orthophotoProcessingModeViewModel = value;
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel PrincipalPointComputationKind
        {
            get
            {
                return this.principalPointComputationKind;
            }

            private set
            {
                this.principalPointComputationKind = value;
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel Resolution
        {
            get
            {
                return this.resolution;
            }

            private set
            {
                this.resolution = value;
            }
        }

        /// <summary>
        /// The setter pattern here repeats for most properties: double.Equals is an exact
        /// comparison, and it also counts NaN as equal to NaN, so setting NaN twice stores and
        /// notifies only once.
        /// </summary>
        public double SelectedAPrioriSigmaFilterThreshold
        {
            get
            {
                return this.ImagingSettings.APrioriSigmaFilterThreshold;
            }

            set
            {
                if (value.Equals(this.ImagingSettings.APrioriSigmaFilterThreshold))
                {
                    return;
                }

                this.ImagingSettings.APrioriSigmaFilterThreshold = value;
                
                // Storing happens before the change notification, so handlers of the notification
                // already see the persisted state.
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedAPrioriSigmaFilterThreshold);
            }
        }

        /// <summary>
        /// Besides the model itself, this setter keeps the Distortion flag in
        /// CameraIntrinsicCalibrationMode in step. None clears the flag and any other model sets
        /// it, so Reset can later rebuild the model from the flag.
        /// </summary>
        public Alrinor.Sprout.Dom.Imaging.CameraDistortionModel SelectedCameraDistortionModel
        {
            get
            {
                return this.ImagingSettings.CameraDistortionModel;
            }

            set
            {
                if (value == this.ImagingSettings.CameraDistortionModel)
                {
                    return;
                }

                this.ImagingSettings.CameraDistortionModel = value;

                // Example: switching from ASPRS to None clears only the Distortion bit and leaves
                // the focal length, principal point and optimisation bits untouched.
                if (value == Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.None)
                {
                    this.ImagingSettings.CameraIntrinsicCalibrationMode &= ~Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.Distortion;
                }
                else
                {
                    this.ImagingSettings.CameraIntrinsicCalibrationMode |= Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.Distortion;
                }

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedCameraDistortionModel);
            }
        }

        /// <summary>
        /// The view shows this only while CanShowSelectedCameraPoseSigma is true, but the setter
        /// itself accepts a value in any SfM mode.
        /// </summary>
        public double SelectedCameraPoseSigma
        {
            get
            {
                return this.ImagingSettings.CameraPoseSigma;
            }

            set
            {
                if (value.Equals(this.ImagingSettings.CameraPoseSigma))
                {
                    return;
                }

                this.ImagingSettings.CameraPoseSigma = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedCameraPoseSigma);
            }
        }

        public Alrinor.Sprout.Dom.Imaging.Applications.DSMTriangleSize SelectedDSMTriangleSize
        {
            get
            {
                return this.ImagingSettings.DSMTriangleSize;
            }

            set
            {
                if (value == this.ImagingSettings.DSMTriangleSize)
                {
                    return;
                }

                this.ImagingSettings.DSMTriangleSize = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedDSMTriangleSize);
            }
        }

        public Alrinor.Sprout.Dom.Imaging.Applications.FeatureGenerationKind SelectedFeatureGenerationKind
        {
            get
            {
                return this.ImagingSettings.FeatureGenerationKind;
            }

            set
            {
                if (value == this.ImagingSettings.FeatureGenerationKind)
                {
                    return;
                }

                this.ImagingSettings.FeatureGenerationKind = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedFeatureGenerationKind);
            }
        }

        /// <summary>
        /// There is no stored field for this property; the value is derived from the OneFocalLength
        /// and TwoFocalLength bits of the shared calibration flags.
        /// </summary>
        public ViewModels.FocalLengthComputationKind SelectedFocalLengthComputationKind
        {
            get
            {
                // Through ToFocalLengthComputationKind, which gives OneFocalLength precedence if
                // both bits happen to be set.
                return ToFocalLengthComputationKind(this.ImagingSettings.CameraIntrinsicCalibrationMode);
            }

            set
            {
                if (value == ToFocalLengthComputationKind(this.ImagingSettings.CameraIntrinsicCalibrationMode))
                {
                    return;
                }

                // Each branch sets one focal bit and clears the other, so after this switch at
                // most one of the two bits is set and the getter reads back the value just chosen.
                switch (value)
                {
                    case ViewModels.FocalLengthComputationKind.One:
                        this.ImagingSettings.CameraIntrinsicCalibrationMode |= Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.OneFocalLength;
                        this.ImagingSettings.CameraIntrinsicCalibrationMode &= ~Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.TwoFocalLength;
                        break;
                    case ViewModels.FocalLengthComputationKind.Two:
                        this.ImagingSettings.CameraIntrinsicCalibrationMode |= Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.TwoFocalLength;
                        this.ImagingSettings.CameraIntrinsicCalibrationMode &= ~Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.OneFocalLength;
                        break;
                    case ViewModels.FocalLengthComputationKind.NoCompute:
                        this.ImagingSettings.CameraIntrinsicCalibrationMode &= ~(Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.OneFocalLength | Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.TwoFocalLength);
                        break;
                    // Any value outside the three named cases, such as Unknown, is written as Two.
                    // The guard above cannot catch Unknown, because the getter never returns it.
                    default:
                        this.ImagingSettings.CameraIntrinsicCalibrationMode |= Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.TwoFocalLength;
                        this.ImagingSettings.CameraIntrinsicCalibrationMode &= ~Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.OneFocalLength;
                        break;
                }

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedFocalLengthComputationKind);
            }
        }

        /// <summary>
        /// Uses the same exact-comparison, store and notify pattern as the other double settings.
        /// </summary>
        public double SelectedGroundControlPointImageSigma
        {
            get
            {
                return this.ImagingSettings.GroundControlPointImageSigma;
            }

            set
            {
                if (value.Equals(this.ImagingSettings.GroundControlPointImageSigma))
                {
                    return;
                }

                this.ImagingSettings.GroundControlPointImageSigma = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedGroundControlPointImageSigma);
            }
        }

        /// <summary>
        /// Unlike the other double setters, this one and the 2D sigma compare with
        /// MathPrecision.AlmostEqual, so a value that differs only by rounding noise counts as
        /// unchanged and triggers neither a store nor a notification.
        /// </summary>
        public double SelectedGroundControlPointSigma1D
        {
            get
            {
                return this.ImagingSettings.GroundControlPointSigma1D;
            }

            set
            {
                if (MathPrecision.AlmostEqual(value, this.ImagingSettings.GroundControlPointSigma1D))
                {
                    return;
                }

                this.ImagingSettings.GroundControlPointSigma1D = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedGroundControlPointSigma1D);
            }
        }

        public double SelectedGroundControlPointSigma2D
        {
            get
            {
                return this.ImagingSettings.GroundControlPointSigma2D;
            }

            set
            {
                if (MathPrecision.AlmostEqual(value, this.ImagingSettings.GroundControlPointSigma2D))
                {
                    return;
                }

                this.ImagingSettings.GroundControlPointSigma2D = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedGroundControlPointSigma2D);
            }
        }

        /// <summary>
        /// An int, so Equals here is plain value equality with no tolerance involved.
        /// </summary>
        public int SelectedNumberOfObservationsFilterThreshold
        {
            get
            {
                return this.ImagingSettings.NumberOfObservationsFilterThreshold;
            }

            set
            {
                if (value.Equals(this.ImagingSettings.NumberOfObservationsFilterThreshold))
                {
                    return;
                }

                this.ImagingSettings.NumberOfObservationsFilterThreshold = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedNumberOfObservationsFilterThreshold);
            }
        }

        /// <summary>
        /// The value is derived from the SensorAngleOptimisation bit: a set bit reads as Automatic
        /// and a clear bit as UserDefined.
        /// </summary>
        public OptimisationKind SelectedOptimisationKind
        {
            get
            {
                return ToOptimisationKind(this.ImagingSettings.CameraIntrinsicCalibrationMode);
            }
        
            set
            {
                if (value == ToOptimisationKind(this.ImagingSettings.CameraIntrinsicCalibrationMode))
                {
                    return;
                }

                // The bit is cleared first and then set again for every kind other than
                // UserDefined, so the bit always matches the new kind. Any future OptimisationKind
                // member would count as automatic.
                this.ImagingSettings.CameraIntrinsicCalibrationMode &= ~Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.SensorAngleOptimisation;

                if (value != OptimisationKind.UserDefined)
                {
                    this.ImagingSettings.CameraIntrinsicCalibrationMode |= Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.SensorAngleOptimisation;
                }

                // Must run after the bit changes, because UpdateCameraOptimisationParameters reads
                // SelectedOptimisationKind to decide whether to overwrite the whole calibration
                // flag set.
                this.UpdateCameraOptimisationParameters();

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedOptimisationKind);
                // CanSelectParameters depends on this kind, so it is notified here as well.
                this.NotifyOfPropertyChange(() => this.CanSelectParameters);
            }
        }

        /// <summary>
        /// A change also flips CanShowSelectedDSMTriangleSize, so both properties are notified
        /// below.
        /// </summary>
        public Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode SelectedOrthophotoProcessingMode
        {
            get
            {
                return this.ImagingSettings.OrthophotoProcessingMode;
            }

            set
            {
                if (this.ImagingSettings.OrthophotoProcessingMode == value)
                {
                    return;
                }

                this.ImagingSettings.OrthophotoProcessingMode = value;

                // The null check covers calls made before Reset has built the option model.
                if (this.OrthophotoProcessingModeViewModel != null)
                {
                    this.OrthophotoProcessingModeViewModel.Value = value;
                }

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedOrthophotoProcessingMode);
                this.NotifyOfPropertyChange(() => this.CanShowSelectedDSMTriangleSize);
            }
        }

        public double SelectedOrthophotoSampling
        {
            get
            {
                return this.ImagingSettings.OrthophotoSampling;
            }

            set
            {
                if (value.Equals(this.ImagingSettings.OrthophotoSampling))
                {
                    return;
                }

                this.ImagingSettings.OrthophotoSampling = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedOrthophotoSampling);
            }
        }

        /// <summary>
        /// The value is derived from the single PrincipalPoint bit of the shared calibration flags.
        /// </summary>
        public PrincipalPointComputationKind SelectedPrincipalPointComputationKind
        {
            get
            {
                return ToPrincipalPointComputationKind(this.ImagingSettings.CameraIntrinsicCalibrationMode);
            }

            set
            {
                if (value == ToPrincipalPointComputationKind(this.ImagingSettings.CameraIntrinsicCalibrationMode))
                {
                    return;
                }

                // The setter clears the bit and then sets it again for any value other than
                // NoCompute, so only NoCompute leaves the bit clear.
                this.ImagingSettings.CameraIntrinsicCalibrationMode &= ~Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.PrincipalPoint;

                if (value != ViewModels.PrincipalPointComputationKind.NoCompute)
                {
                    this.ImagingSettings.CameraIntrinsicCalibrationMode |= Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.PrincipalPoint;
                }

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedPrincipalPointComputationKind);
            }
        }

        /// <summary>
        /// Uses the same guard, store and notify pattern as the other enum settings.
        /// </summary>
        public Alrinor.Sprout.Dom.Imaging.Applications.Resolution SelectedResolution
        {
            get
            {
                return this.ImagingSettings.Resolution;
            }

            set
            {
                if (value == this.ImagingSettings.Resolution)
                {
                    return;
                }

                this.ImagingSettings.Resolution = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedResolution);
            }
        }

        /// <summary>
        /// The four RMS error settings below all share this exact-comparison pattern, and each is
        /// written to and stored independently of the others.
        /// </summary>
        public double SelectedRMSEastingError
        {
            get
            {
                return this.ImagingSettings.RMSEastingError;
            }

            set
            {
                if (value.Equals(this.ImagingSettings.RMSEastingError))
                {
                    return;
                }

                this.ImagingSettings.RMSEastingError = value;

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedRMSEastingError);
            }
        }

        public double SelectedRMSHeightError
        {
            get
            {
                return this.ImagingSettings.RMSHeightError;
            }

            set
            {
                if (value.Equals(this.ImagingSettings.RMSHeightError))
                {
                    return;
                }

                this.ImagingSettings.RMSHeightError = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedRMSHeightError);
            }
        }

        public double SelectedRMSHorizontalError
        {
            get
            {
                return this.ImagingSettings.RMSHorizontalError;
            }

            set
            {
                if (value.Equals(this.ImagingSettings.RMSHorizontalError))
                {
                    return;
                }

                this.ImagingSettings.RMSHorizontalError = value;

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedRMSHorizontalError);
            }
        }

        public double SelectedRMSNorthingError
        {
            get
            {
                return this.ImagingSettings.RMSNorthingError;
            }

            set
            {
                if (value.Equals(this.ImagingSettings.RMSNorthingError))
                {
                    return;
                }

                this.ImagingSettings.RMSNorthingError = value;

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedRMSNorthingError);
            }
        }

        public Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode SelectedSfmProcessingMode
        {
            get
            {
                return this.ImagingSettings.SfmProcessingMode;
            }

            set
            {
                if (this.ImagingSettings.SfmProcessingMode == value)
                {
                    return;
                }

                this.ImagingSettings.SfmProcessingMode = value;

                // Keeps the option model in step with the property, just as the orthophoto setter
                // does.
                if (this.SfmProcessingModeViewModel != null)
                {
                    this.SfmProcessingModeViewModel.Value = value;
                }

                // The distortion and focal length filters depend on whether the mode is Flight, so
                // the option lists are rebuilt, and invalid selections replaced, only after the
                // new mode has been written.
                this.UpdateCameraOptimisationParameters();

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedSfmProcessingMode);
                this.NotifyOfPropertyChange(() => this.CanShowSelectedCameraPoseSigma);
            }
        }

        /// <summary>
        /// The property name differs from the underlying setting: it reads and writes
        /// ImagingSettings.StoreResultsImmediately.
        /// </summary>
        public bool SelectedStoreResultsAutomatically
        {
            get
            {
                return this.ImagingSettings.StoreResultsImmediately;
            }

            set
            {
                if (value == this.ImagingSettings.StoreResultsImmediately)
                {
                    return;
                }

                this.ImagingSettings.StoreResultsImmediately = value;
                
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(() => this.SelectedStoreResultsAutomatically);
            }
        }

        /// <summary>
        /// This model is kept in step with SelectedSfmProcessingMode by that property's setter once
        /// Reset has built it.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel SfmProcessingModeViewModel
        {
            get
            {
                return this.sfmProcessingModeViewModel;
            }

            private set
            {
                this.sfmProcessingModeViewModel = value;
            }
        }

        /// <summary>
        /// Brings the option models back in line with the current ImagingSettings, for example
        /// after the settings object is reloaded. It does not call Store itself, although the
        /// nested setter calls still store when StoreEachUpdate is on.
        /// </summary>
        public void Reset()
        {
            // The flag is treated as the authority here: if Distortion is clear but a model other
            // than None is stored, the model is forced to None so the two agree.
            if (!this.ImagingSettings.CameraIntrinsicCalibrationMode.HasFlag(Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.Distortion))
            {
                this.SelectedCameraDistortionModel = Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.None;
            }

            // Runs before the remaining lists are built, so that CameraDistortionModel and
            // FocalLengthComputationKind exist and any invalid selection is already corrected.
            this.UpdateCameraOptimisationParameters();

            // Each model starts from the current setting value and uses a filter that decides
            // which enum members appear in the list.
            this.DSMTriangleSize = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(Alrinor.Sprout.Dom.Imaging.Applications.DSMTriangleSize), this.ImagingSettings.DSMTriangleSize, FilterDSMTriangleSize);
            this.FeatureGenerationKind = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(Alrinor.Sprout.Dom.Imaging.Applications.FeatureGenerationKind), this.ImagingSettings.FeatureGenerationKind, FilterFeatureGenerationKind);
            this.Resolution = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(Alrinor.Sprout.Dom.Imaging.Applications.Resolution), this.ImagingSettings.Resolution, FilterResolution);
            this.OptimisationKindModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(OptimisationKind), ToOptimisationKind(this.ImagingSettings.CameraIntrinsicCalibrationMode), FilterOptimisationKind);
            this.PrincipalPointComputationKind = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(PrincipalPointComputationKind), ToPrincipalPointComputationKind(this.ImagingSettings.CameraIntrinsicCalibrationMode), FilterPrincipalPointComputationKind);
            // Both processing-mode lists use an inline filter that hides ProcessingMode.Unknown
            // and offers every other member.
            this.SfmProcessingModeViewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode), this.ImagingSettings.SfmProcessingMode, p => (Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode)p != Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode.Unknown);
            this.OrthophotoProcessingModeViewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode), this.ImagingSettings.OrthophotoProcessingMode, p => (Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode)p != Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode.Unknown);

            // Refresh runs after all the models are replaced, so bindings pick up the new
            // instances.
            this.Refresh();
        }

        /// <summary>
        /// Reset runs on every activation, not only the first, so reopening the view always
        /// reflects the latest settings.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            this.Reset();
        }

        /// <summary>
        /// Used as the display-name selector for the distortion list: None gets its own resource
        /// text, other models get their translated enum name, and an argument of another type gets
        /// an empty string.
        /// </summary>
        private static string NameSelectorCameraDistortion(object arg)
        {
            if (arg is Alrinor.Sprout.Dom.Imaging.CameraDistortionModel)
            {
                var value = (Alrinor.Sprout.Dom.Imaging.CameraDistortionModel)arg;

                if (value == Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.None)
                {
                    return Properties.Resources.MvsProcessingSettingsParameter_CameraDistortionModel_DoNotCompute;
                }

                return Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(value);
            }

            return string.Empty;
        }

        /// <summary>
        /// The OneFocalLength check comes first. For example, flags with both focal bits set map to
        /// One, and flags with neither bit map to NoCompute.
        /// </summary>
        private static ViewModels.FocalLengthComputationKind ToFocalLengthComputationKind(Dom.Imaging.CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode)
        {
            if (cameraIntrinsicCalibrationMode.HasFlag(Dom.Imaging.CameraIntrinsicCalibrationMode.OneFocalLength))
            {
                return ViewModels.FocalLengthComputationKind.One;
            }

            if (cameraIntrinsicCalibrationMode.HasFlag(Dom.Imaging.CameraIntrinsicCalibrationMode.TwoFocalLength))
            {
                return ViewModels.FocalLengthComputationKind.Two;
            }

            return ViewModels.FocalLengthComputationKind.NoCompute;
        }

        /// <summary>
        /// Only the SensorAngleOptimisation bit matters here, and every other flag combination maps
        /// to UserDefined.
        /// </summary>
        private static OptimisationKind ToOptimisationKind(Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode)
        {
            if (cameraIntrinsicCalibrationMode.HasFlag(Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.SensorAngleOptimisation))
            {
                return OptimisationKind.Automatic;
            }

            return OptimisationKind.UserDefined;
        }

        /// <summary>
        /// Only the PrincipalPoint bit matters, so the result is Compute or NoCompute.
        /// </summary>
        private static PrincipalPointComputationKind ToPrincipalPointComputationKind(Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode)
        {
            if (cameraIntrinsicCalibrationMode.HasFlag(Alrinor.Sprout.Dom.Imaging.CameraIntrinsicCalibrationMode.PrincipalPoint))
            {
                return ViewModels.PrincipalPointComputationKind.Compute;
            }

            return ViewModels.PrincipalPointComputationKind.NoCompute;
        }

        /// <summary>
        /// The argument is unboxed straight to CameraDistortionModel, so a boxed value of another
        /// type would throw InvalidCastException instead of returning false.
        /// </summary>
        private bool FilterCameraDistortion(object o)
        {
            var filterArg = (Alrinor.Sprout.Dom.Imaging.CameraDistortionModel)o;
            switch (filterArg)
            {
                case Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.None:
                case Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.ASPRS:
                case Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.LFT:
                    return true;

                // These four models are offered only when the SfM mode is Flight. In any other
                // mode only None, ASPRS and LFT pass.
                case Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.OpenCVZero:
                case Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.RadialTangential:
                case Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.RadialTangentialD34:
                case Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.Gooley:
                    return this.ImagingSettings.SfmProcessingMode == Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode.Flight;
            }

            // Enum members not listed above, including ones added later, are hidden from the list.
            return false;
        }

        /// <summary>
        /// Only the three named sizes are offered, and every other member of the enum is filtered
        /// out.
        /// </summary>
        private bool FilterDSMTriangleSize(object o)
        {
            var filterArg = (Alrinor.Sprout.Dom.Imaging.Applications.DSMTriangleSize)o;
            switch (filterArg)
            {
                case Alrinor.Sprout.Dom.Imaging.Applications.DSMTriangleSize.Small:
                case Alrinor.Sprout.Dom.Imaging.Applications.DSMTriangleSize.Medium:
                case Alrinor.Sprout.Dom.Imaging.Applications.DSMTriangleSize.Large:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Undefined is rejected explicitly, and any member not listed also falls through to false.
        /// </summary>
        private bool FilterFeatureGenerationKind(object o)
        {
            var filterArg = (Alrinor.Sprout.Dom.Imaging.Applications.FeatureGenerationKind)o;
            switch (filterArg)
            {
                case Alrinor.Sprout.Dom.Imaging.Applications.FeatureGenerationKind.Undefined:
                {
                    return false;
                }

                case Alrinor.Sprout.Dom.Imaging.Applications.FeatureGenerationKind.SIFTGPU:
                case Alrinor.Sprout.Dom.Imaging.Applications.FeatureGenerationKind.PatchMatching:
                case Alrinor.Sprout.Dom.Imaging.Applications.FeatureGenerationKind.SIFT:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The Two option is offered only when the SfM mode is Flight, and it is read from the
        /// settings each time the filter runs.
        /// </summary>
        private bool FilterFocalLengthComputationKind(object o)
        {
            var filterArg = (ViewModels.FocalLengthComputationKind)o;
            switch (filterArg)
            {
                case ViewModels.FocalLengthComputationKind.Unknown:
                    return false;

                case ViewModels.FocalLengthComputationKind.One:
                case ViewModels.FocalLengthComputationKind.NoCompute:
                    return true;
                case ViewModels.FocalLengthComputationKind.Two:
                    return this.ImagingSettings.SfmProcessingMode == Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode.Flight;
            }

            return false;
        }

        /// <summary>
        /// The filters for optimisation kind, principal point and resolution each allow a fixed set
        /// of members and reject everything else, including unlisted members.
        /// </summary>
        private bool FilterOptimisationKind(object o)
        {
            var filterArg = (OptimisationKind)o;
            switch (filterArg)
            {
                case OptimisationKind.Automatic:
                case OptimisationKind.UserDefined:
                    return true;
            }

            return false;
        }

        private bool FilterPrincipalPointComputationKind(object o)
        {
            var filterArg = (ViewModels.PrincipalPointComputationKind)o;
            switch (filterArg)
            {
                case ViewModels.PrincipalPointComputationKind.Compute:
                case ViewModels.PrincipalPointComputationKind.NoCompute:
                    return true;
            }

            return false;
        }

        private bool FilterResolution(object o)
        {
            var filterArg = (Alrinor.Sprout.Dom.Imaging.Applications.Resolution)o;
            switch (filterArg)
            {
                case Alrinor.Sprout.Dom.Imaging.Applications.Resolution.Automatic:
                case Alrinor.Sprout.Dom.Imaging.Applications.Resolution.Low:
                case Alrinor.Sprout.Dom.Imaging.Applications.Resolution.Medium:
                case Alrinor.Sprout.Dom.Imaging.Applications.Resolution.High:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the automatic camera calibration preset when optimisation is Automatic, rebuilds
        /// the distortion and focal length lists for the current SfM mode, and replaces selections
        /// the new filters reject. It is called from Reset and from the optimisation and SfM mode
        /// setters.
        /// </summary>
        private void UpdateCameraOptimisationParameters()
        {
            // Storing is paused for the nested setter calls, so one update does not trigger
            // several Store calls. The caller stores once afterwards if needed.
            bool wasStoreEachUpdate = this.StoreEachUpdate;
            this.StoreEachUpdate = false;

            // In UserDefined mode the user's own flags are left as they are, and only the list
            // rebuild and the fallbacks below apply.
            if (this.SelectedOptimisationKind == OptimisationKind.Automatic)
            {
                if (this.SelectedSfmProcessingMode == Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode.Flight)
                {
                    this.SelectedFocalLengthComputationKind = ViewModels.FocalLengthComputationKind.Two;
                    this.SelectedPrincipalPointComputationKind = ViewModels.PrincipalPointComputationKind.Compute;
                    this.SelectedCameraDistortionModel = Dom.Imaging.CameraDistortionModel.RadialTangential;
                    // The direct assignment replaces the whole flag set, dropping any bit other
                    // than these four. Flight gets two focal lengths, while the other branch gets
                    // one.
                    this.ImagingSettings.CameraIntrinsicCalibrationMode = Dom.Imaging.CameraIntrinsicCalibrationMode.SensorAngleOptimisation | Dom.Imaging.CameraIntrinsicCalibrationMode.TwoFocalLength | Dom.Imaging.CameraIntrinsicCalibrationMode.PrincipalPoint | Dom.Imaging.CameraIntrinsicCalibrationMode.Distortion;
                }
                else
                {
                    this.SelectedFocalLengthComputationKind = ViewModels.FocalLengthComputationKind.One;
                    this.SelectedPrincipalPointComputationKind = ViewModels.PrincipalPointComputationKind.Compute;
                    this.SelectedCameraDistortionModel = Dom.Imaging.CameraDistortionModel.ASPRS;
                    this.ImagingSettings.CameraIntrinsicCalibrationMode = Dom.Imaging.CameraIntrinsicCalibrationMode.SensorAngleOptimisation | Dom.Imaging.CameraIntrinsicCalibrationMode.OneFocalLength | Dom.Imaging.CameraIntrinsicCalibrationMode.PrincipalPoint | Dom.Imaging.CameraIntrinsicCalibrationMode.Distortion;
                }
            }

            // Built with the current model as its initial value, before the fallback below may
            // change that model.
            this.CameraDistortionModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(Alrinor.Sprout.Dom.Imaging.CameraDistortionModel), this.ImagingSettings.CameraDistortionModel, this.FilterCameraDistortion, NameSelectorCameraDistortion);
            this.NotifyOfPropertyChange(() => this.CameraDistortionModelValues);
            // Example: a RadialTangential model left over from Flight, after a switch to
            // Terrestrial, fails the filter and is replaced with ASPRS. Through the setter this
            // also keeps the Distortion bit set.
            if (!this.FilterCameraDistortion(this.SelectedCameraDistortionModel))
            {
                // The fallback goes through the SelectedCameraDistortionModel setter, so the
                // Distortion flag is updated along with the model.
                this.SelectedCameraDistortionModel = this.SelectedSfmProcessingMode == Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode.Flight ? Dom.Imaging.CameraDistortionModel.RadialTangential : Dom.Imaging.CameraDistortionModel.ASPRS;
            }

            this.FocalLengthComputationKind = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(ViewModels.FocalLengthComputationKind), this.SelectedFocalLengthComputationKind, this.FilterFocalLengthComputationKind);
            this.NotifyOfPropertyChange(() => this.FocalLengthComputationKind);
            // Example: Two selected in Flight mode, after a switch to Terrestrial, fails
            // FilterFocalLengthComputationKind and becomes One. Through the setter the
            // TwoFocalLength bit is then cleared.
            if (!this.FilterFocalLengthComputationKind(this.SelectedFocalLengthComputationKind))
            {
                this.SelectedFocalLengthComputationKind = this.SelectedSfmProcessingMode == Alrinor.Sprout.Dom.Imaging.Applications.ProcessingMode.Flight ? ViewModels.FocalLengthComputationKind.Two : ViewModels.FocalLengthComputationKind.One;
            }

            // The caller's StoreEachUpdate value is restored before Refresh, so the change
            // notifications that follow see the original setting.
            this.StoreEachUpdate = wasStoreEachUpdate;
            this.Refresh();
        }
    }
}
