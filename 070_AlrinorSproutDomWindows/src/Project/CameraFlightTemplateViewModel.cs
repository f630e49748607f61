#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Windows.Project
{
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CameraFlightTemplateMetadata))]
    public partial class CameraFlightTemplateViewModel : EntityViewModel, ICameraFlightTemplate, IMetadataProvider, System.IEquatable<ICameraFlightTemplate>
    {
        private string name;
        private System.DateTime created;
        private System.Lazy<EnumViewModel> methodViewModel;
        private CameraFlightMethod method;
        private System.Collections.Generic.List<Alrinor.Sprout.Math.Vector3D> cameraTrajectory;
        private System.Collections.Generic.List<Alrinor.Sprout.Math.Vector3D> lookAtTrajectory;
        private Alrinor.Sprout.Dom.Features.IFeature cameraFeature;
        private Alrinor.Sprout.Dom.Features.IFeature lookAtFeature;
        private IOffset cameraOffset;
        private IOffset lookAtOffset;
        private double distance;
        private double angle;
        private System.TimeSpan duration;
        private int framesPerSeconds;
        private System.Lazy<EnumViewModel> videoFormatViewModel;
        private Alrinor.Sprout.Media.VideoFormat videoFormat;
        private Alrinor.Sprout.Math.Vector2D videoResolution;

        protected CameraFlightTemplateViewModel()
        {
        }

        public CameraFlightTemplateViewModel(CameraFlightTemplate boxedObject)
            : this()
        {
            if (null == boxedObject) { throw new System.ArgumentNullException("boxedObject"); }
            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                    this.RaisePropertyChangedEvent("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the created datetime.
        /// </summary>
        public System.DateTime Created
        {
            get
            {
                return created;
            }
            set
            {
                if (created != value)
                {
                    created = value;
                    this.RaisePropertyChangedEvent("Created");
                }
            }
        }

        public EnumViewModel MethodViewModel
        {
            get { return methodViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the method.
        /// </summary>
        public CameraFlightMethod Method
        {
            get
            {
                return method;
            }
            set
            {
                method = value;
                this.RaisePropertyChangedEvent("Method");

                if (methodViewModel.IsValueCreated)
                {
                    methodViewModel.Value.Value = this.method;
                }
            }
        }

        /// <summary>
        /// Gets or sets the camera trajectory.
        /// </summary>
        public System.Collections.Generic.List<Alrinor.Sprout.Math.Vector3D> CameraTrajectory
        {
            get
            {
                return cameraTrajectory;
            }
            set
            {
                if (!object.Equals(value, cameraTrajectory))
                {
                    cameraTrajectory = value;
                    this.RaisePropertyChangedEvent("CameraTrajectory");
                }
            }
        }

        /// <summary>
        /// Gets or sets the look at trajectory.
        /// </summary>
        public System.Collections.Generic.List<Alrinor.Sprout.Math.Vector3D> LookAtTrajectory
        {
            get
            {
                return lookAtTrajectory;
            }
            set
            {
                if (!object.Equals(value, lookAtTrajectory))
                {
                    lookAtTrajectory = value;
                    this.RaisePropertyChangedEvent("LookAtTrajectory");
                }
            }
        }

        /// <summary>
        /// Gets or sets the camera feature.
        /// </summary>
        public Alrinor.Sprout.Dom.Features.IFeature CameraFeature
        {
            get
            {
                return cameraFeature;
            }
            set
            {
                if (value == cameraFeature) { return; }
                cameraFeature = value;
                this.RaisePropertyChangedEvent("CameraFeature");
            }
        }

        /// <summary>
        /// Gets or sets the look at feature.
        /// </summary>
        public Alrinor.Sprout.Dom.Features.IFeature LookAtFeature
        {
            get
            {
                return lookAtFeature;
            }
            set
            {
                if (value == lookAtFeature) { return; }
                lookAtFeature = value;
                this.RaisePropertyChangedEvent("LookAtFeature");
            }
        }

        /// <summary>
        /// Gets or sets the camera offset.
        /// </summary>
        public IOffset CameraOffset
        {
            get
            {
                return cameraOffset;
            }
            set
            {
                if (value == cameraOffset) { return; }
                cameraOffset = value;
                this.RaisePropertyChangedEvent("CameraOffset");
            }
        }

        /// <summary>
        /// Gets or sets the look at offset.
        /// </summary>
        public IOffset LookAtOffset
        {
            get
            {
                return lookAtOffset;
            }
            set
            {
                if (value == lookAtOffset) { return; }
                lookAtOffset = value;
                this.RaisePropertyChangedEvent("LookAtOffset");
            }
        }

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        public double Distance
        {
            get
            {
                return distance;
            }
            set
            {
                if (object.Equals(value, distance)) { return; }
                distance = value;
                this.RaisePropertyChangedEvent("Distance");
            }
        }

        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        public double Angle
        {
            get
            {
                return angle;
            }
            set
            {
                if (object.Equals(value, angle)) { return; }
                angle = value;
                this.RaisePropertyChangedEvent("Angle");
            }
        }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        public System.TimeSpan Duration
        {
            get
            {
                return duration;
            }
            set
            {
                if (!object.Equals(value, duration))
                {
                    duration = value;
                    this.RaisePropertyChangedEvent("Duration");
                }
            }
        }

        /// <summary>
        /// Gets or sets the rate.
        /// </summary>
        public int FramesPerSeconds
        {
            get
            {
                return framesPerSeconds;
            }
            set
            {
                if (value == framesPerSeconds) { return; }
                framesPerSeconds = value;
                this.RaisePropertyChangedEvent("FramesPerSeconds");
            }
        }

        public EnumViewModel VideoFormatViewModel
        {
            get { return videoFormatViewModel.Value; }
        }

        /// <summary>
        /// Gets or sets the video format.
        /// </summary>
        public Alrinor.Sprout.Media.VideoFormat VideoFormat
        {
            get
            {
                return videoFormat;
            }
            set
            {
                videoFormat = value;
                this.RaisePropertyChangedEvent("VideoFormat");

                if (videoFormatViewModel.IsValueCreated)
                {
                    videoFormatViewModel.Value.Value = this.videoFormat;
                }
            }
        }

        /// <summary>
        /// Gets or sets the video resolution.
        /// </summary>
        public Alrinor.Sprout.Math.Vector2D VideoResolution
        {
            get
            {
                return videoResolution;
            }
            set
            {
                if (object.Equals(value, videoResolution)) { return; }
                videoResolution = value;
                this.RaisePropertyChangedEvent("VideoResolution");
            }
        }

        public bool Equals(ICameraFlightTemplate other)
        {
            return CameraFlightTemplateMetadata.AreEqual(this, other);
        }

        private void UpdateMethod(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.method = (CameraFlightMethod)methodViewModel.Value.Value;
            this.RaisePropertyChangedEvent("Method");
        }

        private EnumViewModel CreateMethodViewModel()
        {
            var viewModel = new EnumViewModel(typeof(CameraFlightMethod), method);
            viewModel.PropertyChanged += UpdateMethod;
            return viewModel;
        }

        private void UpdateVideoFormat(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.videoFormat = (Alrinor.Sprout.Media.VideoFormat)videoFormatViewModel.Value.Value;
            this.RaisePropertyChangedEvent("VideoFormat");
        }

        private EnumViewModel CreateVideoFormatViewModel()
        {
            var viewModel = new EnumViewModel(typeof(Alrinor.Sprout.Media.VideoFormat), videoFormat);
            viewModel.PropertyChanged += UpdateVideoFormat;
            return viewModel;
        }
    }
}

#pragma warning restore 1591
