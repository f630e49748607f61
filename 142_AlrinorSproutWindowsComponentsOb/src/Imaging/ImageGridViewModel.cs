/*
 * A view model that exposes one image's domain data as grid columns in the object inspector,
 * giving NaN, an empty string or the dash resource wherever data is missing. SetImage is the
 * single place that rebuilds state: it first calls Reset, then fills plain values directly and
 * wraps costlier ones (the ExtendedImage built for the document perspective, translations, the
 * object reference) in FastLazy instances that compute on first read. It runs from the constructor
 * and again from OnReplaceDomainObject. An optional processing and kernel result, supplied by the
 * second constructor or UpdateMvsProcessingResult, forces IsOriented, supplies the image group
 * name and feeds GetSelectionExtension.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    using Alrinor.Sprout.Dom.Extended;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended.Imaging;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;

    internal sealed class ImageGridViewModel : DomainItemViewModel, ISelectionExtensionProvider, IDomainObjectContainer
    {
        #region Fields

        /// <summary>
        /// Assigned only by the second constructor and never cleared; when non-null, IsOriented
        /// returns true and GetSelectionExtension can produce an extension.
        /// </summary>
        private readonly IMvsKernelResult mvsKernelResult;

        private FastLazy<string> acquisitionKind;

        private FastLazy<string> cameraKind;

        private FastLazy<string> cameraPosePointRole;

        private FastLazy<bool> canDisplayVisibilityMarker;

        /// <summary>
        /// Holds DateTime.MinValue until an image is set, and again after Reset.
        /// </summary>
        private DateTime dateTime;

        /// <summary>
        /// Null while no image is set, which is why most getters below check it before reading
        /// Value.
        /// </summary>
        private FastLazy<ExtendedImage> extendedImage;

        /// <summary>
        /// Rebuilt from the document perspective by the second constructor and
        /// UpdateMvsProcessingResult; Reset sets it back to null.
        /// </summary>
        private ExtendedMvsProcessingResult extendedMvsProcessingResult;

        /// <summary>
        /// Backing value for ImageData; Reset does not clear it.
        /// </summary>
        private byte[] imageData;

        /// <summary>
        /// Has three possible sources: the dash from Reset, the image's own processing result in
        /// SetImage, or the processing result's image group set by the second constructor or
        /// UpdateMvsProcessingResult, whichever ran last.
        /// </summary>
        private FastLazy<string> mvsProcessingResultImageGroupName;

        private FastLazy<IObjectReference> objectReference;

        /// <summary>
        /// Cache for OwnersDescription; starts as the dash and Reset never touches it.
        /// </summary>
        private string ownersDescription;

        /// <summary>
        /// The six transformation fields below are set to NaN by Reset and then filled through out
        /// parameters of GetTransformationInfo in SetImage.
        /// </summary>
        private double pixelSizeX;

        private double pixelSizeY;

        private double rotationX;

        private double rotationY;

        private double shiftX;

        private double shiftY;

        #endregion

        #region Constructors and Destructors

        public ImageGridViewModel(DomainItemViewModelContext context, IImage image)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)image)
        {
            // Both defaults are set before SetImage runs; Reset repeats the date but never the
            // owners description.
            this.dateTime = DateTime.MinValue;
            this.ownersDescription = Resources.Grid_Dash;
            context.ThrowIfEmpty();
            // A null image is accepted here: SetImage leaves every value at its Reset default.
            this.SetImage(image);
        }

        /// <summary>
        /// Chains to the first constructor, so the image state is fully built before the processing
        /// result is attached.
        /// </summary>
        public ImageGridViewModel(DomainItemViewModelContext context, IMvsProcessingResult mvsProcessingResult, IMvsKernelResult mvsKernelResult, IImage image)
            : this(context, image)
        {
            if (mvsProcessingResult == null)
            {
                throw new ArgumentNullException("mvsProcessingResult");
            }

            if (mvsKernelResult == null)
            {
                throw new ArgumentNullException("mvsKernelResult");
            }

            this.mvsKernelResult = mvsKernelResult;
            // Overrides whatever SetImage stored, because SetImage's Reset has already nulled this
            // field.
            this.extendedMvsProcessingResult = new ExtendedMvsProcessingResult(mvsProcessingResult, this.Context.DocumentContext.Perspective);
            // Replaces any group name SetImage took from the image's own processing result, so
            // with this constructor the name always comes from the processing result's image group
            // label in the current perspective, with a dash for every missing link.
            this.mvsProcessingResultImageGroupName = new FastLazy<string>(
                () =>
                    {
                        var modelMvsProcessingResult = this.extendedMvsProcessingResult;
                        if (modelMvsProcessingResult == null)
                        {
                            return Resources.Grid_Dash;
                        }

                        var imageGroup = modelMvsProcessingResult.ImageGroup;
                        if (imageGroup == null)
                        {
                            return Resources.Grid_Dash;
                        }

                        var representation = imageGroup.Representation(this.Context.DocumentContext.Perspective);
                        if (representation == null)
                        {
                            return Resources.Grid_Dash;
                        }

                        return representation.Label ?? Resources.Grid_Dash;
                    });
        }

        #endregion

        #region Public Properties

        public string AcquisitionKind
        {
            get
            {
                return this.acquisitionKind.Value;
            }
        }

        public string CameraKind
        {
            get
            {
                return this.cameraKind.Value;
            }
        }

        public string CameraModel
        {
            get
            {
                // Empty when no image has been set.
                return this.extendedImage?.Value.Model ?? string.Empty;
            }
        }

        public string CameraPosePointRole
        {
            get
            {
                return this.cameraPosePointRole.Value;
            }
        }

        public bool CanDisplayVisibilityMarker
        {
            get
            {
                // False before any image is set, because Reset nulls the lazy value.
                return this.canDisplayVisibilityMarker?.Value ?? false;
            }
        }

        public double CartesianX
        {
            get
            {
                // Like every position-based getter below, returns NaN when there is no image or
                // the extended image has no position.
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.CartesianX;
            }
        }

        public double CartesianY
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.CartesianY;
            }
        }

        public double CartesianZ
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.CartesianZ;
            }
        }

        public override DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
        }

        /// <summary>
        /// Returns NaN unless the image is MVS oriented. The coordinate order decides which delta
        /// comes first: EastingNorthing gives DeltaEasting here and DeltaNorthing in
        /// DeltaSecondOrdinate, NorthingEasting swaps them.
        /// </summary>
        public double DeltaFirstOrdinate
        {
            get
            {
                var image = this.extendedImage;

                if (image == null)
                {
                    return double.NaN;
                }

                var extendedImage = image.Value;
                if (extendedImage == null)
                {
                    return double.NaN;
                }

                if (!extendedImage.Image.IsMVSOrientated())
                {
                    return double.NaN;
                }

                // Any missing link in the settings chain makes this null, and GetValueOrDefault
                // then yields the enum's zero value; a value other than the two handled orders
                // ends in ArgumentOutOfRangeException.
                var settings = this.Context?.DocumentContext?.CoordinateSystemSettings?.Current?.CoordinateOrder;
                switch (settings.GetValueOrDefault())
                {
                    case CoordinateOrder.EastingNorthing:
                        return extendedImage.DeltaEasting;
                    case CoordinateOrder.NorthingEasting:
                        return extendedImage.DeltaNorthing;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Unlike the ordinate deltas, the angle deltas are not gated on MVS orientation; only a
        /// missing image gives NaN.
        /// </summary>
        public double DeltaKappa
        {
            get
            {
                var image = this.extendedImage;

                if (image == null)
                {
                    return double.NaN;
                }

                var extendedImage = image.Value;

                if (extendedImage == null)
                {
                    return double.NaN;
                }

                return extendedImage.DeltaKappa;
            }
        }

        public double DeltaOmega
        {
            get
            {
                var image = this.extendedImage;

                if (image == null)
                {
                    return double.NaN;
                }

                var extendedImage = image.Value;

                if (extendedImage == null)
                {
                    return double.NaN;
                }

                return extendedImage.DeltaOmega;
            }
        }

        public double DeltaPhi
        {
            get
            {
                var image = this.extendedImage;

                if (image == null)
                {
                    return double.NaN;
                }

                var extendedImage = image.Value;

                if (extendedImage == null)
                {
                    return double.NaN;
                }

                return extendedImage.DeltaPhi;
            }
        }

        /// <summary>
        /// Mirrors DeltaFirstOrdinate with the opposite delta for each coordinate order.
        /// </summary>
        public double DeltaSecondOrdinate
        {
            get
            {
                var image = this.extendedImage;

                if (image == null)
                {
                    return double.NaN;
                }

                var extendedImage = image.Value;

                if (extendedImage == null)
                {
                    return double.NaN;
                }

                if (!extendedImage.Image.IsMVSOrientated())
                {
                    return double.NaN;
                }

                var settings = this.Context?.DocumentContext?.CoordinateSystemSettings?.Current?.CoordinateOrder;
                switch (settings.GetValueOrDefault())
                {
                    case CoordinateOrder.EastingNorthing:
                        return extendedImage.DeltaNorthing;
                    case CoordinateOrder.NorthingEasting:
                        return extendedImage.DeltaEasting;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The height delta does not depend on the coordinate order, but it still requires an MVS
        /// oriented image.
        /// </summary>
        public double DeltaThirdOrdinate
        {
            get
            {
                var image = this.extendedImage;

                if (image == null)
                {
                    return double.NaN;
                }

                var extendedImage = image.Value;

                if (extendedImage == null)
                {
                    return double.NaN;
                }

                if (!extendedImage.Image.IsMVSOrientated())
                {
                    return double.NaN;
                }

                return extendedImage.DeltaOrthometricHeight;
            }
        }

        public string Description
        {
            get;
            private set;
        }

        public double EllipsoidalHeight
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.EllipsoidalHeight;
            }
        }

        public override IObjectReference ERef
        {
            get
            {
                // Null before an image is set; the reference is created only on first read.
                return this.objectReference?.Value;
            }
        }

        /// <summary>
        /// Unlike the deltas, the ordinates and their standard deviations are read directly from
        /// the position's first, second and third values, with no coordinate-order switch here.
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.FirstValue;
            }
        }

        public double FocalLengthInMillimeter
        {
            get
            {
                var image = this.extendedImage;

                if (image == null)
                {
                    return double.NaN;
                }

                // Scales FocalLength by 1000, for example 0.035 becomes 35.
                return image.Value.FocalLength * 1000;
            }
        }

        public double GeoidSeparation
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.GeoidSeparation;
            }
        }

        /// <summary>
        /// Set to true only by the ImageData setter and back to false by Reset.
        /// </summary>
        public bool HasImageDataInitialized
        {
            get;
            private set;
        }

        public bool HasOwners
        {
            get
            {
                // Reads the domain image's owners, not the Owners view model collection below.
                return this.Image != null && this.Image.Owners.Count > 0;
            }
        }

        public int Height
        {
            get;
            private set;
        }

        public IImage Image
        {
            get;
            private set;
        }

        public byte[] ImageData
        {
            get
            {
                // Falls back to the thumbnail until data has been assigned; assigning null still
                // marks the data as initialized, and reads then return the thumbnail again.
                return this.imageData ?? this.Thumbnail;
            }

            set
            {
                this.imageData = value;
                this.HasImageDataInitialized = true;
                this.NotifyOfPropertyChange("ImageData");
            }
        }

        public string ImageGroupsNames
        {
            get
            {
                // Dash when there is no image or no group names.
                return this.extendedImage?.Value?.ImageGroupsNames ?? Resources.Grid_Dash;
            }
        }

        public string InstrumentSetupPointId
        {
            get;
            private set;
        }

        public bool IsGeoreferenced
        {
            get;
            private set;
        }

        public bool IsOriented
        {
            get
            {
                // A kernel result counts as oriented even if the image itself reports otherwise.
                if (this.mvsKernelResult != null)
                {
                    return true;
                }

                var image = this.extendedImage;
                if (image == null)
                {
                    return false;
                }

                return image.Value.IsOriented;
            }
        }

        public double Kappa
        {
            get
            {
                // Kappa, Omega and Phi give NaN only when no image is set.
                var image = this.extendedImage;
                if (image == null)
                {
                    return double.NaN;
                }

                return image.Value.Kappa;
            }
        }

        public double Latitude
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.Latitude;
            }
        }

        public double Longitude
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.Longitude;
            }
        }

        public string MvsProcessingResultImageGroupName
        {
            get
            {
                // Dash when the lazy value is null or computes null.
                return this.mvsProcessingResultImageGroupName?.Value ?? Resources.Grid_Dash;
            }
        }

        public double Omega
        {
            get
            {
                var image = this.extendedImage;
                if (image == null)
                {
                    return double.NaN;
                }

                return image.Value.Omega;
            }
        }

        /// <summary>
        /// Reset replaces it with a new empty collection on every SetImage, so owner view models
        /// have to be added again after the image is replaced.
        /// </summary>
        public BindableCollection<IDomainItemViewModel> Owners
        {
            get;
            private set;
        }

        public string OwnersDescription
        {
            get
            {
                // cache only if owners aren't still default
                // owners are set after image was set (when asynchronous loading was finished)
                if (string.Equals(this.ownersDescription, Resources.Grid_Dash) && this.HasOwners && this.Owners.Count > 0)
                {
                    // Names are joined with semicolons and null or empty names are skipped; for
                    // owners named A, an empty name and B the result is A;B. If every name is
                    // empty the result is an empty string, which no longer equals the dash and so
                    // stays cached.
                    this.ownersDescription = string.Join(
                        ";",
                         this.Owners.Select(d =>
                             {
                                 var name = (string)d.Name;
                                 return name;
                             }).WhereNotNullOrEmpty());
                }

                return this.ownersDescription;
            }
        }

        public double Phi
        {
            get
            {
                var image = this.extendedImage;
                if (image == null)
                {
                    return double.NaN;
                }

                return image.Value.Phi;
            }
        }

        public double PixelSizeX
        {
            get
            {
                return this.pixelSizeX;
            }
        }

        public double PixelSizeY
        {
            get
            {
                return this.pixelSizeY;
            }
        }

        public double Quality1D
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                // The three quality getters also give NaN when the position carries no quality
                // data.
                return position.Quality?.Quality1DLocalGridPosition ?? double.NaN;
            }
        }

        public double Quality2D
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.Quality?.Quality2DLocalGridPosition ?? double.NaN;
            }
        }

        public double Quality3D
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.Quality?.Quality3DLocalGridPosition ?? double.NaN;
            }
        }

        public override IEntity Root
        {
            get
            {
                // Returns the image even when it is transient, unlike the explicit
                // IDomainObjectContainer.Entity below.
                return (Alrinor.Sprout.Model.IEntity)this.Image;
            }
        }

        public double RotationX
        {
            get
            {
                return this.rotationX;
            }
        }

        public double RotationY
        {
            get
            {
                return this.rotationY;
            }
        }

        public double SecondOrdinate
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.SecondValue;
            }
        }

        public string Sensor
        {
            get
            {
                var image = this.extendedImage;
                if (image == null)
                {
                    return string.Empty;
                }

                // Sensor and Source fall back to an empty string, not the dash used by the name
                // columns.
                return image.Value.Sensor ?? string.Empty;
            }
        }

        public double ShiftX
        {
            get
            {
                return this.shiftX;
            }
        }

        public double ShiftY
        {
            get
            {
                return this.shiftY;
            }
        }

        public string Source
        {
            get
            {
                var image = this.extendedImage;
                if (image == null)
                {
                    return string.Empty;
                }

                return image.Value.Source ?? string.Empty;
            }
        }

        public double StandardDeviationFirstOrdinate
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.StandardDeviationFirstValue;
            }
        }

        public double StandardDeviationKappa
        {
            get
            {
                var image = this.extendedImage;
                if (image == null)
                {
                    return double.NaN;
                }

                return image.Value.StandardDeviationKappa;
            }
        }

        public double StandardDeviationOmega
        {
            get
            {
                var image = this.extendedImage;
                if (image == null)
                {
                    return double.NaN;
                }

                return image.Value.StandardDeviationOmega;
            }
        }

        public double StandardDeviationPhi
        {
            get
            {
                var image = this.extendedImage;
                if (image == null)
                {
                    return double.NaN;
                }

                return image.Value.StandardDeviationPhi;
            }
        }

        public double StandardDeviationSecondOrdinate
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.StandardDeviationSecondValue;
            }
        }

        public double StandardDeviationThirdOrdinate
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.StandardDeviationThirdValue;
            }
        }

        public double ThirdOrdinate
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.ThirdValue;
            }
        }

        /// <summary>
        /// Set from the image in SetImage and cleared by Reset; it is also what ImageData returns
        /// before data is assigned.
        /// </summary>
        public byte[] Thumbnail
        {
            get;
            private set;
        }

        public double WGS84CartesianX
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.WGS84CartesianX;
            }
        }

        public double WGS84CartesianY
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.WGS84CartesianY;
            }
        }

        public double WGS84CartesianZ
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.WGS84CartesianZ;
            }
        }

        public double WGS84EllipsoidalHeight
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.WGS84EllipsoidalHeight;
            }
        }

        public double WGS84Latitude
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.WGS84Latitude;
            }
        }

        public double WGS84Longitude
        {
            get
            {
                var position = this.ExtendedPosition;
                if (position == null)
                {
                    return double.NaN;
                }

                return position.WGS84Longitude;
            }
        }

        public int Width
        {
            get;
            private set;
        }

        #endregion

        #region Explicit Interface Properties

        /// <summary>
        /// Returns null while IsTransientNoThrow reports the image as transient; otherwise returns
        /// the same object as Root.
        /// </summary>
        IEntity IDomainObjectContainer.Entity
        {
            get
            {
                if (this.Image.IsTransientNoThrow())
                {
                    return null;
                }

                return (Alrinor.Sprout.Model.IEntity)this.Image;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null when no image is set; the position itself may also be null, and every position
        /// getter treats both cases as NaN.
        /// </summary>
        private ExtendedPosition ExtendedPosition
        {
            get
            {
                var image = this.extendedImage;
                if (image == null)
                {
                    return null;
                }

                return image.Value.Position;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns null unless there is a kernel result and a processing result that wraps an
        /// underlying result; otherwise it builds a new extension on each call from those two
        /// values.
        /// </summary>
        public object GetSelectionExtension()
        {
            if (this.mvsKernelResult == null)
            {
                return null;
            }

            var modelMvsProcessingResult = this.extendedMvsProcessingResult;
            if (modelMvsProcessingResult == null)
            {
                return null;
            }

            var result = modelMvsProcessingResult.MvsProcessingResult;
            if (result == null)
            {
                return null;
            }

            var selectionExtension = new MvsProcessingResultSelectionExtension();
            selectionExtension.MvsKernelResult = this.mvsKernelResult;
            selectionExtension.ExtendedMvsProcessingResult = this.extendedMvsProcessingResult;
            return selectionExtension;
        }

        /// <summary>
        /// Hands the modified image and its representation to the base ReplaceDomainObject, then
        /// calls Refresh so bindings read the values again.
        /// </summary>
        public void UpdateImage(Image modifiedImage)
        {
            this.ReplaceDomainObject(modifiedImage, modifiedImage.Representation());
            this.Refresh();
        }

        /// <summary>
        /// Does the same as the second constructor: rebuilds the extended processing result and its
        /// lazy group name for the current perspective, then calls Refresh. The argument is not
        /// null-checked here.
        /// </summary>
        public void UpdateMvsProcessingResult(IMvsProcessingResult modifiedMvsProcessingResult)
        {
            this.extendedMvsProcessingResult = new ExtendedMvsProcessingResult(modifiedMvsProcessingResult, this.Context.DocumentContext.Perspective);
            this.mvsProcessingResultImageGroupName = new FastLazy<string>(
                () =>
                {
                    var modelMvsProcessingResult = this.extendedMvsProcessingResult;
                    if (modelMvsProcessingResult == null)
                    {
                        return Resources.Grid_Dash;
                    }

                    var imageGroup = modelMvsProcessingResult.ImageGroup;
                    if (imageGroup == null)
                    {
                        return Resources.Grid_Dash;
                    }

                    var representation = imageGroup.Representation(this.Context.DocumentContext.Perspective);
                    if (representation == null)
                    {
                        return Resources.Grid_Dash;
                    }

                    return representation.Label ?? Resources.Grid_Dash;
                });

            this.Refresh();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Base handling runs first, then the whole image state is rebuilt. SetImage resets state,
        /// so any processing result added earlier is cleared while the readonly kernel result
        /// stays, and IsOriented keeps returning true.
        /// </summary>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);
            this.SetImage((IImage)newObject);
        }

        /// <summary>
        /// Returns every image-derived value to its no-image default. It leaves mvsKernelResult,
        /// ownersDescription, imageData and IsGeoreferenced untouched; IsGeoreferenced is
        /// reassigned only when a non-null image follows.
        /// </summary>
        private void Reset()
        {
            this.Width = 0;
            this.Height = 0;
            this.extendedImage = null;
            this.extendedMvsProcessingResult = null;
            this.dateTime = DateTime.MinValue;
            this.Description = string.Empty;
            this.HasImageDataInitialized = false;
            this.mvsProcessingResultImageGroupName = FastLazy.Dash;
            this.cameraPosePointRole = FastLazy.Dash;
            this.shiftX = double.NaN;
            this.shiftY = double.NaN;
            this.rotationX = double.NaN;
            this.rotationY = double.NaN;
            this.pixelSizeX = double.NaN;
            this.pixelSizeY = double.NaN;
            this.objectReference = null;
            // The kind columns show the translation of Undefined until SetImage supplies the
            // image's real kinds.
            this.acquisitionKind = EnumTranslationProvider.GetLazyTranslation(Alrinor.Sprout.Dom.Imaging.AcquisitionKind.Undefined);
            this.cameraKind = EnumTranslationProvider.GetLazyTranslation(Alrinor.Sprout.Dom.Imaging.CameraKind.Undefined);
            this.canDisplayVisibilityMarker = null;
            this.Owners = new BindableCollection<IDomainItemViewModel>();
            this.InstrumentSetupPointId = Resources.Grid_Dash;
            this.Thumbnail = null;
        }

        private void SetImage(IImage newImage)
        {
            // Runs first so nothing from a previous image survives; with a null image the method
            // stops right after, leaving those defaults.
            this.Reset();

            this.Image = newImage;

            if (this.Image == null)
            {
                return;
            }

            // The lambdas capture this, so they read this.Image and the current perspective when
            // first evaluated, not when created.
            this.objectReference = new FastLazy<IObjectReference>(
                () =>
                {
                    return (IObjectReference)ObjectReference.Create((Image)this.Image);
                });

            this.Width = this.Image.Width;
            this.Height = this.Image.Height;
            this.dateTime = this.Image.DateTime;
            this.Description = this.Image.Description ?? string.Empty;
            // Copied with a cast from the image's thumbnail value.
            this.Thumbnail = (byte[])this.Image.Thumbnail;

            this.extendedImage = new FastLazy<ExtendedImage>(
                () =>
                {
                    return new ExtendedImage(this.Image, this.Context.DocumentContext.Perspective);
                });

            // The point id stays as the dash from Reset when the image has none.
            var instrumentSetupPointId = this.Image.InstrumentSetupPointId();
            if (instrumentSetupPointId != null)
            {
                this.InstrumentSetupPointId = instrumentSetupPointId;
            }

            // A pose point role exists only when the instrument setup is a camera pose with a GNSS
            // setup that has a technical point; otherwise the dash from Reset remains.
            var setup = (this.Image.InstrumentSetup as ICameraPose)?.GNSSInstrumentSetup;
            var technicalPoint = setup?.TechnicalPoint;
            if (technicalPoint != null)
            {
                this.cameraPosePointRole = EnumTranslationProvider.GetLazyTranslation(technicalPoint.PointRole);
            }

            // The out parameters write straight into the six transformation fields, and the
            // boolean result becomes IsGeoreferenced.
            this.IsGeoreferenced = this.Image.GetTransformationInfo(
                out this.shiftX,
                out this.shiftY,
                out this.rotationX,
                out this.rotationY,
                out this.pixelSizeX,
                out this.pixelSizeY);

            this.cameraKind = EnumTranslationProvider.GetLazyTranslation(this.Image.CameraKind);

            // Unlike cameraKind, which comes straight from the image, the acquisition kind forces
            // the ExtendedImage to be built.
            this.acquisitionKind = new FastLazy<string>(
                () =>
                    {
                        return EnumTranslationProvider.GetTranslation(this.extendedImage.Value.AcquisitionKind);
                    });

            // The check runs after IsGeoreferenced has been assigned above. It is true for a
            // georeferenced image, for a computed image with any instrument setup, or for any
            // image whose setup is a camera pose.
            this.canDisplayVisibilityMarker = new FastLazy<bool>(
                () =>
                    {
                        if (this.IsGeoreferenced)
                        {
                            return true;
                        }

                        if (this.Image.ImageKind == ImageKind.Computed && this.Image.InstrumentSetup != null)
                        {
                            return true;
                        }

                        return this.Image.InstrumentSetup is ICameraPose;
                    });

            // The image's own processing result supplies the group name only when its Result text
            // is non-empty; otherwise the dash stays. The second constructor and
            // UpdateMvsProcessingResult overwrite this value.
            var mvsProcessingResult = this.Image.MvsProcessingResult;
            if (!string.IsNullOrEmpty(mvsProcessingResult?.Result))
            {
                this.mvsProcessingResultImageGroupName = new FastLazy<string>(
                    () =>
                        {
                            return this.extendedImage.Value.OrientedByImageGroupName;
                        });
            }
        }

        #endregion
    }
}
