/*
 * Presents one image observation as a grid row, caching display values taken from an
 * IImageObservation: image and station names, pixel position, reprojection error and horizontal
 * and vertical angles. SetImageObservation rebuilds these values after Reset clears them, and
 * OnReplaceDomainObject runs it whenever the domain object is replaced, for example through
 * UpdateStereoPair. The stereo pair and observation indexes locate the observation inside the
 * image group, either in a stereo pair or in an MVS ground control point result, through
 * expression-based object references. When both MVS results were passed in, GetSelectionExtension
 * wraps them for the selection.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    internal sealed partial class ImageObservationGridViewModel : DomainItemViewModel, Contracts.ISelectionExtensionProvider
    {
        #region Fields

        /// <summary>
        /// Chooses which MVS result list GetMvsObjectReference reads: GroundControlPointsResult
        /// when true, VerificationGroundControlPointsResult when false.
        /// </summary>
        private readonly bool isMvsApplicationGroundControlPoint;

        /// <summary>
        /// Read through its Value by ERef.
        /// </summary>
        private readonly FastLazy<IObjectReference> objectReference;

        private double horizontalAngle;

        private readonly IImageGroup imageGroup;

        private string imageName;

        private IImageObservation imageObservation;

        /// <summary>
        /// Second-level index: position of the observation within the ImageObservations of the pair
        /// or result picked by indexStereoPair.
        /// </summary>
        private readonly int indexImageObservation;

        /// <summary>
        /// First-level index into StereoPairs or into the MVS ground control point result list,
        /// depending on which reference is built.
        /// </summary>
        private readonly int indexStereoPair;

        private double pixelX;

        private double pixelY;

        private double reprojectionError;

        private string stationName;

        private double verticalAngle;

        /// <summary>
        /// Assigned only by the MVS constructor below and otherwise left null, in which case
        /// GetSelectionExtension returns null.
        /// </summary>
        private readonly IMvsKernelResult mvsKernelResult;

        private readonly IMvsProcessingResult mvsProcessingResult;

        #endregion Fields

        /// <summary>
        /// The chained constructor runs before these null checks, so both MVS results must be
        /// non-null or an ArgumentNullException is thrown.
        /// </summary>
        public ImageObservationGridViewModel(
            DomainItemViewModelContext domainItemViewModelContext,
            IMvsProcessingResult mvsProcessingResult,
            IMvsKernelResult mvsKernelResult,
            IImageGroup imageGroup,
            IImageObservation imageObservation,
            int indexStereoPair,
            int indexImageObservation,
            bool isGroundControlPoint)
            : this(domainItemViewModelContext, imageGroup, imageObservation, indexStereoPair, indexImageObservation, isGroundControlPoint)
        {
            if (mvsProcessingResult == null)
            {
                throw new ArgumentNullException(nameof(mvsProcessingResult));
            }

            if (mvsKernelResult == null)
            {
                throw new ArgumentNullException(nameof(mvsKernelResult));
            }

            this.mvsProcessingResult = mvsProcessingResult;
            this.mvsKernelResult = mvsKernelResult;
        }

        public IImageObservation ImageObservation
        {
            get
            {
                return this.imageObservation;
            }

            private set
            {
                this.imageObservation = value;
            }
        }

        public double HorizontalAngle
        {
            get
            {
                return this.horizontalAngle;
            }

            private set
            {
                this.horizontalAngle = value;
            }
        }

        public IImageGroup ImageGroup
        {
            get
            {
                return this.imageGroup;
            }
        }

        public string ImageName
        {
            get
            {
                return this.imageName;
            }

            private set
            {
                this.imageName = value;
            }
        }

        public  int IndexImageObservation
        {
            get
            {
                return this.indexImageObservation;
            }
        }

        public  int IndexStereoPair
        {
            get
            {
                return this.indexStereoPair;
            }
        }

        public double PixelX
        {
            get
            {
                return this.pixelX;
            }

            private set
            {
                this.pixelX = value;
            }
        }

        public double PixelY
        {
            get
            {
                return this.pixelY;
            }

            private set
            {
                this.pixelY = value;
            }
        }

        public double ReprojectionError
        {
            get
            {
                return this.reprojectionError;
            }

            private set
            {
                this.reprojectionError = value;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the image group does not implement IEntity.
        /// </summary>
        public  override IEntity Root
        {
            get
            {
                return (Alrinor.Sprout.Model.IEntity)this.ImageGroup;
            }
        }

        public string StationName
        {
            get
            {
                return this.stationName;
            }

            private set
            {
                this.stationName = value;
            }
        }

        public double VerticalAngle
        {
            get
            {
                return this.verticalAngle;
            }

            private set
            {
                this.verticalAngle = value;
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed")]
        public object GetSelectionExtension()
        {
            // Both MVS results are needed to build the extension, so rows without them give no
            // extension.
            if (this.mvsProcessingResult == null || this.mvsKernelResult == null)
            {
                return null;
            }

            var mvsProcessingResultSelectionExtension = new Contracts.MvsProcessingResultSelectionExtension
                                                                     {
                                                                         MvsKernelResult = this.mvsKernelResult
                                                                     };

            // Pairs the processing result with the current document perspective.
            mvsProcessingResultSelectionExtension.ExtendedMvsProcessingResult = new ExtendedMvsProcessingResult(
                this.mvsProcessingResult,
                this.Context.DocumentContext.Perspective);

            return mvsProcessingResultSelectionExtension;
        }

        public override IObjectReference ERef
        {
            get { return this.objectReference.Value; }
        }

        /// <summary>
        /// Passes the modified observation and its Representation() to the base
        /// ReplaceDomainObject.
        /// </summary>
        public void UpdateStereoPair(ImageObservation modifiedImageObservation)
        {
            this.ReplaceDomainObject(modifiedImageObservation, modifiedImageObservation.Representation());
        }

        /// <summary>
        /// The base handling runs first, then the display values are rebuilt from the new object. A
        /// null newObject gives a null observation and leaves the reset values; a non-null object
        /// that is not an IImageObservation makes the cast throw.
        /// </summary>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);

            this.SetImageObservation((IImageObservation)newObject);
        }

        /// <summary>
        /// Empty strings and NaN mark values that could not be derived, so values from an earlier
        /// observation never remain when the new one lacks an image, panorama or usable position.
        /// </summary>
        private void Reset()
        {
            this.ImageName = string.Empty;
            this.StationName = string.Empty;

            this.PixelX = double.NaN;
            this.PixelY = double.NaN;

            this.ReprojectionError = double.NaN;

            this.HorizontalAngle = double.NaN;
            this.VerticalAngle = double.NaN;
        }

        /// <summary>
        /// Pixel position and panorama name are set even when the observation has no image. Station
        /// name, angles and reprojection error need the image.
        /// </summary>
        private void SetImageObservation(IImageObservation newImageObservation)
        {
            this.Reset();

            this.ImageObservation = newImageObservation;

            if (this.ImageObservation == null)
            {
                return;
            }

            this.PixelX = this.ImageObservation.Position.X;

            this.PixelY = this.ImageObservation.Position.Y;

            var panorama = this.ImageObservation.Panorama;

            // A panorama name takes precedence. The image name is used only when no non-empty
            // panorama name was set.
            if (panorama != null)
            {
                this.ImageName = panorama.Name;
            }

            var image = this.ImageObservation.Image;

            // Without an image, station name, angles and reprojection error keep their reset
            // values.
            if (image == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(this.ImageName))
            {
                this.ImageName = image.Name;
            }

            // Station name is the point id of the image's instrument setup, or empty when there is
            // none.
            this.StationName = image.InstrumentSetup != null ? image.InstrumentSetup.PointId() : string.Empty;

            //// ReSharper disable ImpureFunctionCallOnReadonlyValueTypeField
            var position = this.ImageObservation.Position;

            // Angles are computed only when no coordinate is NaN and the position is not the
            // origin. A position of (0, 0) has LengthSquared 0 and leaves both angles NaN.
            if (!position.IsPartialNaN && position.LengthSquared() > 0d)
            {
                // The returned vector holds the horizontal angle in X and the vertical angle in Y.
                var angles = image.GetPixelAngleMeasurements(new Math.Vector2D(this.PixelX, this.PixelY));

                this.HorizontalAngle = angles.X;
                this.VerticalAngle = angles.Y;
            }

            var reprojectionError = this.ImageObservation.ReprojectionError;

            // The reprojection error is stored as a vector and shown as its length. An error of
            // (3, 4) pixels becomes 5.
            this.ReprojectionError = reprojectionError.Length();
            //// ReSharper restore ImpureFunctionCallOnReadonlyValueTypeField
        }

        /// <summary>
        /// Returns null unless the group is a concrete ImageGroup with a stereo pair application.
        /// Otherwise the path is
        /// StereoPairs[IndexStereoPair].ImageObservations[IndexImageObservation], and the lambda
        /// reads both indexes through this.
        /// </summary>
        private IObjectReference GetStereoPairObjectReference()
        {
            var imageGroupTyped = this.ImageGroup as ImageGroup;

            if (imageGroupTyped == null || imageGroupTyped.StereoPairApplication == null)
            {
                return null;
            }

            return ObjectReference.Create<ImageGroup, IImageObservation>(
                imageGroupTyped,
                x => x.StereoPairApplication.StereoPairs[this.IndexStereoPair].ImageObservations[this.IndexImageObservation]);
        }

        /// <summary>
        /// Returns null unless the group is a concrete ImageGroup with an MVS application. The flag
        /// set at construction picks either the ground control point result list or the
        /// verification list, and both paths are indexed the same way as the stereo pair reference.
        /// </summary>
        private IObjectReference GetMvsObjectReference()
        {
            var imageGroupTyped = this.ImageGroup as ImageGroup;

            if (imageGroupTyped == null || imageGroupTyped.MvsApplication == null)
            {
                return null;
            }

            return ObjectReference.Create<ImageGroup, IImageObservation>(
                imageGroupTyped,
                x => this.isMvsApplicationGroundControlPoint
                         ? x.MvsApplication.GroundControlPointsResult[this.IndexStereoPair].ImageObservations[this.IndexImageObservation]
                         : x.MvsApplication.VerificationGroundControlPointsResult[this.IndexStereoPair].ImageObservations[this.IndexImageObservation]);
        }
    }
}
