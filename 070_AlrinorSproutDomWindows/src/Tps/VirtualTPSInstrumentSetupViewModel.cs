using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
namespace Alrinor.Sprout.Dom.Windows.Tps
{
    using Dom = Alrinor.Sprout.Dom.Tps;

    /// <summary>
    /// View model for a virtual TPS instrument setup.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.Tps.TPSInstrumentSetupMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class VirtualTPSInstrumentSetupViewModel
    : SetupViewModel, Dom.ITPSInstrumentSetup
    {
        private Dom.OrientationAzimuthSource orientationAzimuthSource;

        private Lazy<EnumViewModel> orientationAzimuthSourceViewModel;

        private double orientationAzimuth;

        private double deltaAngleRight;

        private double sdOrientationAzimuth;

        private double instrumentHeight;

        private double centeringPositionAccuracy;

        private double centeringHeightAccuracy;

        private Dom.ITPSInstrumentInfo instrumentInfo;

        private double appliedHorizontalDistanceScale;

        private double sourceOrientationAzimuth;

        private Dom.OrientationAzimuthSource sourceOrientationAzimuthSource;

        private Lazy<EnumViewModel> sourceOrientationAzimuthSourceViewModel;

        private ITPSSetupApplication setupApplication;

        private ITPSSetsOfAnglesApplication setsOfAnglesApplication;

        private List<ITPSMeasureForesightApplication> measureForesightApplications;

        private Matrix4D? transform;

        /// <summary>
        /// Creates TPSInstrumentSetupViewModel instance with TPSInstrumentSetup object to be boxed.
        /// </summary>
        /// <param name="boxedObject">TPSInstrumentSetup object to be boxed.</param>
        public VirtualTPSInstrumentSetupViewModel(Dom.VirtualTPSInstrumentSetup boxedObject)
        : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Creates TPSInstrumentSetupViewModel instance
        /// </summary>
        protected VirtualTPSInstrumentSetupViewModel()
        : base()
        {
            this.orientationAzimuthSource = Dom.OrientationAzimuthSource.Compass;
            this.orientationAzimuth = Double.NaN;
            this.deltaAngleRight = Double.NaN;
            this.sdOrientationAzimuth = Double.NaN;
            this.instrumentHeight = Double.NaN;
            this.centeringPositionAccuracy = Double.NaN;
            this.centeringHeightAccuracy = Double.NaN;
            this.appliedHorizontalDistanceScale = 1.0;
            this.sourceOrientationAzimuth = Double.NaN;
            this.orientationAzimuthSourceViewModel = new Lazy<EnumViewModel>(CreateOrientationAzimuthSourceViewModel);
            this.sourceOrientationAzimuthSourceViewModel = new Lazy<EnumViewModel>(CreateSourceOrientationAzimuthSourceViewModel);
        }

        /// <summary>
        /// Gets or sets OrientationAzimuthSource.
        /// </summary>
        public Dom.OrientationAzimuthSource OrientationAzimuthSource
        {
            get
            {
                return this.orientationAzimuthSource;
            }

            set
            {
                this.orientationAzimuthSource = value;
                this.RaisePropertyChangedEvent("OrientationAzimuthSource");

                if (this.orientationAzimuthSourceViewModel.IsValueCreated)
                {
                    this.orientationAzimuthSourceViewModel.Value.Value = this.orientationAzimuthSource;
                }
            }
        }

        /// <summary>
        /// Gets View Model for OrientationAzimuthSource
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel OrientationAzimuthSourceViewModel
        {
            get
            {
                return this.orientationAzimuthSourceViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets OrientationAzimuth.
        /// </summary>
        public double OrientationAzimuth
        {
            get
            {
                return this.orientationAzimuth;
            }

            set
            {
                DoubleWrapConstraint.Ensure(ref value, -6.283185307179586, 6.283185307179586);
                if (!Object.Equals(value, this.orientationAzimuth))
                {
                    this.orientationAzimuth = value;
                    this.RaisePropertyChangedEvent("OrientationAzimuth");
                }
            }
        }

        /// <summary>
        /// Gets or sets DeltaAngleRight.
        /// </summary>
        public double DeltaAngleRight
        {
            get
            {
                return this.deltaAngleRight;
            }

            set
            {
                DoubleWrapConstraint.Ensure(ref value, -6.283185307179586, 6.283185307179586);
                if (!Object.Equals(value, this.deltaAngleRight))
                {
                    this.deltaAngleRight = value;
                    this.RaisePropertyChangedEvent("DeltaAngleRight");
                }
            }
        }

        /// <summary>
        /// Gets or sets SdOrientationAzimuth.
        /// </summary>
        public double SdOrientationAzimuth
        {
            get
            {
                return this.sdOrientationAzimuth;
            }

            set
            {
                if (!Object.Equals(value, this.sdOrientationAzimuth))
                {
                    this.sdOrientationAzimuth = value;
                    this.RaisePropertyChangedEvent("SdOrientationAzimuth");
                }
            }
        }

        /// <summary>
        /// Gets or sets InstrumentHeight.
        /// </summary>
        public double InstrumentHeight
        {
            get
            {
                return this.instrumentHeight;
            }

            set
            {
                if (!Object.Equals(value, this.instrumentHeight))
                {
                    this.instrumentHeight = value;
                    this.RaisePropertyChangedEvent("InstrumentHeight");
                }
            }
        }

        /// <summary>
        /// Gets or sets CenteringPositionAccuracy.
        /// </summary>
        public double CenteringPositionAccuracy
        {
            get
            {
                return this.centeringPositionAccuracy;
            }

            set
            {
                if (!Object.Equals(value, this.centeringPositionAccuracy))
                {
                    this.centeringPositionAccuracy = value;
                    this.RaisePropertyChangedEvent("CenteringPositionAccuracy");
                }
            }
        }

        /// <summary>
        /// Gets or sets CenteringHeightAccuracy.
        /// </summary>
        public double CenteringHeightAccuracy
        {
            get
            {
                return this.centeringHeightAccuracy;
            }

            set
            {
                if (!Object.Equals(value, this.centeringHeightAccuracy))
                {
                    this.centeringHeightAccuracy = value;
                    this.RaisePropertyChangedEvent("CenteringHeightAccuracy");
                }
            }
        }

        /// <summary>
        /// Gets or sets InstrumentInfo.
        /// </summary>
        public Dom.ITPSInstrumentInfo InstrumentInfo
        {
            get
            {
                return this.instrumentInfo;
            }

            set
            {
                if (value == this.instrumentInfo)
                {
                    return;
                }

                this.instrumentInfo = value;
                this.RaisePropertyChangedEvent("InstrumentInfo");
            }
        }

        /// <summary>
        /// Gets or sets AppliedHorizontalDistanceScale.
        /// </summary>
        public double AppliedHorizontalDistanceScale
        {
            get
            {
                return this.appliedHorizontalDistanceScale;
            }

            set
            {
                if (!Object.Equals(value, this.appliedHorizontalDistanceScale))
                {
                    this.appliedHorizontalDistanceScale = value;
                    this.RaisePropertyChangedEvent("AppliedHorizontalDistanceScale");
                }
            }
        }

        /// <summary>
        /// Gets or sets SourceOrientationAzimuth.
        /// </summary>
        public double SourceOrientationAzimuth
        {
            get
            {
                return this.sourceOrientationAzimuth;
            }

            set
            {
                if (!Object.Equals(value, this.sourceOrientationAzimuth))
                {
                    this.sourceOrientationAzimuth = value;
                    this.RaisePropertyChangedEvent("SourceOrientationAzimuth");
                }
            }
        }

        /// <summary>
        /// Gets or sets SourceOrientationAzimuthSource.
        /// </summary>
        public Dom.OrientationAzimuthSource SourceOrientationAzimuthSource
        {
            get
            {
                return this.sourceOrientationAzimuthSource;
            }

            set
            {
                this.sourceOrientationAzimuthSource = value;
                this.RaisePropertyChangedEvent("SourceOrientationAzimuthSource");

                if (this.sourceOrientationAzimuthSourceViewModel.IsValueCreated)
                {
                    this.sourceOrientationAzimuthSourceViewModel.Value.Value = this.sourceOrientationAzimuthSource;
                }
            }
        }

        /// <summary>
        /// Gets View Model for SourceOrientationAzimuthSource
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel SourceOrientationAzimuthSourceViewModel
        {
            get
            {
                return this.sourceOrientationAzimuthSourceViewModel.Value;
            }
        }

        /// <summary>
        /// Gets or sets SetupApplication.
        /// </summary>
        public ITPSSetupApplication SetupApplication
        {
            get
            {
                return this.setupApplication;
            }

            set
            {
                if (value == this.setupApplication)
                {
                    return;
                }

                this.setupApplication = value;
                this.RaisePropertyChangedEvent("SetupApplication");
            }
        }

        /// <summary>
        /// Gets or sets SetsOfAnglesApplication.
        /// </summary>
        public ITPSSetsOfAnglesApplication SetsOfAnglesApplication
        {
            get
            {
                return this.setsOfAnglesApplication;
            }

            set
            {
                if (value == this.setsOfAnglesApplication)
                {
                    return;
                }

                this.setsOfAnglesApplication = value;
                this.RaisePropertyChangedEvent("SetsOfAnglesApplication");
            }
        }

        /// <summary>
        /// Gets or sets MeasureForesightApplications.
        /// </summary>
        public List<ITPSMeasureForesightApplication> MeasureForesightApplications
        {
            get
            {
                return this.measureForesightApplications;
            }

            set
            {
                if (!Object.Equals(value, this.measureForesightApplications))
                {
                    this.measureForesightApplications = value;
                    this.RaisePropertyChangedEvent("MeasureForesightApplications");
                }
            }
        }

        /// <summary>
        /// Gets or sets Transform.
        /// </summary>
        public Matrix4D? Transform
        {
            get
            {
                return this.transform;
            }

            set
            {
                if (!Object.Equals(value, this.transform))
                {
                    this.transform = value;
                    this.RaisePropertyChangedEvent("Transform");
                }
            }
        }

        /// <summary>
        /// Checks equality against other ITPSInstrumentSetup.
        /// </summary>
        /// <param name="other">Other object to check equality against.</param>
        /// <returns>True if equals, false otherwise.</returns>
        public bool Equals(Dom.ITPSInstrumentSetup other)
        {
            return Dom.TPSInstrumentSetupMetadata.AreEqual(this, other);
        }

        private void UpdateOrientationAzimuthSource(object sender, PropertyChangedEventArgs e)
        {
            this.orientationAzimuthSource = (Dom.OrientationAzimuthSource)this.orientationAzimuthSourceViewModel.Value.Value;
            this.RaisePropertyChangedEvent("OrientationAzimuthSource");
        }

        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateOrientationAzimuthSourceViewModel()
        {
            var enumViewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource), Value = this.orientationAzimuthSource };
            enumViewModel.PropertyChanged += this.UpdateOrientationAzimuthSource;
            return enumViewModel;
        }

        private void UpdateSourceOrientationAzimuthSource(object sender, PropertyChangedEventArgs e)
        {
            this.sourceOrientationAzimuthSource = (Dom.OrientationAzimuthSource)this.sourceOrientationAzimuthSourceViewModel.Value.Value;
            this.RaisePropertyChangedEvent("SourceOrientationAzimuthSourceViewModel");
        }

        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CreateSourceOrientationAzimuthSourceViewModel()
        {
            var enumViewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(Alrinor.Sprout.Dom.Tps.OrientationAzimuthSource), Value = this.sourceOrientationAzimuthSource };
            enumViewModel.PropertyChanged += this.UpdateSourceOrientationAzimuthSource;
            return enumViewModel;
        }

