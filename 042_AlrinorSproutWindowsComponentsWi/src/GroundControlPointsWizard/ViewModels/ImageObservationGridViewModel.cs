/*
 * Presents one image observation of a ground control point as a grid row: its pixel position, the
 * control point error of its stereo pair split by coordinate order, and tolerances taken from the
 * document's imaging settings or from cached reprojection statistics. Editing the pixel position
 * writes straight back to the image observation and raises change notifications for the dependent
 * counts. CheckTolerance compares each available delta with its tolerance and stores a warning
 * notification, which GetNotification returns, so it has to run again after the data changes. Each
 * flyout is opened by setting its flag and activating its lazily created view model, and closed by
 * clearing the flag and deactivating that view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// UI representation of a ground control point image observation
    /// </summary>
    public sealed partial class ImageObservationGridViewModel : ExtendedTechnicalPointGridViewModel, INotificationViewModel
    {
        #region Private members

        // INotificationViewModel
        private Notification notification;

        //Commands
        private readonly ICommand acceptLinkedImageFlyoutCommand;
        /// <summary>
        /// Read-only command exposed for accepting the stereo pair flyout; OnAcceptStereoPairFlyout
        /// below performs the close-and-deactivate step for this flyout.
        /// </summary>
        private readonly ICommand acceptStereoPairFlyoutCommand;
        private readonly EnumViewModel groundControlPointKindEnumViewModel;
        private readonly IImageGroup imageGroup;
        private readonly IImageObservation imageObservation;
        private readonly IStereoPair stereoPair;
        /// <summary>
        /// Flyout view models and linked images are wrapped in Lazy so they are only built when the
        /// grid or a flyout first reads them.
        /// </summary>
        private readonly Lazy<LinkedImageFlyoutViewModel> linkedImageFlyoutViewModel;
        private readonly Lazy<IList<Image>> linkedImages;
        /// <summary>
        /// Reprojection error statistics, computed once on first read by
        /// ToleranceMeanReprojectionError and then reused for every later tolerance check.
        /// </summary>
        private readonly Lazy<(double median, double normalizedMedianAbsoluteDeviation, double normalizedEasting, double normalizedNorthing)> meanReprojectionErrorStatistics;
        private readonly Lazy<StereoPairFlyoutViewModel> stereoPairFlyoutViewModel;
        /// <summary>
        /// Backing field for SelectedGroundControlPointKind; the tolerance properties and
        /// CheckTolerance branch on this value.
        /// </summary>
        private GroundControlPointKind groundControlPointKind;
        private bool isLinkedImagesFlyoutOpen;
        private bool isStereoPairFlyoutOpen;
        private Vector2D projectedPosition;
        /// <summary>
        /// Cached selection; when null, the getter falls back to the first linked image.
        /// </summary>
        private IImage selectedLinkedImage;
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the accept LinkedImageFlyout command.
        /// </summary>
        public ICommand AcceptLinkedImageFlyoutCommand
        {
            get { return acceptLinkedImageFlyoutCommand; }
        }

        /// <summary>
        /// Gets the accept stereo pair flyout command.
        /// </summary>
        public ICommand AcceptStereoPairFlyoutCommand
        {
            get { return acceptStereoPairFlyoutCommand; }
        }

        /// <summary>
        /// Gets the number of valid image observations.
        /// </summary>
        public int CountValidImageObservations
        {
            get
            {
                // Counts observations whose position has no NaN component, so a partly entered
                // position does not count; with no stereo pair the result is 0.
                return StereoPair?.ImageObservations.Count(o => !o.Position.IsPartialNaN) ?? 0;
            }
        }

        /// <summary>
        /// Gets the Euclidean distance between the stereoscopic measurement and the computed position.
        /// </summary>
        public double Delta3D
        {
            get
            {
                if (StereoPair == null)
                {
                    return Double.NaN;
                }

                // ControlPointError is a 3D vector, and its length is the full spatial difference,
                // e.g. (3, 4, 0) gives 5.
                var delta = StereoPair.ControlPointError;
                return delta.Length();
            }
        }

        /// <summary>
        /// Gets the delta between the value entered and the created point for the first value in the coordinate order.
        /// </summary>
        public double DeltaFirstValue
        {
            get
            {
                var coordinateOrder = CoordinateOrder;
                // The grid shows the horizontal deltas in the user's coordinate order: in
                // EastingNorthing order the first column takes the error's Y component, and in
                // NorthingEasting order it takes X. Any other order yields NaN.
                if (coordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    return StereoPair != null ? StereoPair.ControlPointError.Y : Double.NaN;
                }
                else if (coordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    return StereoPair != null ? StereoPair.ControlPointError.X : Double.NaN;
                }

                return Double.NaN;
            }
        }

        /// <summary>
        /// Gets the delta between the value entered and the created point for the orthometric height.
        /// </summary>
        public double DeltaOrthometricHeight
        {
            get
            {
                // Z component of the control point error, or NaN when there is no stereo pair.
                return StereoPair?.ControlPointError.Z ?? Double.NaN;
            }
        }

        /// <summary>
        /// Gets the delta between the value entered and the created point for the second value in the coordinate order.
        /// </summary>
        public double DeltaSecondValue
        {
            get
            {
                var coordinateOrder = CoordinateOrder;
                // Mirror of DeltaFirstValue: EastingNorthing maps to X and NorthingEasting maps to
                // Y, so the two columns always show different components.
                if (coordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    return StereoPair != null ? StereoPair.ControlPointError.X : Double.NaN;
                }
                else if (coordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    return StereoPair != null ? StereoPair.ControlPointError.Y : Double.NaN;
                }

                return Double.NaN;
            }
        }

        /// <summary>
        /// Gets the ground control point kind enum view model.
        /// </summary>
        public EnumViewModel GroundControlPointKindEnumViewModel
        {
            get { return groundControlPointKindEnumViewModel; }
        }

        /// <summary>
        /// Gets whether the stereo pair has at least one valid image observation or not.
        /// </summary>
        public bool HasImageObservations
        {
            // True only when at least one stereo pair observation has a position free of NaN;
            // false when there is no stereo pair.
            get { return this.CountValidImageObservations > 0; }
        }

        /// <summary>
        /// Gets whether there are any linked images
        /// </summary>
        public bool HasLinkedImages => linkedImages?.Value?.Count > 0;


        /// <summary>
        /// Gets the image.
        /// </summary>
        public IImage Image
        {
            // Reads through ImageObservation and does not check it for null.
            get { return this.ImageObservation.Image; }
        }

        /// <summary>
        /// Gets the image group.
        /// </summary>
        public IImageGroup ImageGroup
        {
            get { return imageGroup; }
        }

        /// <summary>
        /// Gets the image observation.
        /// </summary>
        public IImageObservation ImageObservation
        {
            get { return imageObservation; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [LinkedImageFlyout is open].
        /// </summary>
        public bool IsLinkedImagesFlyoutOpen
        {
            get
            {
                return this.isLinkedImagesFlyoutOpen;
            }
            set
            {
                // The early return prevents duplicate change notifications when the flag is set to
                // the value it already has.
                if (this.isLinkedImagesFlyoutOpen == value)
                {
                    return;
                }

                this.isLinkedImagesFlyoutOpen = value;
                this.NotifyOfPropertyChange(() => this.IsLinkedImagesFlyoutOpen);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [StereoPairFlyout is open].
        /// </summary>
        public bool IsStereoPairFlyoutOpen
        {
            get
            {
                return this.isStereoPairFlyoutOpen;
            }
            set
            {
                if (this.isStereoPairFlyoutOpen == value)
                {
                    return;
                }

                this.isStereoPairFlyoutOpen = value;
                this.NotifyOfPropertyChange(() => this.IsStereoPairFlyoutOpen);
            }
        }

        /// <summary>
        /// Gets the LinkedImageFlyout view model.
        /// </summary>
        public LinkedImageFlyoutViewModel LinkedImageFlyoutViewModel
        {
            get
            {
                // Reading this property builds the flyout view model on first access.
                return this.linkedImageFlyoutViewModel?.Value;
            }
        }

        /// <summary>
        /// Gets the linked images of this ground control point
        /// </summary>
        public IList<Image> LinkedImages => this.linkedImages?.Value;

        /// <summary>
        /// Gets or sets the x-pixel value.
        /// </summary>
        public double PixelX
        {
            get
            {
                var imageObservation = this.ImageObservation;
                if (imageObservation == null)
                {
                    return Double.NaN;
                }

                // NaN signals "no observation" to the grid instead of a real pixel coordinate.
                return imageObservation.Position.X;
            }
            set
            {
                var imageObservation = this.ImageObservation;
                if (imageObservation == null)
                {
                    return;
                }

                // Near-equal values are ignored, so rounding noise from the editor neither
                // rewrites the position nor raises notifications.
                if (MathPrecision.AlmostEqual(imageObservation.Position.X, value))
                {
                    return;
                }

                // Position is replaced as a whole vector and the Y coordinate is kept.
                imageObservation.Position = new Vector2D(value, imageObservation.Position.Y);

                this.NotifyOfPropertyChange(() => this.PixelX);
                // Setting a coordinate to or from NaN can change whether a position counts as
                // valid, so the count and the flag are re-announced along with the pixel value.
                this.NotifyOfPropertyChange(() => this.CountValidImageObservations);
                this.NotifyOfPropertyChange(() => this.HasImageObservations);
            }
        }

        /// <summary>
        /// Gets or sets the y-pixel value.
        /// </summary>
        public double PixelY
        {
            get
            {
                var imageObservation = this.ImageObservation;
                if (imageObservation == null)
                {
                    return Double.NaN;
                }

                return imageObservation.Position.Y;
            }
            set
            {
                var imageObservation = this.ImageObservation;
                if (imageObservation == null)
                {
                    return;
                }

                if (MathPrecision.AlmostEqual(imageObservation.Position.Y, value))
                {
                    return;
                }

                // Same pattern as PixelX: a new vector is built that keeps the current X.
                imageObservation.Position = new Vector2D(imageObservation.Position.X, value);

                this.NotifyOfPropertyChange(() => this.PixelY);
                this.NotifyOfPropertyChange(() => this.CountValidImageObservations);
                this.NotifyOfPropertyChange(() => this.HasImageObservations);
            }
        }

        /// <summary>
        /// Gets / sets the computed position.
        /// </summary>
        public Vector2D ProjectedPosition
        {
            get { return this.projectedPosition; }
            set
            {
                // Only changes that are more than almost equal are stored and announced.
                if (!Vector2D.AlmostEqual(this.projectedPosition, value))
                {
                    this.projectedPosition = value;
                    this.NotifyOfPropertyChange(() => this.ProjectedPosition);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected ground control point kind.
        /// </summary>
        public GroundControlPointKind SelectedGroundControlPointKind
        {
            get { return this.groundControlPointKind; }
            set
            {
                if (this.groundControlPointKind == value)
                {
                    return;
                }

                // The observation is marked active for every kind except None. This is written to
                // the observation before the local field changes.
                this.ImageObservation.IsActive = value != GroundControlPointKind.None;

                this.groundControlPointKind = value;
                this.NotifyOfPropertyChange(() => this.SelectedGroundControlPointKind);
            }
        }

        /// <summary>
        /// Gets or sets the selected LinkedImage.
        /// </summary>
        public IImage SelectedLinkedImage
        {
            // The first read with no selection caches the first linked image. If there are no
            // linked images it stays null, and the next read tries again.
            get => this.selectedLinkedImage ?? (this.selectedLinkedImage = this.LinkedImages?.FirstOrDefault());
            set
            {
                // Reference comparison, so a different instance that represents the same image
                // still counts as a change.
                if (ReferenceEquals(this.selectedLinkedImage, value))
                {
                    return;
                }

                this.selectedLinkedImage = value;
                this.NotifyOfPropertyChange(() => SelectedLinkedImage);
            }
        }

        /// <summary>
        /// Gets the stereo pair.
        /// </summary>
        public IStereoPair StereoPair
        {
            get { return this.stereoPair; }
        }

        /// <summary>
        /// Gets the StereoPairFlyout view model.
        /// </summary>
        public StereoPairFlyoutViewModel StereoPairFlyoutViewModel
        {
            get
            {
                return this.stereoPairFlyoutViewModel?.Value;
            }
        }

        /// <summary>
        /// Gets the tolerance for the values entered in the coordinate grid.
        /// </summary>
        /// <value>
        /// The tolerance for the value entered in the coordinate grid.
        /// </value>
        public double ToleranceDeltaFirstValue
        {
            get
            {
                // Coordinate tolerances apply only to verification points; every other kind gets
                // NaN, and a comparison against NaN is always false.
                if (this.SelectedGroundControlPointKind != GroundControlPointKind.VerificationGroundControlPoint)
                {
                    return Double.NaN;
                }

                var coordinateOrder = this.CoordinateOrder;
                if (coordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    // A missing context, document context, settings or current settings object
                    // gives NaN rather than an exception.
                    return this.Context?.DocumentContext?.ImagingSettings?.Current?.RMSEastingIndividualError ?? Double.NaN;
                }
                else if (coordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    return this.Context?.DocumentContext?.ImagingSettings?.Current?.RMSNorthingIndividualError ?? Double.NaN;
                }

                return Double.NaN;
            }
        }

        /// <summary>
        /// Gets the tolerance for the values entered in the coordinate grid.
        /// </summary>
        /// <value>
        /// The tolerance for the value entered in the coordinate grid.
        /// </value>
        public double ToleranceDeltaOrthometricHeight
        {
            get
            {
                if (this.SelectedGroundControlPointKind != GroundControlPointKind.VerificationGroundControlPoint)
                {
                    return Double.NaN;
                }

                var imagingSettings = this.Context?.DocumentContext?.ImagingSettings?.Current;
                // Height uses one tolerance regardless of coordinate order.
                return imagingSettings?.RMSHeightIndividualError ?? Double.NaN;
            }
        }

        /// <summary>
        /// Gets the tolerance for the values entered in the coordinate grid.
        /// </summary>
        /// <value>
        /// The tolerance for the value entered in the coordinate grid.
        /// </value>
        public double ToleranceDeltaSecondValue
        {
            get
            {
                if (this.SelectedGroundControlPointKind != GroundControlPointKind.VerificationGroundControlPoint)
                {
                    return Double.NaN;
                }

                var coordinateOrder = this.CoordinateOrder;
                if (coordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    // The second column takes the tolerance of the other horizontal axis: northing
                    // for EastingNorthing and easting for NorthingEasting.
                    return this.Context?.DocumentContext?.ImagingSettings?.Current?.RMSNorthingIndividualError ?? Double.NaN;
                }
                else if (coordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    return this.Context?.DocumentContext?.ImagingSettings?.Current?.RMSEastingIndividualError ?? Double.NaN;
                }

                return Double.NaN;
            }
        }

        /// <summary>
        /// Tolerance for the stereo pair's mean reprojection error, chosen by point kind. Any kind
        /// other than the two handled below gives NaN, and CheckTolerance then skips the check.
        /// </summary>
        public double ToleranceMeanReprojectionError
        {
            get
            {
                var pointKind = this.SelectedGroundControlPointKind;
                if (pointKind == GroundControlPointKind.VerificationGroundControlPoint)
                {
                    // Verification points use |3 · normalizedNorthing + normalizedEasting|; for
                    // example, 0.2 and 0.5 give 1.1. Reading Value computes the statistics the
                    // first time.
                    return System.Math.Abs(3 * this.meanReprojectionErrorStatistics.Value.normalizedNorthing + this.meanReprojectionErrorStatistics.Value.normalizedEasting);
                }
                else if (pointKind == GroundControlPointKind.GroundControlPoint)
                {
                    // Control points use |3 · normalized MAD + median|; for example, a median of
                    // 0.5 and an NMAD of 0.2 give 1.1.
                    return System.Math.Abs(3 * this.meanReprojectionErrorStatistics.Value.normalizedMedianAbsoluteDeviation + this.meanReprojectionErrorStatistics.Value.median);
                }

                return Double.NaN;
            }
        }
        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Opens the linkedImage.
        /// </summary>
        public void OpenLinkedImage()
        {
            // The flag is raised before activation so the bound flyout opens before its view model
            // activates.
            this.IsLinkedImagesFlyoutOpen = true;

            ((IActivate)this.LinkedImageFlyoutViewModel)?.Activate();
        }

        /// <summary>
        /// Opens the stereo pair flyout.
        /// </summary>
        public void OpenStereoPairFlyout()
        {
            // Same order as OpenLinkedImage: open the flyout, then activate its lazily built view
            // model.
            this.IsStereoPairFlyoutOpen = true;

            ((IActivate)this.StereoPairFlyoutViewModel)?.Activate();
        }

        /// <summary>
        /// Sets the position.
        /// </summary>
        /// <param name="position">The position.</param>
        public void SetPosition(Vector2D position)
        {
            // Unlike the PixelX/PixelY setters, both coordinates are replaced with no
            // near-equality check, and all four dependent properties are always announced.
            this.ImageObservation.Position = position;
            this.NotifyOfPropertyChange(() => this.PixelX);
            this.NotifyOfPropertyChange(() => this.PixelY);
            this.NotifyOfPropertyChange(() => this.CountValidImageObservations);
            this.NotifyOfPropertyChange(() => this.HasImageObservations);
        }

        #endregion Public methods

        #region INotificationViewModel

        /// <summary>
        /// Returns whatever the last CheckTolerance call stored; it is null until then or when
        /// nothing exceeded its tolerance.
        /// </summary>
        Notification INotificationViewModel.GetNotification()
        {
            return this.notification;
        }
        #endregion INotificationViewModel

        #region Internal methods

        internal void CheckTolerance()
        {
            // Messages are collected so that several violations end up in one notification, joined
            // with new lines.
            var notificationMessages = new List<string>();

            // Without a stereo pair there are no deltas, so the notification is cleared.
            if (this.StereoPair != null)
            {
                // Coordinate checks run only for verification points; the reprojection check below
                // applies to every kind.
                if (this.SelectedGroundControlPointKind == GroundControlPointKind.VerificationGroundControlPoint)
                {
                    // DeltaFirstValue
                    if (!Double.IsNaN(this.DeltaFirstValue))
                    {
                        // The absolute value is used, so negative and positive deltas are treated
                        // alike. A NaN tolerance never triggers, because the comparison is false.
                        if (System.Math.Abs(this.DeltaFirstValue) > this.ToleranceDeltaFirstValue)
                        {
                            // The message names the axis shown in the first column, matching the
                            // mapping in ToleranceDeltaFirstValue.
                            notificationMessages.Add(this.CoordinateOrder == CoordinateOrder.EastingNorthing ? Resources.EastingOutOfTolerance : Resources.NorthingOutOfTolerance);
                        }
                    }

                    // DeltaSecondValue
                    if (!Double.IsNaN(this.DeltaSecondValue))
                    {
                        if (System.Math.Abs(this.DeltaSecondValue) > this.ToleranceDeltaSecondValue)
                        {
                            // Axis names are swapped relative to the first column, following
                            // ToleranceDeltaSecondValue.
                            notificationMessages.Add(this.CoordinateOrder == CoordinateOrder.EastingNorthing ? Resources.NorthingOutOfTolerance : Resources.EastingOutOfTolerance);
                        }
                    }

                    // DeltaOrthometricHeight
                    if (!Double.IsNaN(this.DeltaOrthometricHeight))
                    {
                        if (System.Math.Abs(this.DeltaOrthometricHeight) > this.ToleranceDeltaOrthometricHeight)
                        {
                            notificationMessages.Add(Resources.HeightOutOfTolerance);
                        }
                    }
                }

                // Mean re-projection error
                if (!Double.IsNaN(this.StereoPair.MeanReprojectionError) && !Double.IsNaN(this.ToleranceMeanReprojectionError))
                {
                    if (System.Math.Abs(this.StereoPair.MeanReprojectionError) > this.ToleranceMeanReprojectionError)
                    {
                        // For example, a mean error of 1.3 against a tolerance of 1.1 adds this
                        // warning.
                        notificationMessages.Add(Resources.MeanReprojectionErrorOutOfTolerance);
                    }
                }
            }

            // The notification is always overwritten, so a clean check removes an earlier warning.
            this.notification = notificationMessages.Any() ? new Notification(String.Join(Environment.NewLine, notificationMessages), NotificationKind.Warning) : null;
        }

        #endregion Internal methods

        #region Private methods

        private void OnAcceptLinkedImage(object sender)
        {
            // The flyout is closed first, whether or not a view model is available.
            this.IsLinkedImagesFlyoutOpen = false;

            // Reading the property may create the lazy view model even if the flyout was never
            // opened.
            var linkedImageFlyoutViewModel = this.LinkedImageFlyoutViewModel;
            if (linkedImageFlyoutViewModel == null)
            {
                return;
            }

            ((IDeactivate)linkedImageFlyoutViewModel).Deactivate(true);
        }

        private void OnAcceptStereoPairFlyout(object sender)
        {
            // Mirrors OnAcceptLinkedImage: close the flyout, then deactivate and close its view
            // model.
            this.IsStereoPairFlyoutOpen = false;

            var stereoPairFlyoutViewModel = this.StereoPairFlyoutViewModel;
            if (stereoPairFlyoutViewModel == null)
            {
                return;
            }

            ((IDeactivate)stereoPairFlyoutViewModel).Deactivate(true);
        }
        #endregion Private methods
    }
}
