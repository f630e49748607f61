using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
    public sealed partial class ImageObservationGridViewModel
    {
        /// <summary>
        /// A row of the mark-points grid: one image observation of a stereo pair's ground control point, shown with the
        /// point's representation in the document's perspective.
        /// </summary>
        public ImageObservationGridViewModel(DomainItemViewModelContext context, IImageGroup imageGroup, IStereoPair stereoPair,
                                             ITechnicalPoint technicalPoint, IImageObservation imageObservation, GroundControlPointKind groundControlPointKind)
            : this(context, technicalPoint, context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(technicalPoint))
        {
            this.imageGroup = imageGroup;
            this.stereoPair = stereoPair;
            this.imageObservation = imageObservation ?? throw new ArgumentNullException(nameof(imageObservation));
            this.groundControlPointKind = groundControlPointKind;
            this.groundControlPointKindEnumViewModel = new EnumViewModel(typeof(GroundControlPointKind), groundControlPointKind);
            this.acceptLinkedImageFlyoutCommand = new DelegateCommand(this.OnAcceptLinkedImage);
            this.acceptStereoPairFlyoutCommand = new DelegateCommand(this.OnAcceptStereoPairFlyout);
            this.linkedImages = new Lazy<IList<Image>>(() => context.DocumentContext.QueryCache.EntityToImage[(Alrinor.Sprout.Model.IEntity)technicalPoint].ToList());
            this.linkedImageFlyoutViewModel = new Lazy<LinkedImageFlyoutViewModel>(() => new LinkedImageFlyoutViewModel(context.DocumentContext, (Alrinor.Sprout.Model.IEntity)technicalPoint));
            this.stereoPairFlyoutViewModel = new Lazy<StereoPairFlyoutViewModel>(() => stereoPair == null ? null : new StereoPairFlyoutViewModel(context.DocumentContext, stereoPair));
            this.meanReprojectionErrorStatistics = new Lazy<(double, double, double, double)>(this.ComputeMeanReprojectionErrorStatistics);
        }

        private ImageObservationGridViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint, EntityRepresentation representation)
            : base(context, technicalPoint, representation.Label, representation.ImageKey, representation.ToolTip, technicalPoint.DateTime, null, context.DocumentContext.Perspective)
        {
        }

        /// <summary>
        /// Gets whether the observation is marked on its image (both pixel coordinates set).
        /// </summary>
        public bool IsMarked => this.ImageObservation != null && !this.ImageObservation.Position.IsPartialNaN;

        /// <summary>
        /// Median and normalized median absolute deviation of the mean reprojection errors: of the control points (first
        /// two) and of the check points (last two), from the image group's MVS application.
        /// </summary>
        private (double median, double normalizedMedianAbsoluteDeviation, double normalizedEasting, double normalizedNorthing) ComputeMeanReprojectionErrorStatistics()
        {
            var mvsApplication = this.imageGroup?.MvsApplication;
            if (mvsApplication == null
                || !mvsApplication.ComputeMedianAndNormalizedMedianAbsoluteDeviationValues(out var median, out var nmad, out var checkMedian, out var checkNmad))
            {
                return (double.NaN, double.NaN, double.NaN, double.NaN);
            }

            return (median, nmad, checkMedian, checkNmad);
        }
    }
}
