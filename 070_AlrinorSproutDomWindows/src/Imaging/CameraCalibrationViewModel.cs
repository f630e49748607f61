using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using JetBrains.Annotations;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CameraCalibrationMetadata))]
    public class CameraCalibrationViewModel : EntityViewModel, ICameraCalibration, IMetadataProvider, IEquatable<ICameraCalibration>
    {
        private Lazy<EnumViewModel> sourceViewModel;
        private CameraCalibrationSource source;
        private double xPixelSize;
        private double yPixelScale;
        private int width;
        private int height;
        private Lazy<EnumViewModel> distortionModelViewModel;
        private CameraDistortionModel distortionModel;
        private double k1;
        private double k2;
        private double[] radialDistortion;
        private double[] radialDistortionDenominator;
        private double[] tangentialDistortion;
        private double[] affineShearing;
        private double skew;
        private double shear;
        private int serialNumber;
        private IExteriorOrientation exteriorOrientation;
        private IChipWindow chipWindow;
        private VersionInfo firmwareVersion;

        /// <summary>
        /// Gets the radial distortion denominator value KD1.
        /// </summary>
		public double RadialDistortionDenominatorKD1 => CameraCalibrationExtensions.RadialDistortionDenominatorKD1(this);

        /// <summary>
        /// Gets the radial distortion denominator value KD2.
        /// </summary>
		public double RadialDistortionDenominatorKD2 => CameraCalibrationExtensions.RadialDistortionDenominatorKD2(this);

        /// <summary>
        /// Gets the radial distortion denominator value KD3.
        /// </summary>
		public double RadialDistortionDenominatorKD3 => CameraCalibrationExtensions.RadialDistortionDenominatorKD3(this);

        /// <summary>
        /// Gets the radial distortion value k1.
        /// </summary>
		public double RadialDistortionK1 => CameraCalibrationExtensions.RadialDistortionK1(this);

        /// <summary>
        /// Gets the radial distortion value k2.
        /// </summary>
		public double RadialDistortionK2 => CameraCalibrationExtensions.RadialDistortionK2(this);

        /// <summary>
        /// Gets the radial distortion value k3.
        /// </summary>
		public double RadialDistortionK3 => CameraCalibrationExtensions.RadialDistortionK3(this);

        /// <summary>
        /// Gets the radial distortion value k4.
        /// </summary>
		public double RadialDistortionK4 => CameraCalibrationExtensions.RadialDistortionK4(this);

        /// <summary>
        /// Gets the radial distortion value k5.
        /// </summary>
		public double RadialDistortionK5 => CameraCalibrationExtensions.RadialDistortionK5(this);

        /// <summary>
        /// Gets the radial distortion value k6.
        /// </summary>
		public double RadialDistortionK6 => CameraCalibrationExtensions.RadialDistortionK6(this);

        /// <summary>
        /// Tangential distortion value p1.
        /// </summary>
		public double TangentialDistortionP1 => CameraCalibrationExtensions.TangentialDistortionP1(this);

        /// <summary>
        /// Tangential distortion value p2.
        /// </summary>
		public double TangentialDistortionP2 => CameraCalibrationExtensions.TangentialDistortionP2(this);

        /// <summary>
        /// Tangential distortion value p3.
        /// </summary>
		public double TangentialDistortionP3 => CameraCalibrationExtensions.TangentialDistortionP3(this);

        /// <summary>
        /// Tangential distortion value p4.
        /// </summary>
		public double TangentialDistortionP4 => CameraCalibrationExtensions.TangentialDistortionP4(this);

        /// <summary>
        /// Tangential distortion value p5.
        /// </summary>
		public double TangentialDistortionP5 => CameraCalibrationExtensions.TangentialDistortionP5(this);

        /// <summary>
        /// Tangential distortion value p6.
        /// </summary>
		public double TangentialDistortionP6 => CameraCalibrationExtensions.TangentialDistortionP6(this);

        public CameraCalibrationViewModel(CameraCalibration boxedObject)
            : this()
        {
            if (ReferenceEquals(boxedObject, null))
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        protected CameraCalibrationViewModel()
        {
            this.yPixelScale = 1.0;
            this.k1 = double.NaN;
            this.k2 = double.NaN;
            this.skew = double.NaN;
            this.shear = double.NaN;

            this.distortionModelViewModel = new Lazy<EnumViewModel>(this.CreateDistortionModelViewModel);
            this.sourceViewModel = new Lazy<EnumViewModel>(this.CreateSourceViewModel);
        }

        /// <summary>
        /// Gets a view model that represents the <see cref="Source"/> property.
        /// </summary>
        [UsedImplicitly]
        public EnumViewModel SourceViewModel => this.sourceViewModel.Value;

        /// <summary>
        /// Gets or sets the source of the calibration values.
        /// </summary>
        public CameraCalibrationSource Source
        {
            get => this.source;
            set
            {
                this.source = value;
                this.RaisePropertyChangedEvent(nameof(this.Source));

                // update view model
                if (this.sourceViewModel.IsValueCreated)
                {
                    this.sourceViewModel.Value.Value = this.source;
                }
            }
        }

        /// <summary>
        /// Horizontal size of image sensor in millimeters.
        /// </summary>
        public double XPixelSize
        {
            get => this.xPixelSize;
            set
            {
                if (Equals(value, this.xPixelSize))
                {
                    return;
                }

                this.xPixelSize = value;
                this.RaisePropertyChangedEvent(nameof(this.XPixelSize));
            }
        }

        /// <summary>
        /// Vertical image sensor pixel size relative to X value.
        /// </summary>
        public double YPixelScale
        {
            get => this.yPixelScale;
            set
            {
                if (Equals(value, this.yPixelScale))
                {
                    return;
                }

                this.yPixelScale = value;
                this.RaisePropertyChangedEvent(nameof(this.YPixelScale));
            }
        }

        /// <summary>
        /// Image width in pixel.
        /// </summary>
        public int Width
        {
            get => this.width;
            set
            {
                if (Equals(value, this.width))
                {
                    return;
                }

                this.width = value;
                this.RaisePropertyChangedEvent(nameof(this.Width));
            }
        }

        /// <summary>
        /// Image height in pixel.
        /// </summary>
        public int Height
        {
            get => this.height;
            set
            {
                if (Equals(value, this.height))
                {
                    return;
                }

                this.height = value;
                this.RaisePropertyChangedEvent(nameof(this.Height));
            }
        }

        /// <summary>
        /// Gets a view model that represents the <see cref="DistortionModel"/> property.
        /// </summary>
        [UsedImplicitly]
        public EnumViewModel DistortionModelViewModel => this.distortionModelViewModel.Value;

        /// <summary>
        /// Gets or sets the <see cref="CameraDistortionModel"/>.
        /// </summary>
        public CameraDistortionModel DistortionModel
        {
            get => this.distortionModel;
            set
            {
                this.distortionModel = value;
                this.RaisePropertyChangedEvent(nameof(this.DistortionModel));

                // update view model
                if (this.distortionModelViewModel.IsValueCreated)
                {
                    this.distortionModelViewModel.Value.Value = this.distortionModel;
                }
            }
        }

        /// <summary>
        /// Radial distortion value k1 parallel.
        /// </summary>
        public double K1
        {
            get => this.k1;
            set
            {
                if (Equals(value, this.k1))
                {
                    return;
                }

                this.k1 = value;
                this.RaisePropertyChangedEvent(nameof(this.K1));
            }
        }

        /// <summary>
        /// Radial distortion value k2 parallel.
        /// </summary>
        public double K2
        {
            get => this.k2;
            set
            {
                if (Equals(value, this.k2))
                {
                    return;
                }

                this.k2 = value;
                this.RaisePropertyChangedEvent(nameof(this.K2));
            }
        }

        /// <summary>
        /// Gets or sets radial distortion parallel values. Might be null.
        /// </summary>
        public double[] RadialDistortion
        {
            get => this.radialDistortion;
            set
            {
                if (Equals(value, this.radialDistortion))
                {
                    return;
                }

                this.radialDistortion = value;
                this.RaisePropertyChangedEvent(nameof(this.RadialDistortion));
            }
        }

        /// <summary>
        /// Gets or sets radial distortion denominator values. Might be null.
        /// </summary>
        public double[] RadialDistortionDenominator
        {
            get => this.radialDistortionDenominator;
            set
            {
                if (Equals(value, this.radialDistortionDenominator))
                {
                    return;
                }

                this.radialDistortionDenominator = value;
                this.RaisePropertyChangedEvent(nameof(this.RadialDistortionDenominator));
            }
        }

        /// <summary>
        /// Gets or sets the tangential distortion values (p1..p6). Might be null.
        /// </summary>
        public double[] TangentialDistortion
        {
            get => this.tangentialDistortion;
            set
            {
                if (Equals(value, this.tangentialDistortion))
                {
                    return;
                }

                this.tangentialDistortion = value;
                this.RaisePropertyChangedEvent(nameof(this.TangentialDistortion));
            }
        }

        /// <summary>
        /// Affine shearing parameter. Might be null.
        /// </summary>
        public double[] AffineShearing
        {
            get => this.affineShearing;
            set
            {
                if (Equals(value, this.affineShearing))
                {
                    return;
                }

                this.affineShearing = value;
                this.RaisePropertyChangedEvent(nameof(this.AffineShearing));
            }
        }

        /// <summary>
        /// Geometric distortion symmetric, rotation of pixel in diagonal y = -x.
        /// </summary>
        public double Skew
        {
            get => this.skew;
            set
            {
                if (Equals(value, this.skew))
                {
                    return;
                }

                this.skew = value;
                this.RaisePropertyChangedEvent(nameof(this.Skew));
            }
        }

        /// <summary>
        /// Geometric distortion symmetric, rotation of pixel in diagonal y = x.
        /// </summary>
        public double Shear
        {
            get => this.shear;
            set
            {
                if (Equals(value, this.shear))
                {
                    return;
                }

                this.shear = value;
                this.RaisePropertyChangedEvent(nameof(this.Shear));
            }
        }

        /// <summary>
        /// The serial number of the camera.
        /// </summary>
        public int SerialNumber
        {
            get => this.serialNumber;
            set
            {
                if (Equals(value, this.serialNumber))
                {
                    return;
                }

                this.serialNumber = value;
                this.RaisePropertyChangedEvent(nameof(this.SerialNumber));
            }
        }

        /// <summary>
        /// The exterior orientation corresponding to <see cref="CameraCalibration"/>
        /// </summary>
        public IExteriorOrientation ExteriorOrientation
        {
            get => this.exteriorOrientation;
            set
            {
                if (value == this.exteriorOrientation)
                {
                    return;
                }

                this.exteriorOrientation = value;
                this.RaisePropertyChangedEvent(nameof(this.ExteriorOrientation));
            }
        }

        /// <summary>
        /// The chip window corresponding to <see cref="CameraCalibration"/>
        /// </summary>
        public IChipWindow ChipWindow
        {
            get => this.chipWindow;
            set
            {
                if (value == this.chipWindow)
                {
                    return;
                }

                this.chipWindow = value;
                this.RaisePropertyChangedEvent(nameof(this.ChipWindow));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="VersionInfo"/> for sensor firmwareVersion.
        /// </summary>
        public VersionInfo FirmwareVersion
        {
            get => this.firmwareVersion;
            set
            {
                if (Equals(value, this.firmwareVersion))
                {
                    return;
                }

                this.firmwareVersion = value;
                this.RaisePropertyChangedEvent(nameof(this.FirmwareVersion));
            }
        }

        /// <inheritdoc/>
        [UsedImplicitly]
        public bool Equals(ICameraCalibration other) => CameraCalibrationMetadata.AreEqual(this, other);

        private void UpdateSource(object sender, PropertyChangedEventArgs e)
        {
            // copy source
            this.source = (CameraCalibrationSource)this.sourceViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.Source));
        }

        private EnumViewModel CreateSourceViewModel()
        {
            var viewModel = new EnumViewModel(typeof(CameraCalibrationSource), this.source);
            viewModel.PropertyChanged += this.UpdateSource;
            return viewModel;
        }

        private void UpdateDistortionModel(object sender, PropertyChangedEventArgs e)
        {
            // copy distortion model
            this.distortionModel = (CameraDistortionModel)this.distortionModelViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(this.DistortionModel));
        }

        private EnumViewModel CreateDistortionModelViewModel()
        {
            var viewModel = new EnumViewModel(typeof(CameraDistortionModel), this.distortionModel);
            viewModel.PropertyChanged += this.UpdateDistortionModel;
            return viewModel;
        }
    }
}
