/*
 * Exposes one image's interior orientation and camera calibration as flat, read-only numbers and
 * boolean flags that a flyout view can bind to. Each value is worked out on demand by walking
 * Image, then InteriorOrientation, then CameraCalibration, and double.NaN is returned wherever a
 * link in that chain is null. The calibration's distortion model decides which coefficients the
 * CanShow flags report as applicable, and a missing calibration reads as
 * CameraDistortionModel.Invalid. Update replaces the document context and image and then calls
 * Refresh so bindings re-read every property; the constructor goes through this same path.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    #region " Class "

    /// <summary>
    /// Nothing derived is cached, so every getter walks the image chain again on each read. Because
    /// of this, the view stays correct after a change only if Update raises the refresh.
    /// </summary>
    public sealed class CameraDetailsFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        #region " Fields "

        /// <summary>
        /// Written only through Update, which rejects null, so after construction both fields are
        /// non-null.
        /// </summary>
        private IDocumentContext documentContext;
        private IImage image;

        #endregion " Fields "

        #region " Construction and Destruction "

        public CameraDetailsFlyoutViewModel(IDocumentContext documentContext, IImage image)
        {
            this.Update(documentContext, image);
        }

        #endregion " Construction and Destruction "

        #region " Properties "

        /// <summary>
        /// Skew appears here only for ExtendedBrown. For Ebner the same Skew value is shown as
        /// AdditionalT1 instead, with Shear as AdditionalS1. Every other model, and a missing
        /// calibration, gives NaN.
        /// </summary>
        public double AdditionalS
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.DistortionModel == CameraDistortionModel.ExtendedBrown ?
                    this.CameraCalibration.Skew : double.NaN;
            }
        }

        public double AdditionalS1
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.DistortionModel == CameraDistortionModel.Ebner ?
                    this.CameraCalibration.Shear : double.NaN;
            }
        }

        public double AdditionalT1
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.DistortionModel == CameraDistortionModel.Ebner ?
                  this.CameraCalibration.Skew : double.NaN;
            }
        }

        /// <summary>
        /// The plain focal length, with no pixel scaling; compare CameraConstantY.
        /// </summary>
        public double CameraConstantX
        {
            get
            {
                if (this.InteriorOrientation == null)
                {
                    return double.NaN;
                }

                return this.InteriorOrientation.FocalLength;
            }
        }

        /// <summary>
        /// Scales the focal length by YPixelScale when a calibration exists and that scale is a
        /// number. For example, focal length 24 and YPixelScale 1.002 give 24.048. With no
        /// calibration, or a NaN scale, it falls back to the unscaled focal length, so it then
        /// equals CameraConstantX.
        /// </summary>
        public double CameraConstantY
        {
            get
            {
                if (this.InteriorOrientation == null)
                {
                    return double.NaN;
                }

                if (this.CameraCalibration == null)
                {
                    return this.InteriorOrientation.FocalLength;
                }

                if (double.IsNaN(this.CameraCalibration.YPixelScale))
                {
                    return this.InteriorOrientation.FocalLength;
                }

                return this.InteriorOrientation.FocalLength * this.CameraCalibration.YPixelScale;
            }
        }

        public CameraDistortionModel CameraDistortionModel
        {
            get
            {
                // Read once into a local, because each access to CameraCalibration walks and casts
                // the chain again.
                var calibration = this.CameraCalibration;
                // A missing calibration maps to Invalid. Every CanShow flag below then evaluates
                // to false.
                return calibration == null ?
                    CameraDistortionModel.Invalid :
                    calibration.DistortionModel;
            }
        }

        /// <summary>
        /// True only for ExtendedBrown, which has AdditionalS, and Ebner, which has AdditionalS1
        /// and AdditionalT1.
        /// </summary>
        public bool CanShowAdditional =>
            this.CanShowAdditionalS || this.CanShowAdditionalS1 || this.CanShowAdditionalT1;

        public bool CanShowAdditionalS => this.CameraDistortionModel == CameraDistortionModel.ExtendedBrown;

        public bool CanShowAdditionalS1 => this.CameraDistortionModel == CameraDistortionModel.Ebner;

        public bool CanShowAdditionalT1 => this.CameraDistortionModel == CameraDistortionModel.Ebner;

        /// <summary>
        /// Combines only the K1 and K2 flags. If both values are NaN this is false, even when
        /// CanShowRadialDistortionK3 or K4 is true for the model.
        /// </summary>
        public bool CanShowRadialDistortion =>
            this.CanShowRadialDistortionK1 ||
            this.CanShowRadialDistortionK2;

        /// <summary>
        /// The three denominator flags share one rule: true for ExtendedBrownDenominatorK2Dependent
        /// and Ebner only.
        /// </summary>
        public bool CanShowRadialDistortionDenominatorKD1
        {
            get => this.CameraDistortionModel == CameraDistortionModel.ExtendedBrownDenominatorK2Dependent ||
                    this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        public bool CanShowRadialDistortionDenominatorKD2
        {
            get => this.CameraDistortionModel == CameraDistortionModel.ExtendedBrownDenominatorK2Dependent ||
                    this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        public bool CanShowRadialDistortionDenominatorKD3
        {
            get => this.CameraDistortionModel == CameraDistortionModel.ExtendedBrownDenominatorK2Dependent ||
                    this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        /// <summary>
        /// Unlike K3 to K6, which depend only on the model, K1 and K2 depend on the value itself. A
        /// valid model whose K1 is NaN hides K1. The Invalid check comes first so that a missing
        /// calibration is rejected without reading the coefficient.
        /// </summary>
        public bool CanShowRadialDistortionK1
        {
            get
            {
                if (this.CameraDistortionModel == CameraDistortionModel.Invalid)
                {
                    return false;
                }

                return !double.IsNaN(this.RadialDistortionK1);
            }
        }

        public bool CanShowRadialDistortionK2
        {
            get
            {
                if (this.CameraDistortionModel == CameraDistortionModel.Invalid)
                {
                    return false;
                }

                return !double.IsNaN(this.RadialDistortionK2);
            }
        }

        /// <summary>
        /// True for four models: ExtendedBrown, Brown, ExtendedBrownDenominatorK2Dependent and
        /// Ebner.
        /// </summary>
        public bool CanShowRadialDistortionK3
        {
            get
            {
                if (this.CameraDistortionModel == CameraDistortionModel.ExtendedBrown ||
                    this.CameraDistortionModel == CameraDistortionModel.Brown ||
                    this.CameraDistortionModel == CameraDistortionModel.ExtendedBrownDenominatorK2Dependent)
                {
                    return true;
                }

                return this.CameraDistortionModel == CameraDistortionModel.Ebner;
            }
        }

        /// <summary>
        /// K4 is shown for ExtendedBrown and Ebner; K5 and K6 below are shown for Ebner only.
        /// </summary>
        public bool CanShowRadialDistortionK4
        {
            get => this.CameraDistortionModel == CameraDistortionModel.ExtendedBrown ||
                    this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        public bool CanShowRadialDistortionK5
        {
            get => this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        public bool CanShowRadialDistortionK6
        {
            get => this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        /// <summary>
        /// Combines only P1 and P2; the Ebner-only P3 to P6 flags are not part of it.
        /// </summary>
        public bool CanShowTangentialDistortion =>
            this.CanShowTangentialDistortionP1 ||
            this.CanShowTangentialDistortionP2;

        /// <summary>
        /// An exclusion list rather than an inclusion list. AffineOrtho, BrownAffine and Invalid
        /// hide P1, and every other model shows it, including any model added to the enum later. P2
        /// below applies the same three exclusions in a different order.
        /// </summary>
        public bool CanShowTangentialDistortionP1
        {
            get
            {
                if (this.CameraDistortionModel == CameraDistortionModel.AffineOrtho)
                {
                    return false;
                }

                if (this.CameraDistortionModel == CameraDistortionModel.BrownAffine)
                {
                    return false;
                }

                return this.CameraDistortionModel != CameraDistortionModel.Invalid;
            }
        }

        public bool CanShowTangentialDistortionP2
        {
            get
            {
                if (this.CameraDistortionModel == CameraDistortionModel.BrownAffine)
                {
                    return false;
                }

                if (this.CameraDistortionModel == CameraDistortionModel.AffineOrtho)
                {
                    return false;
                }

                return this.CameraDistortionModel != CameraDistortionModel.Invalid;
            }
        }

        /// <summary>
        /// P3 to P6 are shown only for Ebner.
        /// </summary>
        public bool CanShowTangentialDistortionP3
        {
            get => this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        public bool CanShowTangentialDistortionP4
        {
            get => this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        public bool CanShowTangentialDistortionP5
        {
            get => this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        public bool CanShowTangentialDistortionP6
        {
            get => this.CameraDistortionModel == CameraDistortionModel.Ebner;
        }

        /// <summary>
        /// The setter is private, so the context can change only through Update, which also raises
        /// the refresh.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get => this.documentContext;
            private set => this.documentContext = value;
        }

        public IImage Image
        {
            get => this.image;
            private set => this.image = value;
        }

        /// <summary>
        /// NaN when the image has no interior orientation, matching the other numeric properties.
        /// </summary>
        public double PrincipalPointX
        {
            get
            {
                if (this.InteriorOrientation == null)
                {
                    return double.NaN;
                }

                return this.InteriorOrientation.PrincipalPoint.X;
            }
        }

        public double PrincipalPointY
        {
            get
            {
                if (this.InteriorOrientation == null)
                {
                    return double.NaN;
                }

                return this.InteriorOrientation.PrincipalPoint.Y;
            }
        }

        /// <summary>
        /// The coefficient getters return whatever the calibration yields, regardless of the model.
        /// Restricting them by model is left to the matching CanShow flags, so a value can be a
        /// number while its flag is false.
        /// </summary>
        public double RadialDistortionDenominatorKD1
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.RadialDistortionDenominatorKD1();
            }
        }

        public double RadialDistortionDenominatorKD2
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.RadialDistortionDenominatorKD2();
            }
        }

        public double RadialDistortionDenominatorKD3
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.RadialDistortionDenominatorKD3();
            }
        }

        /// <summary>
        /// With no calibration this returns NaN, which is what CanShowRadialDistortionK1 tests.
        /// </summary>
        public double RadialDistortionK1
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.RadialDistortionK1();
            }
        }

        public double RadialDistortionK2
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.RadialDistortionK2();
            }
        }

        public double RadialDistortionK3
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.RadialDistortionK3();
            }
        }

        public double RadialDistortionK4
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.RadialDistortionK4();
            }
        }

        public double RadialDistortionK5
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.RadialDistortionK5();
            }
        }

        public double RadialDistortionK6
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.RadialDistortionK6();
            }
        }

        /// <summary>
        /// The calibration's own value is passed through; only a missing calibration is turned into
        /// NaN here.
        /// </summary>
        public double TangentialDistortionP1
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.TangentialDistortionP1();
            }
        }

        public double TangentialDistortionP2
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.TangentialDistortionP2();
            }
        }

        public double TangentialDistortionP3
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.TangentialDistortionP3();
            }
        }

        public double TangentialDistortionP4
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.TangentialDistortionP4();
            }
        }

        public double TangentialDistortionP5
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.TangentialDistortionP5();
            }
        }

        public double TangentialDistortionP6
        {
            get
            {
                if (this.CameraCalibration == null)
                {
                    return double.NaN;
                }

                return this.CameraCalibration.TangentialDistortionP6();
            }
        }

        /// <summary>
        /// Reads the context's current unit settings at access time, so a change there appears
        /// after the next refresh. A fresh default instance stands in when no context is set.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                if (this.DocumentContext == null)
                {
                    return new UnitSettings();
                }

                return this.DocumentContext.UnitSettings.Current;
            }
        }

        /// <summary>
        /// An explicit cast: a null CameraCalibration passes through as null and leads to NaN
        /// values. An object that does not implement ICameraCalibration throws InvalidCastException
        /// on every read.
        /// </summary>
        private ICameraCalibration CameraCalibration
        {
            get
            {
                var io = this.InteriorOrientation;
                if (io == null)
                {
                    return null;
                }

                return (ICameraCalibration)io.CameraCalibration;
            }
        }

        /// <summary>
        /// The same cast rule applies here: null yields null, and a non-matching type throws
        /// instead of returning null.
        /// </summary>
        private IInteriorOrientation InteriorOrientation
        {
            get
            {
                var image = this.Image;

                if (image == null)
                {
                    return null;
                }

                return (IInteriorOrientation)image.InteriorOrientation;
            }
        }

        #endregion " Properties "

        #region " Methods "

        /// <summary>
        /// This class holds no subscriptions or resources of its own, so closing has nothing to
        /// release here.
        /// </summary>
        public void OnClose()
        {
        }

        /// <summary>
        /// Both arguments are checked before anything is assigned, so a failing call leaves the
        /// previous image and context untouched and raises no refresh.
        /// </summary>
        public void Update(IDocumentContext documentContext, IImage image)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }
            if (image == null)
            {
                throw new ArgumentNullException(nameof(image));
            }

            this.Image = image;
            this.DocumentContext = documentContext;
            // Every property is computed and none raises its own change notification.
            // Caliburn.Micro's Refresh signals that all properties changed, so bindings re-read
            // values for the new image; without it the view would keep showing the previous
            // image's numbers.
            this.Refresh();
        }

        #endregion " Methods "
    }

    #endregion " Class "
}