        /// <summary>
        /// Gets SetupOrientationAzimuth from boxed object. Returns Double.NaN if no object is boxed.
        /// </summary>
        public double SetupOrientationAzimuth
        {
            get
            {
                return this.BoxedObject == null ? Double.NaN : (this.BoxedObject as Dom.ITPSInstrumentSetup).SetupOrientationAzimuth;
            }
        }

        /// <summary>
        /// Gets SetupPosition from boxed object.
        /// </summary>
        public Alrinor.Sprout.Dom.IPosition SetupPosition
        {
            get
            {
                return TryBoxAdditional((this.BoxedObject as Dom.ITPSInstrumentSetup).SetupPosition);
            }
        }

        /// <summary>
        /// Gets SetupTechnicalPoint from boxed object.
        /// </summary>
        public Alrinor.Sprout.Dom.ITechnicalPoint SetupTechnicalPoint
        {
            get
            {
                return TryBoxAdditional((this.BoxedObject as Dom.ITPSInstrumentSetup).SetupTechnicalPoint);
            }
        }

        /// <summary>
        /// Gets SourcePosition from boxed object.
        /// </summary>
        public Alrinor.Sprout.Dom.IPosition SourcePosition
        {
            get
            {
                return TryBoxAdditional((this.BoxedObject as Dom.ITPSInstrumentSetup).SourcePosition);
            }
        }

        /// <summary>
        /// Gets SourceTechnicalPoint from boxed object.
        /// </summary>
        public Alrinor.Sprout.Dom.ITechnicalPoint SourceTechnicalPoint
        {
            get
            {
                return TryBoxAdditional((this.BoxedObject as Dom.ITPSInstrumentSetup).SourceTechnicalPoint);
            }
        }
    }
}
