/*
 * Presents one stereo pair of an image group as a flat grid row of position, error, quality and
 * reprojection values. SetStereoPair is the single place that loads a pair: both base constructors
 * call it, and so does OnReplaceDomainObject. It first clears all derived state through Reset,
 * then, only when the pair has a technical point, fills the date, data source, role and counts and
 * sets up lazy ExtendedPosition and ExtendedStereoPair wrappers built against the document
 * perspective. The constructor chosen decides which list ERef points into: the MVS result lists or
 * the stereo pair application. The warning that GetNotification returns exists only after
 * CheckTolerance has been called.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Alrinor.Sprout.Utility;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

using StereoPair = Alrinor.Sprout.Dom.Imaging.Applications.StereoPair;

#endregion

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed partial class StereoPairGridViewModel : CodeInfoGridViewModel, ISelectionExtensionProvider,
                                                          INotificationViewModel
    {
        /// <summary>
        /// True only when the MVS constructor got isGroundControlPoint true. The stereo pair
        /// application constructor leaves both MVS flags false, so CheckTolerance adds no warnings
        /// for those rows.
        /// </summary>
        private readonly bool isMvsApplicationGroundControlPoint;
        /// <summary>
        /// Set only by the three-argument-result constructor; GetSelectionExtension returns null
        /// unless both results are present.
        /// </summary>
        private readonly IMvsKernelResult mvsKernelResult;
        private readonly IMvsProcessingResult mvsProcessingResult;
        private readonly FastLazy<IObjectReference> objectReference;
        /// <summary>
        /// Reset sets these to FastLazy.Empty; the CodeInfo and CondensedAnnotations getters also
        /// fall back to an empty string when the field or its value is null.
        /// </summary>
        private FastLazy<string> codeInfo;
        private FastLazy<string> condensedAnnotations;
        /// <summary>
        /// DateTime.MinValue for pairs without a technical point.
        /// </summary>
        private DateTime dateTime;
        /// <summary>
        /// Both lazies stay null unless SetStereoPair found a technical point, so readers must go
        /// through the null-conditional private properties.
        /// </summary>
        private FastLazy<ExtendedPosition> extendedPosition;
        private FastLazy<ExtendedStereoPair> extendedStereoPair;
        /// <summary>
        /// Rebuilt on every CheckTolerance call; null before the first call and whenever no check
        /// failed.
        /// </summary>
        private Notification notification;
        private string dataSourceName;
        private readonly IImageGroup imageGroup;
        private readonly int index;
        private readonly string kind;
        private double meanReprojectionError;
        private int observationCount;
        private string pointRole;
        private readonly IEntity root;
        private IStereoPair stereoPair;
        private bool isMvsApplicationVerificationGroundControlPoint;

        /// <summary>
        /// A row of the image group's MVS result: a ground control point, else a verification point,
        /// at the index in that result list.
        /// </summary>
        public StereoPairGridViewModel(DomainItemViewModelContext context, IImageGroup imageGroup, IStereoPair stereoPair,
                                       int index, bool isGroundControlPoint)
          : base(context, (IDomainObject)stereoPair)
        {
            this.imageGroup = imageGroup;
            this.index = index;
            this.kind = string.Empty;
            // An as-cast, so Root is null when the image group is not an IEntity.
            root = imageGroup as IEntity;
            isMvsApplicationGroundControlPoint = isGroundControlPoint;
            // Exactly one of the two MVS flags is true for rows built this way.
            isMvsApplicationVerificationGroundControlPoint = !isGroundControlPoint;
            // ERef builds its reference on first read, so the lookup happens only when something
            // asks for it.
            objectReference = new FastLazy<IObjectReference>(CreateVerificationPointObjectReference);
            // Runs last so the readonly fields above are already set when the pair is loaded.
            SetStereoPair(stereoPair);
        }

        /// <summary>
        /// A row of the image group's stereo pair application, at the index in its stereo pairs.
        /// </summary>
        public StereoPairGridViewModel(DomainItemViewModelContext context, IImageGroup imageGroup, IStereoPairApplication stereoPairApplication,
                                       IStereoPair stereoPair, int index)
          : base(context, (IDomainObject)stereoPair)
        {
            this.imageGroup = imageGroup;
            this.index = index;
            this.kind = string.Empty;
            root = imageGroup as IEntity;
            // No MVS flag is set here, so both stay false and ERef points into the stereo pair
            // application list.
            objectReference = new FastLazy<IObjectReference>(CreatePointObjectReference);
            SetStereoPair(stereoPair);
        }

        /// <summary>
        /// Chains to the MVS constructor first, so the pair is already loaded before the null
        /// checks below throw ArgumentNullException for a missing result.
        /// </summary>
        public StereoPairGridViewModel(DomainItemViewModelContext context, IMvsProcessingResult mvsProcessingResult,
                                       IMvsKernelResult mvsKernelResult, IImageGroup imageGroup, IStereoPair stereoPair,
                                       int index, bool isGroundControlPoint)
          : this(context, imageGroup, stereoPair, index, isGroundControlPoint)
        {
            if (mvsProcessingResult == null)
                throw new ArgumentNullException(nameof(mvsProcessingResult));
            if (mvsKernelResult == null)
                throw new ArgumentNullException(nameof(mvsKernelResult));
            this.mvsProcessingResult = mvsProcessingResult;
            this.mvsKernelResult = mvsKernelResult;
        }

        /// <summary>
        /// These Cartesian, geographic and WGS84 getters read ExtendedPosition without a null
        /// check, so they need a pair with a technical point; the ordinate getters below return NaN
        /// instead.
        /// </summary>
        public double CartesianX => ExtendedPosition.CartesianX;

        public double CartesianY => ExtendedPosition.CartesianY;

        public double CartesianZ => ExtendedPosition.CartesianZ;

        public string CodeInfo => codeInfo?.Value ?? string.Empty;

        public string CondensedAnnotations => condensedAnnotations?.Value ?? string.Empty;

        public string DataSourceName
        {
            get => dataSourceName;
            private set => dataSourceName = value;
        }

        /// <summary>
        /// Returns DateTime.MinValue when the pair has no technical point, since Reset sets that
        /// and SetStereoPair stops early.
        /// </summary>
        public override DateTime DateTime => dateTime;

        public double EllipsoidalHeight => ExtendedPosition.EllipsoidalHeight;

        /// <summary>
        /// Null when the image group is not a concrete ImageGroup or the application that the
        /// reference points into is null.
        /// </summary>
        public override IObjectReference ERef => objectReference.Value;

        /// <summary>
        /// The four error getters return NaN when no extended stereo pair exists, that is, when the
        /// pair has no technical point.
        /// </summary>
        public double Error3D
        {
            get
            {
                var extendedStereoPair = ExtendedStereoPair;
                return extendedStereoPair == null ? double.NaN : extendedStereoPair.Error3D;
            }
        }

        public double ErrorFirstOrdinate
        {
            get
            {
                var extendedStereoPair = ExtendedStereoPair;
                return extendedStereoPair == null ? double.NaN : extendedStereoPair.ErrorFirstOrdinate;
            }
        }

        public double ErrorSecondOrdinate
        {
            get
            {
                var extendedStereoPair = ExtendedStereoPair;
                return extendedStereoPair == null ? double.NaN : extendedStereoPair.ErrorSecondOrdinate;
            }
        }

        public double ErrorThirdOrdinate
        {
            get
            {
                var extendedStereoPair = ExtendedStereoPair;
                return extendedStereoPair == null ? double.NaN : extendedStereoPair.ErrorThirdOrdinate;
            }
        }

        /// <summary>
        /// Parts are joined with no separator, so Code "A1" followed by CodeGroup "B" reads "A1B"
        /// and a filter text can match across field boundaries.
        /// </summary>
        public override string FilterName => base.FilterName + Code + CodeGroup + CodeDescription + CodeInfo +
            Attributes + CondensedAnnotations;

        /// <summary>
        /// FirstOrdinate, SecondOrdinate, ThirdOrdinate and the standard deviations return NaN when
        /// there is no extended position.
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                var extendedPosition = ExtendedPosition;
                return extendedPosition == null ? double.NaN : extendedPosition.FirstValue;
            }
        }

        public double GeoidSeparation => ExtendedPosition.GeoidSeparation;

        public IImageGroup ImageGroup => imageGroup;

        public int Index => index;

        public string Kind => kind;

        public double Latitude => ExtendedPosition.Latitude;

        public double Longitude => ExtendedPosition.Longitude;

        public double MeanReprojectionError
        {
            get => meanReprojectionError;
            private set => meanReprojectionError = value;
        }

        public int ObservationCount
        {
            get => observationCount;
            private set => observationCount = value;
        }

        public string PointRole
        {
            get => pointRole;
            private set => pointRole = value;
        }

        public double Quality1D
        {
            get
            {
                var extendedPosition = ExtendedPosition;
                // Any missing link in the chain gives NaN: no position, no quality object, or a
                // quality value that has no value.
                var extendedQuality = extendedPosition != null ? extendedPosition.Quality : null;
                var quality1D = extendedQuality != null ? extendedQuality.Quality1DLocalGridPosition : new
                double?();
                return !quality1D.HasValue ? double.NaN : quality1D.GetValueOrDefault();
            }
        }

        public double Quality2D
        {
            get
            {
                var extendedPosition = ExtendedPosition;
                var qualityAsObject = extendedPosition != null ? extendedPosition.Quality : null;
                var quality2D = qualityAsObject != null ? qualityAsObject.Quality2DLocalGridPosition : new
                double?();
                return !quality2D.HasValue ? double.NaN : quality2D.GetValueOrDefault();
            }
        }

        public double Quality3D
        {
            get
            {
                var extendedPosition = ExtendedPosition;
                var extendedQuality = extendedPosition != null ? extendedPosition.Quality : null;
                var quality3D = extendedQuality != null ? extendedQuality.Quality3DLocalGridPosition : new
                double?();
                return !quality3D.HasValue ? double.NaN : quality3D.GetValueOrDefault();
            }
        }

        public override IEntity Root => root;

        public double SecondOrdinate
        {
            get
            {
                var extendedPosition = ExtendedPosition;
                return extendedPosition == null ? double.NaN : extendedPosition.SecondValue;
            }
        }

        public double StandardDeviationFirstOrdinate
        {
            get
            {
                var extendedPosition = ExtendedPosition;
                return extendedPosition == null ? double.NaN : extendedPosition.StandardDeviationFirstValue;
            }
        }

        public double StandardDeviationSecondOrdinate
        {
            get
            {
                var extendedPosition = ExtendedPosition;
                return extendedPosition == null ? double.NaN : extendedPosition.StandardDeviationSecondValue;
            }
        }

        public double StandardDeviationThirdOrdinate
        {
            get
            {
                var extendedPosition = ExtendedPosition;
                return extendedPosition == null ? double.NaN : extendedPosition.StandardDeviationThirdValue;
            }
        }

        public IStereoPair StereoPair
        {
            get => stereoPair;
            private set => stereoPair = value;
        }

        public double ThirdOrdinate
        {
            get
            {
                var extendedPosition = ExtendedPosition;
                return extendedPosition == null ? double.NaN : extendedPosition.ThirdValue;
            }
        }

        public double WGS84CartesianX => ExtendedPosition.WGS84CartesianX;

        public double WGS84CartesianY => ExtendedPosition.WGS84CartesianY;

        public double WGS84CartesianZ => ExtendedPosition.WGS84CartesianZ;

        public double WGS84EllipsoidalHeight => ExtendedPosition.WGS84EllipsoidalHeight;

        public double WGS84Latitude => ExtendedPosition.WGS84Latitude;

        public double WGS84Longitude => ExtendedPosition.WGS84Longitude;

        /// <summary>
        /// Used by CheckTolerance to pick the verification thresholds and statistics.
        /// </summary>
        internal bool IsMvsApplicationVerificationGroundControlPoint
        {
            get => isMvsApplicationVerificationGroundControlPoint;
            private set => isMvsApplicationVerificationGroundControlPoint = value;
        }

        /// <summary>
        /// The null-conditional lets both wrappers return null after Reset without throwing.
        /// </summary>
        private ExtendedPosition ExtendedPosition => extendedPosition?.Value;

        private ExtendedStereoPair ExtendedStereoPair => extendedStereoPair?.Value;

        public void CheckTolerance()
        {
            // This goes through the null-tolerant property. The value is null unless SetStereoPair
            // created it, which happens only when the pair has a technical point.
            var extendedStereoPair = ExtendedStereoPair;
            // Thresholds come from the document's current imaging settings, read anew on each
            // call.
            var imagingSettings = Context.DocumentContext.ImagingSettings.Current;
            var tolerances = new List<string>();
            // Only verification points are checked against the individual RMS thresholds. The
            // else-if chain adds at most one message, the first exceeded in the order easting,
            // northing, height, so an easting error of 0.05 over a threshold of 0.03 hides a
            // height error that is also too large. NaN errors are skipped.
            if (IsMvsApplicationVerificationGroundControlPoint && extendedStereoPair != null)
            {
                if (!double.IsNaN(extendedStereoPair.ErrorEasting) && System.Math.Abs(extendedStereoPair.ErrorEasting) > imagingSettings.RMSEastingIndividualError)
                    tolerances.Add(Properties.Resources.EastingOutOfTolerance);
                else if (!double.IsNaN(extendedStereoPair.ErrorNorthing) && System.Math.Abs(extendedStereoPair.ErrorNorthing) > System.Math.Abs(imagingSettings.RMSNorthingIndividualError))
                    tolerances.Add(Properties.Resources.NorthingOutOfTolerance);
                else if (!double.IsNaN(extendedStereoPair.ErrorThirdOrdinate) && System.Math.Abs(extendedStereoPair.ErrorThirdOrdinate) > System.Math.Abs(imagingSettings.RMSHeightIndividualError))
                    tolerances.Add(Properties.Resources.HeightOutOfTolerance);
            }
            // MeanReprojectionError is NaN after Reset for pairs without a technical point, so
            // those pairs skip the reprojection check.
            if (!double.IsNaN(MeanReprojectionError))
            {
                double groundControlPointMedian = 0, groundControlPointDeviation = 0, verificationPointMedian = 0, verificationPointDeviation = 0;
                // Comparing with true treats a null image group, a null MVS application and a
                // false return the same way: the check is skipped.
                if ((ImageGroup?.MvsApplication?.ComputeMedianAndNormalizedMedianAbsoluteDeviationValues(out groundControlPointMedian, out groundControlPointDeviation, out verificationPointMedian,
                                out verificationPointDeviation)) == true)
                {
                    // A point is an outlier when its distance from the median is more than three
                    // deviations. With median 0.8 and deviation 0.1, a value of 1.2 gives 0.4 >
                    // 0.3 and warns, while 1.0 gives 0.2 and does not. Ground control points use
                    // the ground control statistics and verification points use their own.
                    if (isMvsApplicationGroundControlPoint && System.Math.Abs(MeanReprojectionError - groundControlPointMedian) > 3 * groundControlPointDeviation)
                        tolerances.Add(Properties.Resources.MeanReprojectionErrorOutOfTolerance);
                    else if (IsMvsApplicationVerificationGroundControlPoint && System.Math.Abs(MeanReprojectionError - verificationPointMedian) > 3 * verificationPointDeviation)
                        tolerances.Add(Properties.Resources.MeanReprojectionErrorOutOfTolerance);
                }
            }

            // Messages are joined one per line, so at most two lines result. A null value clears
            // any warning from an earlier call.
            notification = tolerances.Any() ? new Notification(string.Join(Environment.NewLine, tolerances),
                    NotificationKind.Warning) : null;
        }

        /// <summary>
        /// A new ExtendedMvsProcessingResult is built on each call against the perspective current
        /// at that moment.
        /// </summary>
        public object GetSelectionExtension()
        {
            if (mvsKernelResult != null && mvsProcessingResult != null)
            {
                var contract = new MvsProcessingResultSelectionExtension
                {
                    MvsKernelResult = mvsKernelResult,
                    ExtendedMvsProcessingResult = new ExtendedMvsProcessingResult(mvsProcessingResult, Context.DocumentContext.Perspective)
                };

                return contract;
            }
            return null;
        }

        public void UpdateStereoPair(StereoPair modifiedStereoPair)
        {
            // Passes the modified pair and its Representation() to the base replacement.
            ReplaceDomainObject(modifiedStereoPair, modifiedStereoPair.Representation());
        }

        Notification INotificationViewModel.GetNotification() => notification;

        /// <summary>
        /// The base handles the swap first, then SetStereoPair reloads every derived value from the
        /// new object; a new object that is not an IStereoPair fails the cast.
        /// </summary>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);

            SetStereoPair((IStereoPair)newObject);
        }

        /// <summary>
        /// Puts every derived value back to its "no technical point" default and detaches the data
        /// before a new pair is set.
        /// </summary>
        private void Reset()
        {
            DataSourceName = string.Empty;
            dateTime = DateTime.MinValue;
            codeInfo = FastLazy.Empty;
            condensedAnnotations = FastLazy.Empty;
            extendedPosition = null;
            extendedStereoPair = null;
            MeanReprojectionError = double.NaN;
            ObservationCount = 0;
            PointRole = string.Empty;

            SetData(null);
        }

        private void SetStereoPair(IStereoPair newStereoPair)
        {
            // Reset comes first so values from the previous pair do not survive when the new pair
            // lacks a technical point.
            Reset();
            StereoPair = newStereoPair;
            SetData((IDomainObject)StereoPair);
            // A null pair, or a pair without a technical point, stops here with the defaults from
            // Reset.
            if (StereoPair?.TechnicalPoint == null)
                return;

            dateTime = StereoPair.TechnicalPoint.DateTime;
            var technicalPoint = (ITechnicalPoint)StereoPair.TechnicalPoint;
            // Null, not empty, when the technical point has no data source.
            DataSourceName = technicalPoint.DataSource?.Name;
            PointRole = EnumTranslationProvider.GetTranslation(technicalPoint.PointRole);
            // Both wrappers are built on first read and take the document perspective at that
            // moment. The stereo pair wrapper reads the StereoPair property when it is evaluated,
            // not when it is set up.
            extendedPosition = new FastLazy<ExtendedPosition>(() => new ExtendedPosition(technicalPoint,
                                                                                         Context
                                                                                             .DocumentContext
                                                                                             .Perspective));
            extendedStereoPair = new FastLazy<ExtendedStereoPair>(() => new ExtendedStereoPair(StereoPair,
                                                                                               Context
                                                                                                   .DocumentContext
                                                                                                   .Perspective));
            MeanReprojectionError = StereoPair.MeanReprojectionError;
            // The count of image observations; it stays 0 for pairs that stopped early.
            ObservationCount = StereoPair.ImageObservations.Count;
        }

        /// <summary>
        /// The reference is an expression path into StereoPairApplication.StereoPairs at this row's
        /// Index. It is null when the image group is not a concrete ImageGroup or has no stereo
        /// pair application.
        /// </summary>
        private IObjectReference CreatePointObjectReference()
        {
            var imageGroup = ImageGroup as ImageGroup;
            return imageGroup?.StereoPairApplication == null ? null
                                                          : ObjectReference.Create(imageGroup,
                                                                                   _ => _.StereoPairApplication
                                                                                         .StereoPairs[Index]);
        }

        /// <summary>
        /// The flag picks GroundControlPointsResult or VerificationGroundControlPointsResult,
        /// indexed by Index. It returns null without a concrete ImageGroup or an MVS application.
        /// </summary>
        private IObjectReference CreateVerificationPointObjectReference()
        {
            var imageGroup = ImageGroup as ImageGroup;
            return imageGroup?.MvsApplication == null
                              ? null
                              : ObjectReference.Create(imageGroup,
                  _ => isMvsApplicationGroundControlPoint
                           ? _.MvsApplication.GroundControlPointsResult[Index]
                           : _.MvsApplication.VerificationGroundControlPointsResult[Index]);
        }
    }
}
