using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Windows;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    [Alrinor.Sprout.Model.MetadataType(typeof(ImageMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class ImageViewModel : GroupableViewModel, IImage 
    {
        ISetup instrumentSetup;
        List<IEntity> owners = new List<IEntity>();
        string name;
        string description;
        DateTime dateTime;
        Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> imageKindViewModel;
        ImageKind imageKind;
        ImageFlags imageFlags;
        Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel> cameraKindViewModel;
        CameraKind cameraKind;
        double horizontalAngle = Double.NaN;
        double verticalAngle = Double.NaN;
        IInclination inclination;
        int width;
        int height;
        IDictionary<string, object> mediaTags;
        IInteriorOrientation interiorOrientation;
        IInteriorOrientation sourceInteriorOrientation;
        IChipWindow chipWindow;
        VersionInfo firmwareVersion;
        Byte[] thumbnail;
        string blobKey;
        string fileName;
        IMvsProcessingImageResult mvsProcessingResult;
        List<IImageFeature> imageFeatures;

        public bool HasCameraPose    { get { return InstrumentSetup is ICameraPose; } }
        public bool HasInstrumentSetup    { get { return InstrumentSetup != null; } }
        public bool HasInteriorOrientation    { get { return InteriorOrientation != null; } }
        public bool HasMvsProcessingResult    { get { return MvsProcessingResult != null; } }
        public bool HasOwners    { get { return Owners.Count != 0; } }
        public bool IsOriented    { get { return this.IsOrientated(); } }
        public override bool IsValid    
        { get
            {if (owners != null && owners.Any() && owners.Any(owner => !this.IsValidOwnerType(owner)))
            return false;

            return base.IsValid;
        
            } }
        public ITechnicalPoint SourceTechnicalPoint    
        { get
            {if (InstrumentSetup is ICameraPose )
            return ((ICameraPose)InstrumentSetup).SourceTechnicalPoint;

            return null;
        
            } set { throw new NotSupportedException(); }}

        //=====================================================================
        #region Constructors
        public ImageViewModel(Image boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        protected ImageViewModel()
        {
            imageKindViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(CreateImageKindViewModel);

            cameraKindViewModel = new Lazy<Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel>(CreateCameraKindViewModel);
        }
        #endregion


        //=====================================================================
        #region Properties
        public ISetup InstrumentSetup
        {
            get { return instrumentSetup; }
            set
            {
                if (ReferenceEquals(value, instrumentSetup))
                    return;

                instrumentSetup = value;
                RaisePropertyChangedEvent("InstrumentSetup");
            }
        }

        public List<IEntity> Owners
        {
            get { return owners; }
            private set
            {
                if (!Equals(value, owners))
                {
                    owners = value;
                    RaisePropertyChangedEvent("Owners");
                }
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (value == name)
                    return;

                name = value;
                RaisePropertyChangedEvent("Name");
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                if (Equals(value, description))
                    return;

                description = value;
                RaisePropertyChangedEvent("Description");
            }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            set
            {
                if (Equals(value, dateTime))
                    return;

                dateTime = value;
                RaisePropertyChangedEvent("DateTime");
            }
        }

        public EnumViewModel ImageKindViewModel
        {
            get { return imageKindViewModel.Value; }
        }

        public ImageKind ImageKind
        {
            get { return imageKind; }
            set
            {
                imageKind = value;
                RaisePropertyChangedEvent("ImageKind");

                if (imageKindViewModel.IsValueCreated)
                    imageKindViewModel.Value.Value = imageKind;
            }
        }

        public ImageFlags ImageFlags
        {
            get { return imageFlags; }
            set
            {
                if (Equals(value, imageFlags))
                    return;

                imageFlags = value;
                RaisePropertyChangedEvent("ImageFlags");
            }
        }

        public EnumViewModel CameraKindViewModel
        {
            get { return cameraKindViewModel.Value; }
        }

        public CameraKind CameraKind
        {
            get { return cameraKind; }
            set
            {
                cameraKind = value;
                RaisePropertyChangedEvent("CameraKind");

                if (cameraKindViewModel.IsValueCreated)
                    cameraKindViewModel.Value.Value = cameraKind;
            }
        }

        public double HorizontalAngle
        {
            get { return horizontalAngle; }
            set
            {
                if (Equals(value, horizontalAngle))
                    return;

                horizontalAngle = value;
                RaisePropertyChangedEvent("HorizontalAngle");
            }
        }

        public double VerticalAngle
        {
            get { return verticalAngle; }
            set
            {
                if (Equals(value, verticalAngle))
                    return;

                verticalAngle = value;
                RaisePropertyChangedEvent("VerticalAngle");
            }
        }

        public IInclination Inclination
        {
            get { return inclination; }
            set
            {
                if (ReferenceEquals(value, inclination))
                    return;

                inclination = value;
                RaisePropertyChangedEvent("Inclination");
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                if (Equals(value, width))
                    return;

                width = value;
                RaisePropertyChangedEvent("Width");
            }
        }

        public int Height
        {
            get { return height; }
            set
            {
                if (Equals(value, height))
                    return;

                height = value;
                RaisePropertyChangedEvent("Height");
            }
        }

        public IDictionary<string, object> MediaTags
        {
            get { return mediaTags; }
            set
            {
                if (Equals(value, mediaTags))
                    return;

                mediaTags = value;
                RaisePropertyChangedEvent("MediaTags");
            }
        }

        public IInteriorOrientation InteriorOrientation
        {
            get { return interiorOrientation; }
            set
            {
                if (ReferenceEquals(value, interiorOrientation))
                    return;

                interiorOrientation = value;
                RaisePropertyChangedEvent("InteriorOrientation");
            }
        }

        public IInteriorOrientation SourceInteriorOrientation
        {
            get { return sourceInteriorOrientation; }
            set
            {
                if (ReferenceEquals(value, sourceInteriorOrientation))
                    return;

                sourceInteriorOrientation = value;
                RaisePropertyChangedEvent("SourceInteriorOrientation");
            }
        }

        public IChipWindow ChipWindow
        {
            get { return chipWindow; }
            set
            {
                if (ReferenceEquals(value, chipWindow))
                    return;

                chipWindow = value;
                RaisePropertyChangedEvent("ChipWindow");
            }
        }

        public VersionInfo FirmwareVersion
        {
            get { return firmwareVersion; }
            set
            {
                if (Equals(value, firmwareVersion))
                    return;

                firmwareVersion = value;
                RaisePropertyChangedEvent("FirmwareVersion");
            }
        }

        public Byte[] Thumbnail
        {
            get { return thumbnail; }
            set
            {
                if (Equals(value, thumbnail))
                    return;

                thumbnail = value;
                RaisePropertyChangedEvent("Thumbnail");
            }
        }

        public string BlobKey
        {
            get { return blobKey; }
            set
            {
                if (Equals(value, blobKey))
                    return;

                blobKey = value;
                RaisePropertyChangedEvent("BlobKey");
            }
        }

        public string FileName
        {
            get { return fileName; }
            set
            {
                if (Equals(value, fileName))
                    return;

                fileName = value;
                RaisePropertyChangedEvent("FileName");
            }
        }

        public IMvsProcessingImageResult MvsProcessingResult
        {
            get { return mvsProcessingResult; }
            set
            {
                if (ReferenceEquals(value, mvsProcessingResult))
                    return;

                mvsProcessingResult = value;
                RaisePropertyChangedEvent("MvsProcessingResult");
            }
        }

        public List<IImageFeature> ImageFeatures
        {
            get { return imageFeatures; }
            set
            {
                if (!Equals(value, imageFeatures))
                {
                    imageFeatures = value;
                    RaisePropertyChangedEvent("ImageFeatures");
                }
            }
        }
        #endregion

        //=====================================================================
        #region Methods
        public bool Equals(IImage other)
        {
            return ImageMetadata.AreEqual(this, other);
        }

        private void UpdateImageKind(object sender, PropertyChangedEventArgs e)
        {
            imageKind = (ImageKind) imageKindViewModel.Value.Value;

            RaisePropertyChangedEvent("ImageKind");
        }

        private EnumViewModel CreateImageKindViewModel()
        {
            var vm = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel { EnumType = typeof(ImageKind), Value = imageKind };
                vm.PropertyChanged += UpdateImageKind;

            return vm;
        }


        private void UpdateCameraKind(object sender, PropertyChangedEventArgs e)
        {
            cameraKind = (CameraKind) cameraKindViewModel.Value.Value;

            RaisePropertyChangedEvent("CameraKind");
        }

        private EnumViewModel CreateCameraKindViewModel()
        {
            var vm = new EnumViewModel(typeof(CameraKind), cameraKind);
                vm.PropertyChanged += UpdateCameraKind;

            return vm;
        }
        #endregion
    }
}
