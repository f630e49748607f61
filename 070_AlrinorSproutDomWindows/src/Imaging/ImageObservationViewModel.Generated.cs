#pragma warning disable 108 //allow hiding base method 'new' keyword

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;


using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Resources = Alrinor.Sprout.Dom.Windows.Properties.Resources;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (ImageObservationMetadata))]
    public class ImageObservationViewModel : SproutDomainViewModel, IImageObservation, IMetadataProvider, IEquatable<IImageObservation>
    {
        public ImageObservationViewModel(ImageObservation boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(Resources.BoxedArgumentNullException);
            }
            this.BoxedObject = boxedObject; 
        }   
    
        protected ImageObservationViewModel()
        {            
            this.position = Vector2D.NaN;
            this.reprojectionError = Vector2D.NaN;
            this.imageObservationKind = ImageObservationKind.UserEntered;
            this.imageObservationKindViewModel = new Lazy<EnumViewModel>(this.CreateImageObservationKindViewModel);
        }

        private bool areAngleMeasurementsCalculated;
        private double horizontalAngle;
        private string imageGroupName;
        private string pointId;
        private double verticalAngle;
        private IImage image;
        private IImage panorama;
        private bool isActive;
        private Vector2D position;
        private Vector2D reprojectionError;
        private Lazy<EnumViewModel> imageObservationKindViewModel;
        private ImageObservationKind imageObservationKind;        

        public bool CanComputeAngleMeasurements
        {
            get
            {
                return this.image != null && !this.position.IsPartialNaN && this.position.LengthSquared() > 0d;
            }
        }

        public double HorizontalAngle
        {
            get
            {
                if (!this.CanComputeAngleMeasurements)
                {
                    return double.NaN;
                }

                if (!this.areAngleMeasurementsCalculated)
                {
                    this.ComputeAnglesFromPosition();
                }

                return this.horizontalAngle;
            }
        }

        public string ImageGroupName
        {
            get
            {
                return this.imageGroupName;
            }
            set
            {
                this.imageGroupName = value;
                RaisePropertyChangedEvent("ImageGroupName");
            }
        }

        public string ImageName
        {
            get
            {
                return this.panorama != null ? this.panorama.Name : this.image.Name;
            }
        }

        public string PointId
        {
            get
            {
                return this.pointId;
            }
            set
            {
                this.pointId = value;
                RaisePropertyChangedEvent("PointId");
            }
        }

        public double PositionX
        {
            get
            {
                return this.position.X;
            }
            set
            {
                this.position.X = value;
                this.areAngleMeasurementsCalculated = false;
                RaisePropertyChangedEvent("Position");
                RaisePropertyChangedEvent("PositionX");
                RaisePropertyChangedEvent("HorizontalAngle");
                RaisePropertyChangedEvent("VerticalAngle");
            }
        }

        public double PositionY
        {
            get
            {
                return this.position.Y;
            }
            set
            {
                this.position.Y = value;
                this.areAngleMeasurementsCalculated = false;
                RaisePropertyChangedEvent("Position");
                RaisePropertyChangedEvent("PositionY");
                RaisePropertyChangedEvent("HorizontalAngle");
                RaisePropertyChangedEvent("VerticalAngle");
            }
        }

        public double ReprojectionErrorValue
        {
            get
            {
                return this.ReprojectionError.Length();
            }
        }

        public byte[] Thumbnail
        {
            get
            {
                return this.panorama != null ? this.panorama.Thumbnail : this.image.Thumbnail;
            }
        }

        public double VerticalAngle
        {
            get
            {
                if (!this.CanComputeAngleMeasurements)
                {
                    return double.NaN;
                }

                if (!this.areAngleMeasurementsCalculated)
                {
                    this.ComputeAnglesFromPosition();
                }

                return this.verticalAngle;
            }
        }

        public IImage Image
        {
            get
            {
                return this.image;
            }
            set
            {
                if (value == this.image)
                {
                    return;
                }                
                
                this.image = value;
                RaisePropertyChangedEvent("Image");
            }
        }
                
        public IImage Panorama
        {
            get
            {
                return this.panorama;
            }
            set
            {
                if (value == this.panorama)
                {
                    return;
                }                
                
                this.panorama = value;
                base.RaisePropertyChangedEvent("Panorama");
            }
        }
                        
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                if (value == this.isActive)
                {
                    return;
                }                
                
                this.isActive = value;
                RaisePropertyChangedEvent("IsActive");
            }
        }
                        
        public Vector2D Position
        {
            get
            {
                return this.position;
            }
            set
            {
                if (Equals(value, this.position))
                {
                    return;
                }

                this.position = value;
                this.areAngleMeasurementsCalculated = false;
                base.RaisePropertyChangedEvent("Position");
                RaisePropertyChangedEvent("HorizontalAngle");
                RaisePropertyChangedEvent("VerticalAngle");
            }
        }
                
        public Vector2D ReprojectionError
        {
            get
            {
                return this.reprojectionError;
            }
            set
            {
                if (Equals(value, this.reprojectionError))
                {
                    return;
                }                
                
                this.reprojectionError = value;
                RaisePropertyChangedEvent("ReprojectionError");
            }
        }
                
        public EnumViewModel ImageObservationKindViewModel
        {
            get
            {
                return this.imageObservationKindViewModel.Value;
            }
        }
                
        public ImageObservationKind ImageObservationKind
        {
            get
            {
                return this.imageObservationKind;
            }
            set
            {
                this.imageObservationKind = value;
                RaisePropertyChangedEvent("ImageObservationKind");
                if (this.imageObservationKindViewModel.IsValueCreated)
                {
                    this.imageObservationKindViewModel.Value.Value = this.imageObservationKind;
                }
            }
        }

        public bool Equals(IImageObservation other)
        {
            return ImageObservationMetadata.AreEqual(this, other);
        }

        private void ComputeAnglesFromPosition()
        {
            if (!this.CanComputeAngleMeasurements)
            {
                return;
            }

            Vector2D angles = ImageExtensions.GetPixelAngleMeasurements(this.image, new Vector2D(this.Position.X, this.Position.Y));
            this.horizontalAngle = angles.X;
            this.verticalAngle = angles.Y;
            this.areAngleMeasurementsCalculated = true;
        }

        private void UpdateImageObservationKind(object sender, PropertyChangedEventArgs e)
        {
            this.imageObservationKind = (ImageObservationKind)this.imageObservationKindViewModel.Value.Value;
            RaisePropertyChangedEvent("ImageObservationKind");
        }

        private EnumViewModel CreateImageObservationKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(ImageObservationKind), this.imageObservationKind);
            viewModel.PropertyChanged += this.UpdateImageObservationKind;
            return viewModel;
        }
    }
}
