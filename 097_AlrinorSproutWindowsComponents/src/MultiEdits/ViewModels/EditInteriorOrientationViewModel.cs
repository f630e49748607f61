/*
 * Edits the interior orientation and camera calibration of one image in place: focal length,
 * principal point, distortion coefficients, skew and shear, plus a sensor pixel size picked from
 * lists of known camera makers and models. Each property reads from and writes directly to the
 * image's current interior orientation and calibration objects. Writes whose value is almost equal
 * (NaN-aware) to the stored one are skipped, and a change notification is raised only when
 * something was written. Changing the distortion model runs UpdateDistortionValues, which resizes
 * and resets the coefficient arrays to fit the new model and then refreshes every binding; the
 * CanShow properties tell the view which coefficients that model uses. OnInitialize must run
 * before the distortion selector or the camera maker list are read, since both are created there.
 */
namespace Alrinor.Sprout.Windows.Components.MultiEdits.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    #region

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Properties;

    #endregion

    /// <summary>
    /// The edit InteriorOrientation view model.
    /// </summary>
    internal sealed class EditInteriorOrientationViewModel : ChangeScreen
    {
        #region Constructors and Destructors

        /// <summary>
        /// Created in OnInitialize, not in the constructor, so it is null until then. The Lazy
        /// defers reading the maker list from CameraSensorInfoManager until PredefinedCameraMakers
        /// is first read, and then keeps that result.
        /// </summary>
        private Lazy<IEnumerable<string>> predefinedCameraMakers;

        /// <summary>
        /// Backing field for the chosen maker. When it is null or empty, the property getter fills
        /// it with the first known maker. PredefinedCameraModels and the pixel size calculation
        /// read this field directly, not the property.
        /// </summary>
        private string selectedPredefinedCameraMaker;

        /// <summary>
        /// Backing field for the chosen model; when it is empty, the getter fills it with the first
        /// model of the current maker on the next read.
        /// </summary>
        private string selectedPredefinedCameraModel;

        /// <summary>
        /// Set once in OnInitialize and null before that.
        /// </summary>
        private EnumViewModel cameraDistortionViewModel;

        private readonly IDocumentContext documentContext;

        /// <summary>
        /// The object being edited. Every other property reaches the orientation and calibration
        /// through this image on each access rather than caching them, so a replacement made on the
        /// image is seen on the next read.
        /// </summary>
        private readonly IImage image;

        public EditInteriorOrientationViewModel(IDocumentContext documentContext, IImage image)
        {
            // The image check has to come first because the calibration lookup below dereferences
            // the image.
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            this.image = image;
            this.DisplayName = Resources.
                EditCameraCalibration_DisplayName;
            // The null-conditional gives null both when the image has no interior orientation and
            // when that orientation has no calibration. Either case rejects the image with
            // NotSupportedException, and the properties below rely on a calibration being present.
            // The local is only checked, not stored.
            var cameraCalibration = this.image.InteriorOrientation?.CameraCalibration;
            if (cameraCalibration == null)
            {
                throw new NotSupportedException();
            }

            // Checked after the image checks, so an image without a calibration throws
            // NotSupportedException even when documentContext is also null.
            this.documentContext = documentContext ?? throw new ArgumentNullException("documentContext");
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the camera calibration.
        /// </summary>
        public ICameraCalibration CameraCalibration => this.InteriorOrientation.CameraCalibration;

        /// <summary>
        /// Gets or sets the camera x focal length in pxXpx.
        /// </summary>
        public double CameraConstantX
        {
            // CameraConstantX is the focal length itself; CameraConstantY is derived from it by
            // multiplying with the calibration's YPixelScale.
            get => this.InteriorOrientation.FocalLength;

            set
            {
                // The NaN-aware comparison treats NaN against NaN as equal, so setting NaN over
                // NaN, or a near-equal number, writes nothing and raises no notification.
                if (!MathPrecision.AlmostEqualNaNAware(this.InteriorOrientation.FocalLength, value))
                {
                    this.InteriorOrientation.FocalLength = value;
                    this.NotifyOfPropertyChange("CameraConstantX");
                }
            }
        }

        /// <summary>
        /// Gets or sets the camera y focal length in pxXpx.
        /// </summary>
        public double CameraConstantY
        {
            get
            {
                // The calibration is re-read through the image on every access and the constructor
                // checks it only once, so a calibration that is null at read time yields NaN here.
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                // A NaN scale is read as square pixels, so Y equals X. For example, focal length
                // 1000 with scale NaN gives 1000.
                if (double.IsNaN(this.CameraCalibration.YPixelScale))
                {
                    return this.InteriorOrientation.FocalLength;
                }

                // Otherwise Y is the scaled focal length. For example, focal length 1000 and
                // YPixelScale 1.02 give 1020.
                return this.InteriorOrientation.FocalLength * this.CameraCalibration.YPixelScale;
            }

            set
            {
                // Compared against the derived value, not the stored scale, so a value already
                // equal to focal length times scale writes nothing.
                if (MathPrecision.AlmostEqualNaNAware(this.CameraConstantY, value))
                {
                    return;
                }

                // Only the scale is stored and the focal length is left alone. Setting 1020 with
                // focal length 1000 stores 1.02. Zero stores a scale of 0 directly. A NaN value
                // gives NaN divided by the focal length, which is NaN, and the getter then reads
                // that back as the focal length. With a focal length of 0 and a non-zero value,
                // IEEE division produces an infinite scale.
                this.CameraCalibration.YPixelScale = value == 0
                                                         ? 0
                                                         : value / this.InteriorOrientation.FocalLength;
                this.NotifyOfPropertyChange("CameraConstantY");
            }
        }

        /// <summary>
        /// Gets or sets the model of the lenses radial distortion function.
        /// </summary>
        public CameraDistortionModel CameraDistortionModel
        {
            // The model is read from the calibration on each access; there is no cached copy.
            get => this.CameraCalibration.DistortionModel;

            set
            {
                // Returning early matters here. Re-selecting the same model would otherwise run
                // UpdateDistortionValues again, which among other things sets the scalar K1 and K2
                // to NaN for every model.
                if (this.CameraCalibration.DistortionModel == value)
                {
                    return;
                }

                this.CameraCalibration.DistortionModel = value;
                // No notification is raised here. UpdateDistortionValues ends with Refresh, which
                // in Caliburn.Micro notifies every property, so the CanShow flags and coefficient
                // values are all re-read.
                this.UpdateDistortionValues();
            }
        }

        /// <summary>
        /// Gets or sets the camera distortion view model.
        /// </summary>
        public EnumViewModel CameraDistortionViewModel
        {
            // Null until OnInitialize builds it. The setter is private and raises no change
            // notification.
            get
            {
                return this.cameraDistortionViewModel;
            }

            private set
            {
                this.cameraDistortionViewModel = value;
            }
        }

        /// <summary>
        /// The can show additional.
        /// </summary>
        public bool CanShowAdditional
        {
            // True when any of the three flags below is true, which happens for the Ebner and
            // FiveParameter models only.
            get { return this.CanShowAdditionalS || this.CanShowAdditionalS1 || this.CanShowAdditionalT1; }
        }

        /// <summary>
        /// Ebner is the model for which UpdateDistortionValues sets Skew to 0 while Shear becomes
        /// NaN.
        /// </summary>
        public bool CanShowAdditionalS => this.CameraDistortionModel == CameraDistortionModel.Ebner;

        /// <summary>
        /// S1 and T1 both depend on FiveParameter, the model for which UpdateDistortionValues sets
        /// both Skew and Shear to 0.
        /// </summary>
        public bool CanShowAdditionalS1 => this.CameraDistortionModel == CameraDistortionModel.FiveParameter;

        public bool CanShowAdditionalT1 => this.CameraDistortionModel == CameraDistortionModel.FiveParameter;

        /// <summary>
        /// The can show camera maker.
        /// </summary>
        public bool CanShowCameraMaker => double.IsNaN(this.CameraCalibration.XPixelSize);

        /// <summary>
        /// The can show radial distortion.
        /// </summary>
        public bool CanShowRadialDistortion
        {
            get
            {
                // The radial section is hidden for None, CanonRational and Brown, the models that
                // UpdateDistortionValues handles in its default branch by dropping every
                // coefficient array. Every other model, Hd included, shows the radial section.
                if (this.CameraDistortionModel == CameraDistortionModel.None
                    || this.CameraDistortionModel == CameraDistortionModel.CanonRational)
                {
                    return false;
                }

                if (this.CameraDistortionModel == CameraDistortionModel.Brown)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show radial distortion denominator kd 1.
        /// </summary>
        public bool CanShowRadialDistortionDenominatorKD1
        {
            get
            {
                // KD1 to KD3 are the three entries of RadialDistortionDenominator.
                // UpdateDistortionValues sizes that array to 3 for FourParameter and FiveParameter
                // and sets it to null for every other model.
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.FourParameter:
                        return true;
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show radial distortion denominator kd 2.
        /// </summary>
        public bool CanShowRadialDistortionDenominatorKD2
        {
            get
            {
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.FourParameter:
                        return true;
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show radial distortion denominator kd 3.
        /// </summary>
        public bool CanShowRadialDistortionDenominatorKD3
        {
            get
            {
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.FourParameter:
                        return true;
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show radial distortion k3.
        /// </summary>
        public bool CanShowRadialDistortionK3
        {
            get
            {
                // K3 is index 2 of RadialDistortion. The models listed are those whose reset keeps
                // index 2: Ebner from 4, Wolf and FourParameter from 3, and FiveParameter from 6.
                // Hd resets from index 2, so its K3 becomes NaN and stays hidden.
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.Ebner:
                        return true;
                    case CameraDistortionModel.Wolf:
                        return true;
                    case CameraDistortionModel.FourParameter:
                        return true;
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show radial distortion k4.
        /// </summary>
        public bool CanShowRadialDistortionK4
        {
            get
            {
                // K4 is index 3, which only the Ebner reset (from 4) and the FiveParameter reset
                // keep.
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.Ebner:
                        return true;
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show radial distortion k5.
        /// </summary>
        public bool CanShowRadialDistortionK5
        {
            get
            {
                // K5 and K6 survive only the FiveParameter reset, which starts at 6 and so keeps
                // all six entries.
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show radial distortion k6.
        /// </summary>
        public bool CanShowRadialDistortionK6
        {
            get
            {
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The can show tangential distortion.
        /// </summary>
        public bool CanShowTangentialDistortion => this.CanShowRadialDistortion;

        /// <summary>
        /// Gets a value indicating whether can show tangential distortion p 3.
        /// </summary>
        public bool CanShowTangentialDistortionP3
        {
            get
            {
                // P3 to P6 are indices 2 to 5 of TangentialDistortion. Every model that has
                // tangential coefficients resets from index 2, except FiveParameter, which keeps
                // all six.
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show tangential distortion p 4.
        /// </summary>
        public bool CanShowTangentialDistortionP4
        {
            get
            {
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show tangential distortion p 5.
        /// </summary>
        public bool CanShowTangentialDistortionP5
        {
            get
            {
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can show tangential distortion p 6.
        /// </summary>
        public bool CanShowTangentialDistortionP6
        {
            get
            {
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.FiveParameter:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The document context.
        /// </summary>
        public IDocumentContext DocumentContext => this.documentContext;

        /// <summary>
        /// Gets the image.
        /// </summary>
        public IImage Image => this.image;

        /// <summary>
        /// Gets the InteriorOrientation.
        /// </summary>
        public IInteriorOrientation InteriorOrientation => this.Image.InteriorOrientation;

        /// <summary>
        /// Gets or sets the principal point x-coordinate.
        /// </summary>
        public double PrincipalPointX
        {
            // Read directly from the stored principal point.
            get => this.InteriorOrientation.PrincipalPoint.X;

            set
            {
                if (!MathPrecision.AlmostEqualNaNAware(this.InteriorOrientation.PrincipalPoint.X, value))
                {
                    // The principal point is replaced as a whole vector that carries over the
                    // current Y, since only X is being edited.
                    this.InteriorOrientation.PrincipalPoint = new Vector2D(
                        value,
                        this.InteriorOrientation.PrincipalPoint.Y);
                    this.NotifyOfPropertyChange("PrincipalPointX");
                }
            }
        }

        /// <summary>
        /// Gets or sets the principal point y-coordinate.
        /// </summary>
        public double PrincipalPointY
        {
            get => this.InteriorOrientation.PrincipalPoint.Y;

            set
            {
                if (MathPrecision.AlmostEqualNaNAware(this.InteriorOrientation.PrincipalPoint.Y, value))
                {
                    return;
                }

                // The same whole-vector replacement, carrying over the current X.
                this.InteriorOrientation.PrincipalPoint = new Vector2D(this.InteriorOrientation.PrincipalPoint.X, value);
                this.NotifyOfPropertyChange("PrincipalPointY");
            }
        }

        /// <summary>
        /// Gets or sets the first denominator of the radial distortion function.
        /// </summary>
        public double RadialDistortionDenominatorKD1
        {
            // The getter goes through an extension method, while the setter below writes index 0
            // of the array directly.
            get => this.CameraCalibration.RadialDistortionDenominatorKD1();

            set
            {
                // When the model has no denominator array, the write is dropped with no
                // notification. UpdateDistortionValues creates this array only for FourParameter
                // and FiveParameter.
                if (this.CameraCalibration.RadialDistortionDenominator == null || this.CameraCalibration.RadialDistortionDenominator.Length == 0)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.RadialDistortionDenominatorKD1(), value))
                {
                    return;
                }

                this.CameraCalibration.RadialDistortionDenominator[0] = value;

                this.NotifyOfPropertyChange("RadialDistortionDenominatorKD1");
            }
        }

        /// <summary>
        /// Gets or sets the second denominator of the radial distortion function.
        /// </summary>
        public double RadialDistortionDenominatorKD2
        {
            get => this.CameraCalibration.RadialDistortionDenominatorKD2();

            set
            {
                // KD2 needs at least two entries; a shorter array drops the write.
                if (this.CameraCalibration.RadialDistortionDenominator == null
                    || this.CameraCalibration.RadialDistortionDenominator.Length < 2)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.RadialDistortionDenominatorKD2(), value))
                {
                    return;
                }

                this.CameraCalibration.RadialDistortionDenominator[1] = value;
                this.NotifyOfPropertyChange("RadialDistortionDenominatorKD2");
            }
        }

        /// <summary>
        /// Gets or sets the third denominator of the radial distortion function.
        /// </summary>
        public double RadialDistortionDenominatorKD3
        {
            get => this.CameraCalibration.RadialDistortionDenominatorKD3();

            set
            {
                // KD3 needs all three entries that FourParameter and FiveParameter allocate.
                if (this.CameraCalibration.RadialDistortionDenominator == null || this.CameraCalibration.RadialDistortionDenominator.Length < 3)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.RadialDistortionDenominatorKD3(), value))
                {
                    return;
                }

                this.CameraCalibration.RadialDistortionDenominator[2] = value;
                this.NotifyOfPropertyChange("RadialDistortionDenominatorKD3");
            }
        }

        /// <summary>
        /// Gets or sets the first radial distortion parameter.
        /// </summary>
        public double RadialDistortionK1
        {
            get => this.CameraCalibration.RadialDistortionK1();

            set
            {
                // Brown and None keep K1 in the scalar K1 field, and every other model keeps it at
                // index 0 of RadialDistortion. A model change through UpdateDistortionValues sets
                // the scalar to NaN, so the scalar never carries a value over from another model.
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.Brown:
                    case CameraDistortionModel.None:
                        // The scalar is compared directly here, not through RadialDistortionK1().
                        if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.K1, value))
                        {
                            return;
                        }

                        this.CameraCalibration.K1 = value;
                        break;
                    default:
                        // For array-based models, a missing or empty array drops the write. After
                        // a model change to CanonRational the arrays are null, so edits to K1 are
                        // ignored there.
                        if (this.CameraCalibration.RadialDistortion == null || this.CameraCalibration.RadialDistortion.Length == 0)
                        {
                            return;
                        }

                        if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.RadialDistortionK1(), value))
                        {
                            return;
                        }

                        this.CameraCalibration.RadialDistortion[0] = value;
                        break;
                }

                // Reached only when one of the two branches has actually written a value.
                this.NotifyOfPropertyChange("RadialDistortionK1");
            }
        }

        /// <summary>
        /// Gets or sets the second radial distortion parameter.
        /// </summary>
        public double RadialDistortionK2
        {
            get => this.CameraCalibration.RadialDistortionK2();

            set
            {
                // The same split as K1: the scalar K2 for Brown and None, and index 1 of
                // RadialDistortion otherwise.
                switch (this.CameraDistortionModel)
                {
                    case CameraDistortionModel.Brown:
                    case CameraDistortionModel.None:
                        if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.K2, value))
                        {
                            return;
                        }

                        this.CameraCalibration.K2 = value;
                        break;
                    default:
                        if (this.CameraCalibration.RadialDistortion == null)
                        {
                            return;
                        }

                        // Index 1 requires a length of at least 2.
                        if (this.CameraCalibration.RadialDistortion.Length < 2)
                        {
                            return;
                        }

                        if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.RadialDistortionK2(), value))
                        {
                            return;
                        }

                        this.CameraCalibration.RadialDistortion[1] = value;
                        break;
                }

                this.NotifyOfPropertyChange("RadialDistortionK2");
            }
        }

        /// <summary>
        /// Gets or sets the third radial distortion parameter.
        /// </summary>
        public double RadialDistortionK3
        {
            get => this.CameraCalibration.RadialDistortionK3();

            set
            {
                // K3 has no scalar field, so it is always stored in the array whatever the model;
                // a null or short array drops the write.
                if (this.CameraCalibration.RadialDistortion == null)
                {
                    return;
                }

                if (this.CameraCalibration.RadialDistortion.Length < 3)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.RadialDistortionK3(), value))
                {
                    return;
                }

                this.CameraCalibration.RadialDistortion[2] = value;

                this.NotifyOfPropertyChange("RadialDistortionK3");
            }
        }

        /// <summary>
        /// Gets or sets the fourth radial distortion parameter.
        /// </summary>
        public double RadialDistortionK4
        {
            get => this.CameraCalibration.RadialDistortionK4();

            set
            {
                // Index 3 requires at least four entries.
                if (this.CameraCalibration.RadialDistortion == null || this.CameraCalibration.RadialDistortion.Length < 4)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.RadialDistortionK4(), value))
                {
                    return;
                }

                this.CameraCalibration.RadialDistortion[3] = value;

                this.NotifyOfPropertyChange("RadialDistortionK4");
            }
        }

        /// <summary>
        /// Gets or sets the fifth radial distortion parameter.
        /// </summary>
        public double RadialDistortionK5
        {
            get => this.CameraCalibration.RadialDistortionK5();

            set
            {
                if (this.CameraCalibration.RadialDistortion == null || this.CameraCalibration.RadialDistortion.Length < 5)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.RadialDistortionK5(), value))
                {
                    return;
                }

                this.CameraCalibration.RadialDistortion[4] = value;

                this.NotifyOfPropertyChange("RadialDistortionK5");
            }
        }

        /// <summary>
        /// Gets or sets the sixth radial distortion parameter.
        /// </summary>
        public double RadialDistortionK6
        {
            get => this.CameraCalibration.RadialDistortionK6();

            set
            {
                // After any model change, the radial array is either null or has length 6, so this
                // length check only matters for arrays assigned to the calibration by other code.
                if (this.CameraCalibration.RadialDistortion == null || this.CameraCalibration.RadialDistortion.Length < 6)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.RadialDistortionK6(), value))
                {
                    return;
                }

                this.CameraCalibration.RadialDistortion[5] = value;

                this.NotifyOfPropertyChange("RadialDistortionK6");
            }
        }

        /// <summary>
        /// Gets or sets the additional parameter for CCD line scan cameras used for CalIr estimation.
        /// </summary>
        public double Shear
        {
            // Shear is a plain scalar. UpdateDistortionValues sets it to 0 for FiveParameter and
            // to NaN for every other model.
            get => this.CameraCalibration.Shear;

            set
            {
                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.Shear, value))
                {
                    return;
                }

                this.CameraCalibration.Shear = value;
                this.NotifyOfPropertyChange("Shear");
            }
        }

        /// <summary>
        /// Gets or sets the additional parameter for CCD line scan cameras used for CalIr estimation.
        /// </summary>
        public double Skew
        {
            // Skew is set to 0 when switching to Ebner or FiveParameter, and to NaN for the other
            // models.
            get => this.CameraCalibration.Skew;

            set
            {
                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.Skew, value))
                {
                    return;
                }

                this.CameraCalibration.Skew = value;
                this.NotifyOfPropertyChange("Skew");
            }
        }

        /// <summary>
        /// Gets or sets the first tangential distortion parameter.
        /// </summary>
        public double TangentialDistortionP1
        {
            get => this.CameraCalibration.TangentialDistortionP1();

            set
            {
                // Tangential coefficients follow the same rule as the radial ones: a null or
                // too-short array drops the write without a notification.
                if (this.CameraCalibration.TangentialDistortion == null || this.CameraCalibration.TangentialDistortion.Length == 0)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.TangentialDistortionP1(), value))
                {
                    return;
                }

                this.CameraCalibration.TangentialDistortion[0] = value;

                this.NotifyOfPropertyChange("TangentialDistortionP1");
            }
        }

        /// <summary>
        /// Gets or sets the second tangential distortion parameter.
        /// </summary>
        public double TangentialDistortionP2
        {
            get => this.CameraCalibration.TangentialDistortionP2();

            set
            {
                if (this.CameraCalibration.TangentialDistortion == null || this.CameraCalibration.TangentialDistortion.Length < 2)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.TangentialDistortionP2(), value))
                {
                    return;
                }

                this.CameraCalibration.TangentialDistortion[1] = value;

                this.NotifyOfPropertyChange("TangentialDistortionP2");
            }
        }

        /// <summary>
        /// Gets or sets the third tangential distortion parameter.
        /// </summary>
        public double TangentialDistortionP3
        {
            get => this.CameraCalibration.TangentialDistortionP3();

            set
            {
                if (this.CameraCalibration.TangentialDistortion == null || this.CameraCalibration.TangentialDistortion.Length < 3)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.TangentialDistortionP3(), value))
                {
                    return;
                }

                this.CameraCalibration.TangentialDistortion[2] = value;

                this.NotifyOfPropertyChange("TangentialDistortionP3");
            }
        }

        /// <summary>
        /// Gets or sets the fourth tangential distortion parameter.
        /// </summary>
        public double TangentialDistortionP4
        {
            get => this.CameraCalibration.TangentialDistortionP4();

            set
            {
                // P4 is index 3, which holds a value only under FiveParameter; the other models
                // set it to NaN.
                if (this.CameraCalibration.TangentialDistortion == null)
                {
                    return;
                }

                if (this.CameraCalibration.TangentialDistortion.Length < 4)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.TangentialDistortionP4(), value))
                {
                    return;
                }

                this.CameraCalibration.TangentialDistortion[3] = value;

                this.NotifyOfPropertyChange("TangentialDistortionP4");
            }
        }

        /// <summary>
        /// Gets or sets the fifth tangential distortion parameter.
        /// </summary>
        public double TangentialDistortionP5
        {
            get => this.CameraCalibration.TangentialDistortionP5();

            set
            {
                if (this.CameraCalibration.TangentialDistortion == null)
                {
                    return;
                }

                if (this.CameraCalibration.TangentialDistortion.Length < 5)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.TangentialDistortionP5(), value))
                {
                    return;
                }

                this.CameraCalibration.TangentialDistortion[4] = value;

                this.NotifyOfPropertyChange("TangentialDistortionP5");
            }
        }

        /// <summary>
        /// Gets or sets the sixth tangential distortion parameter.
        /// </summary>
        public double TangentialDistortionP6
        {
            get => this.CameraCalibration.TangentialDistortionP6();

            set
            {
                if (this.CameraCalibration.TangentialDistortion == null)
                {
                    return;
                }

                if (this.CameraCalibration.TangentialDistortion.Length < 6)
                {
                    return;
                }

                if (MathPrecision.AlmostEqualNaNAware(this.CameraCalibration.TangentialDistortionP6(), value))
                {
                    return;
                }

                this.CameraCalibration.TangentialDistortion[5] = value;

                this.NotifyOfPropertyChange("TangentialDistortionP6");
            }
        }

        /// <summary>
        /// Gets the predefined camera makers.
        /// </summary>
        public IEnumerable<string> PredefinedCameraMakers => this.predefinedCameraMakers.Value;

        /// <summary>
        /// Gets the predefined camera models.
        /// </summary>
        public IEnumerable<string> PredefinedCameraModels => CameraSensorInfoManager.Instance.GetCameraModels(this.selectedPredefinedCameraMaker);

        /// <summary>
        /// Gets or sets the predefined camera maker.
        /// </summary>
        public string SelectedPredefinedCameraMaker
        {
            get
            {
                if (string.IsNullOrEmpty(this.selectedPredefinedCameraMaker))
                {
                    // Reading this getter has a side effect: an empty selection is replaced by the
                    // first known maker, or null if the list is empty. It throws if OnInitialize
                    // has not yet created the Lazy.
                    this.selectedPredefinedCameraMaker = this.PredefinedCameraMakers.FirstOrDefault();
                }

                return this.selectedPredefinedCameraMaker;
            }

            set
            {
                // string.Equals with two arguments is ordinal and case-sensitive, so a maker name
                // that differs only in case counts as a change.
                if (string.Equals(this.selectedPredefinedCameraMaker, value))
                {
                    return;
                }

                // The field must be assigned before PredefinedCameraModels is read on the next
                // line, because that list is looked up from this field.
                this.selectedPredefinedCameraMaker = value;
                // Assigning through the property rather than the field runs the model setter,
                // which recomputes XPixelSize for the first model of the new maker. The model
                // becomes null if the maker has no models.
                this.SelectedPredefinedCameraModel = this.PredefinedCameraModels.FirstOrDefault();
                // The model list and the selected model are also notified, because both change
                // with the maker.
                this.NotifyOfPropertyChange("SelectedPredefinedCameraMaker");
                this.NotifyOfPropertyChange("PredefinedCameraModels");
                this.NotifyOfPropertyChange("SelectedPredefinedCameraModel");
            }
        }

        /// <summary>
        /// Gets or sets the predefined camera model.
        /// </summary>
        public string SelectedPredefinedCameraModel
        {
            get
            {
                if (string.IsNullOrEmpty(this.selectedPredefinedCameraModel))
                {
                    // Defaults to the first model listed for whatever the maker field currently
                    // holds. Like the maker getter, this read writes the field.
                    this.selectedPredefinedCameraModel = this.PredefinedCameraModels.FirstOrDefault();
                }

                return this.selectedPredefinedCameraModel;
            }

            set
            {
                if (string.Equals(this.selectedPredefinedCameraModel, value))
                {
                    return;
                }

                this.selectedPredefinedCameraModel = value;
                // Each model choice overwrites XPixelSize with a size computed from the image's
                // width and height and the chosen maker and model. Once the result is not NaN,
                // CanShowCameraMaker turns false.
                this.CameraCalibration.XPixelSize = CameraSensorInfoManager.Instance.CalculatePixelSize(
                    this.image.Width,
                    this.image.Height,
                    this.selectedPredefinedCameraMaker,
                    this.selectedPredefinedCameraModel);
                this.NotifyOfPropertyChange("SelectedPredefinedCameraModel");
            }
        }
        #endregion

        /// <summary>
        /// The on initialize.
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs first, and then the distortion selector and the maker list
            // are built. Code that reads CameraDistortionViewModel or PredefinedCameraMakers
            // before this point gets null or an exception.
            base.OnInitialize();
            // The selector is given the calibration's current model and FilterDistortionModel as
            // its filter.
            this.CameraDistortionViewModel = new EnumViewModel(
                typeof(CameraDistortionModel),
                this.CameraCalibration.DistortionModel,
                FilterDistortionModel);
            // The Lazy defers the CameraSensorInfoManager query until the maker list is first
            // read, and reuses that result afterwards.
            this.predefinedCameraMakers = new Lazy<IEnumerable<string>>(() => CameraSensorInfoManager.Instance.PredefinedCameraMakers);
        }
        #region Methods

        /// <summary>
        /// The filter distortion model.
        /// </summary>
        /// <param name="o">
        /// The o.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool FilterDistortionModel(object o)
        {
            // This is an unboxing cast, so o must be a boxed CameraDistortionModel; anything else
            // throws InvalidCastException.
            var model = (CameraDistortionModel)o;
            // Accepts Brown, Ebner, Wolf, FourParameter, FiveParameter and Hd, and rejects
            // CanonRational and None. Each listed case returns directly.
            switch (model)
            {
                case CameraDistortionModel.Brown:
                    return true;
                case CameraDistortionModel.Ebner:
                    return true;
                case CameraDistortionModel.Wolf:
                    return true;
                case CameraDistortionModel.CanonRational:
                    return false;
                case CameraDistortionModel.FourParameter:
                    return true;
                case CameraDistortionModel.FiveParameter:
                    return true;
                case CameraDistortionModel.Hd:
                    return true;
                case CameraDistortionModel.None:
                    return false;
            }

            // Reached only for a value that matches none of the listed names, such as an undefined
            // numeric enum value.
            return false;
        }

        /// <summary>
        /// Resets the values in the specified <see cref="Array"/> to <see cref="double.NaN"/>.
        /// </summary>
        /// <param name="values">
        /// The values.
        /// </param>
        /// <param name="startIndex">
        /// The start Index.
        /// </param>
        private static void ResetValues(Array values, int startIndex)
        {
            // A start index outside 0 to Length leaves the array untouched. A start index equal to
            // Length is allowed: nothing is set to NaN, and only NaN entries are turned into 0.
            if (startIndex < 0 || startIndex > values.Length)
            {
                return;
            }

            // Example with startIndex 4 on [NaN, 0.1, 0.2, NaN, 5, 6]: the result is [0, 0.1, 0.2,
            // 0, NaN, NaN]. Entries below the start lose only their NaN, and every entry from the
            // start onward becomes NaN.
            for (int i = 0; i < values.Length; i++)
            {
                if (i < startIndex)
                {
                    // The element is unboxed as a double, so the array must hold doubles.
                    if (double.IsNaN((double)values.GetValue(i)))
                    {
                        values.SetValue(0.0, i);
                    }

                    continue;
                }

                values.SetValue(double.NaN, i);
            }
        }

        /// <summary>
        /// The update distortion values.
        /// </summary>
        private void UpdateDistortionValues()
        {
            // Read back from the calibration, after the CameraDistortionModel setter has stored
            // the new model.
            var distortionModel = this.CameraCalibration.DistortionModel;

            // Reset values
            switch (distortionModel)
            {
                // Ebner uses six radial entries with K1 to K4 kept, no denominator, and two
                // tangential entries (P1, P2) kept; Skew becomes 0 and Shear NaN.
                case CameraDistortionModel.Ebner:
                    // A null array is replaced by a zero-filled array of six, and the length check
                    // that follows then passes. An array of any other length is also replaced,
                    // which discards its values.
                    if (this.CameraCalibration.RadialDistortion == null)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.RadialDistortion.Length != 6)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    // Keeps indices 0 to 3, matching CanShowRadialDistortionK3 and
                    // CanShowRadialDistortionK4 being true for Ebner.
                    ResetValues(this.CameraCalibration.RadialDistortion, 4);

                    this.CameraCalibration.RadialDistortionDenominator = null;

                    if (this.CameraCalibration.TangentialDistortion == null)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.TangentialDistortion.Length != 6)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    ResetValues(this.CameraCalibration.TangentialDistortion, 2);

                    // AffineShearing is cleared in every branch of this switch.
                    this.CameraCalibration.AffineShearing = null;

                    this.CameraCalibration.Skew = 0;
                    this.CameraCalibration.Shear = double.NaN;
                    // The scalar K1 and K2 are set to NaN in every branch, so scalar values
                    // entered under Brown or None do not survive a model change.
                    this.CameraCalibration.K1 = double.NaN;
                    this.CameraCalibration.K2 = double.NaN;
                    break;
                // Hd keeps only K1 and K2 of the radial array and P1 and P2 of the tangential
                // array; Skew and Shear become NaN.
                case CameraDistortionModel.Hd:
                    if (this.CameraCalibration.RadialDistortion == null)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.RadialDistortion.Length != 6)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    // Starting at 2 turns K3 to K6 into NaN, consistent with
                    // CanShowRadialDistortionK3 being false for Hd.
                    ResetValues(this.CameraCalibration.RadialDistortion, 2);

                    this.CameraCalibration.RadialDistortionDenominator = null;

                    if (this.CameraCalibration.TangentialDistortion == null)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.TangentialDistortion.Length != 6)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    ResetValues(this.CameraCalibration.TangentialDistortion, 2);

                    this.CameraCalibration.AffineShearing = null;

                    this.CameraCalibration.Skew = double.NaN;
                    this.CameraCalibration.Shear = double.NaN;
                    this.CameraCalibration.K1 = double.NaN;
                    this.CameraCalibration.K2 = double.NaN;
                    break;
                // Wolf keeps K1 to K3 and P1, P2, with no denominator; Skew and Shear become NaN.
                case CameraDistortionModel.Wolf:
                    if (this.CameraCalibration.RadialDistortion == null)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.RadialDistortion.Length != 6)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    ResetValues(this.CameraCalibration.RadialDistortion, 3);

                    this.CameraCalibration.RadialDistortionDenominator = null;

                    if (this.CameraCalibration.TangentialDistortion == null)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.TangentialDistortion.Length != 6)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    ResetValues(this.CameraCalibration.TangentialDistortion, 2);

                    this.CameraCalibration.AffineShearing = null;

                    this.CameraCalibration.Skew = double.NaN;
                    this.CameraCalibration.Shear = double.NaN;
                    this.CameraCalibration.K1 = double.NaN;
                    this.CameraCalibration.K2 = double.NaN;
                    break;
                // FourParameter keeps K1 to K3 and P1, P2, and adds a three-entry denominator for
                // KD1 to KD3.
                case CameraDistortionModel.FourParameter:
                    if (this.CameraCalibration.RadialDistortion == null)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.RadialDistortion.Length != 6)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    ResetValues(this.CameraCalibration.RadialDistortion, 3);

                    // Unlike in FiveParameter, the denominator is not passed to ResetValues here.
                    // A reused length-3 array keeps its values, NaN included, while a newly
                    // created one starts at zeros.
                    if (this.CameraCalibration.RadialDistortionDenominator == null)
                    {
                        this.CameraCalibration.RadialDistortionDenominator = new double[3];
                    }

                    if (this.CameraCalibration.RadialDistortionDenominator.Length != 3)
                    {
                        this.CameraCalibration.RadialDistortionDenominator = new double[3];
                    }

                    if (this.CameraCalibration.TangentialDistortion == null)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.TangentialDistortion.Length != 6)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    ResetValues(this.CameraCalibration.TangentialDistortion, 2);

                    this.CameraCalibration.AffineShearing = null;

                    this.CameraCalibration.Skew = double.NaN;
                    this.CameraCalibration.Shear = double.NaN;
                    this.CameraCalibration.K1 = double.NaN;
                    this.CameraCalibration.K2 = double.NaN;
                    break;
                // FiveParameter uses every coefficient. Each ResetValues call uses the array's
                // full length as its start, so nothing is set to NaN and only NaN entries become
                // 0; Skew and Shear start at 0.
                case CameraDistortionModel.FiveParameter:
                    if (this.CameraCalibration.RadialDistortion == null)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.RadialDistortion.Length != 6)
                    {
                        this.CameraCalibration.RadialDistortion = new double[6];
                    }

                    ResetValues(this.CameraCalibration.RadialDistortion, 6);

                    if (this.CameraCalibration.RadialDistortionDenominator == null)
                    {
                        this.CameraCalibration.RadialDistortionDenominator = new double[3];
                    }

                    if (this.CameraCalibration.RadialDistortionDenominator.Length != 3)
                    {
                        this.CameraCalibration.RadialDistortionDenominator = new double[3];
                    }

                    ResetValues(this.CameraCalibration.RadialDistortionDenominator, 3);

                    if (this.CameraCalibration.TangentialDistortion == null)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    if (this.CameraCalibration.TangentialDistortion.Length != 6)
                    {
                        this.CameraCalibration.TangentialDistortion = new double[6];
                    }

                    ResetValues(this.CameraCalibration.TangentialDistortion, 6);

                    this.CameraCalibration.AffineShearing = null;

                    this.CameraCalibration.Skew = 0;
                    this.CameraCalibration.Shear = 0;
                    this.CameraCalibration.K1 = double.NaN;
                    this.CameraCalibration.K2 = double.NaN;
                    break;
                // Brown, None, CanonRational and any other model drop all coefficient arrays. For
                // Brown and None, the K1 and K2 setters then write the scalar fields instead.
                default:
                    this.CameraCalibration.RadialDistortion = null;
                    this.CameraCalibration.RadialDistortionDenominator = null;
                    this.CameraCalibration.TangentialDistortion = null;
                    this.CameraCalibration.AffineShearing = null;

                    this.CameraCalibration.Skew = double.NaN;
                    this.CameraCalibration.Shear = double.NaN;
                    this.CameraCalibration.K1 = double.NaN;
                    this.CameraCalibration.K2 = double.NaN;
                    break;
            }

            // Refresh raises change notifications for every property, so the view re-reads the
            // coefficient values, the CanShow flags and the model itself.
            this.Refresh();
        }
        #endregion
    }
}
