/*
 * Holds the view settings of a ground control point wizard, gathers the images and the technical
 * points behind its control and check points, and fills an information area with statistics.
 * GetEntities and UpdateStatistics both read ImageGroupViewModel and its MvsApplication.
 * GetEntities resolves both point lists through GetTechnicalPoint. UpdateStatistics runs
 * GetStatistics once for control points and once for check points; the not-used and not-marked
 * sets are shared by both calls, while each call returns its own sets for one-image and
 * two-or-more-image points. TryProjectPoint back-projects a point into an image only when that
 * observation has neither a marked nor a projected position.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.Misc;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Logger = NLog.Logger;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public partial class GroundControlPointsWizardContext : DocumentContext.DocumentContext
    {
        private readonly Lazy<DomainItemViewModelContext> domainItemViewModelContext;
        private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;

        private readonly WizardInformationAreaViewModel wizardInformationAreaViewModel;
        /// <summary>
        /// Shared by every instance of the class. It is created in the static constructor with both
        /// its initial and maximum count equal to Environment.ProcessorCount, so on an 8-core
        /// machine at most 8 holders can be inside at once, provided callers wait before work and
        /// release after it.
        /// </summary>
        private static readonly SemaphoreSlim maxConcurentImageTasksSemaphore;
        /// <summary>
        /// These backing fields are plain storage: the property setters below only assign and raise
        /// no change notification.
        /// </summary>
        private bool filterByBackProjection;
        private ImagesFilterMode imagesGraphicalViewFilterMode;
        private double magnifierRadius;
        private double magnifierZoomLevel;
        private bool orderByReprojectionError;
        private string searchText;
        private bool sortByDistanceToPoint;

        public static SemaphoreSlim MaxConcurentImageTasksSemaphore
        {
            get
            {
                return maxConcurentImageTasksSemaphore;
            }
        }

        public bool FilterByBackProjection
        {
            get
            {
                return filterByBackProjection;
            }
            set
            {
                filterByBackProjection = value;
            }
        }

        public ImagesFilterMode ImagesGraphicalViewFilterMode
        {
            get
            {
                return imagesGraphicalViewFilterMode;
            }
            set
            {
                imagesGraphicalViewFilterMode = value;
            }
        }

        public double MagnifierRadius
        {
            get
            {
                return magnifierRadius;
            }
            set
            {
                magnifierRadius = value;
            }
        }

        public double MagnifierZoomLevel
        {
            get
            {
                return magnifierZoomLevel;
            }
            set
            {
                magnifierZoomLevel = value;
            }
        }

        public bool OrderByReprojectionError
        {
            get
            {
                return orderByReprojectionError;
            }
            set
            {
                orderByReprojectionError = value;
            }
        }

        public string SearchText
        {
            get
            {
                return searchText;
            }
            set
            {
                searchText = value;
            }
        }

        public bool SortByDistanceToPoint
        {
            get
            {
                return sortByDistanceToPoint;
            }
            set
            {
                sortByDistanceToPoint = value;
            }
        }

        public override ISettingGovernor<UnitSettings> UnitSettings => unitSettings.Value;

        public bool UseInvertedColorsMagnifier { get; set; }

        public bool UseMagnifier { get; set; }

        internal DomainItemViewModelContext DomainItemViewModelContext
        {
            get { return domainItemViewModelContext.Value; }
        }

        internal bool ExecuteBundleAdjustmentOperation { get; set; }

        internal ForwardIntersection ForwardIntersection { get; }

        internal ImageGroupViewModel ImageGroupViewModel { get; }

        internal string LastSelectedTechnicalPointId { get; set; }

        internal PredefinedLayers PredefinedLayers { get; set; }

        /// <summary>
        /// Returns an empty set when there is no ImageGroupViewModel. Otherwise it holds images
        /// first, then control points, then check points, with entries that cannot be resolved left
        /// out.
        /// </summary>
        internal IEnumerable<IEntity> GetEntities()
        {
            var entities = new EntitySet<IEntity>();

            if (ImageGroupViewModel == null) return entities;

            // An image entry may be a raw Image or an ImageViewModel wrapping one in BoxedObject.
            // Any other entry yields null, and WhereNotNull drops it.
            entities.AddRange(ImageGroupViewModel.Images.Select(i => i as Image ?? (i as ImageViewModel)?.BoxedObject as Image).WhereNotNull());

            if (ImageGroupViewModel.MvsApplication != null)
            {
                if (ImageGroupViewModel.MvsApplication.GroundControlPoints != null)
                    entities.AddRange(ImageGroupViewModel.MvsApplication.GroundControlPoints.Select(GetTechnicalPoint).WhereNotNull());

                if (ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints != null)
                    entities.AddRange(ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints.Select(GetTechnicalPoint).WhereNotNull());
            }

            return entities;
        }

        /// <summary>
        /// Returns true only when this call produced a projection. Null inputs, a missing point
        /// position or grid position, an image without a camera pose, or a failed intersection all
        /// return false.
        /// </summary>
        internal bool TryProjectPoint(ImageObservationGridViewModel imageObservationGridViewModel)
        {
            var forwardIntersection = ForwardIntersection;

            if (forwardIntersection == null || imageObservationGridViewModel == null) return false;

            var imageObservation = imageObservationGridViewModel.ImageObservation;

            if (imageObservation == null) return false;

            if (imageObservationGridViewModel.TechnicalPoint?.Position == null) return false;

            if (imageObservationGridViewModel.LocalGridPosition == null) return false;

            var position = imageObservationGridViewModel.ProjectedPosition;

            // An observation that already has a projected position returns false here, so it is
            // neither projected again nor reported as newly projected.
            if (!position.IsNaN) return false;

            position = imageObservation.Position;

            // An observation that is already marked keeps its measured position and is not
            // projected.
            if (!position.IsNaN) return false;

            var cameraPose = imageObservationGridViewModel.Image.InstrumentSetup as ICameraPose;

            if (cameraPose == null) return false;

            var attitude = cameraPose.Attitude;

            // A pose whose attitude equals the identity matrix is rejected before any projection
            // is attempted.
            if (attitude.Equals(Matrix4D.Identity)) return false;

            var vector = new Vector2D();

            // On failure ProjectedPosition stays untouched and therefore still NaN, so the final
            // check returns false.
            if (forwardIntersection.TryProjectPoint(imageObservationGridViewModel.Image, imageObservationGridViewModel.TechnicalPoint.DataSource, imageObservationGridViewModel.LocalGridPosition, out vector))
            {
                imageObservationGridViewModel.ProjectedPosition = vector;
            }

            position = imageObservationGridViewModel.ProjectedPosition;

            return !position.IsNaN;
        }

        /// <summary>
        /// Clears the information area before rebuilding it. The oriented-image line is always
        /// present, and the point lines are added only when an MvsApplication exists.
        /// </summary>
        internal void UpdateStatistics()
        {
            if (wizardInformationAreaViewModel == null) return;

            wizardInformationAreaViewModel.Clear();

                var statistics = new Dictionary<string, object>
                                 {
                                     { Resources.Wizard_GroundControlPoints_Statistics_OrientatedImages_Header, string.Format(60520.ToSproutResourceString(), this.ImageGroupViewModel.OrientedImageCount, this.ImageGroupViewModel.Images.Count()) }
                                 };

            if (this.ImageGroupViewModel.MvsApplication != null)
            {
                // These two sets collect ids from both the control-point and the check-point
                // calls. A name listed under not marked or not used can therefore come from either
                // list.
                var notMarkedPoints = new HashSet<string>();
                var notUsedPoints = new HashSet<string>();

                HashSet<string> groundControlPointsOnOnlyOneImage;
                HashSet<string> groundControlPointsOnAtLeastTwoImages;

                GetStatistics(this.ImageGroupViewModel.MvsApplication.GroundControlPoints, notUsedPoints, notMarkedPoints, out groundControlPointsOnOnlyOneImage, out groundControlPointsOnAtLeastTwoImages);

                // The count is the one-image ids plus the two-or-more-image ids. For example, 2
                // plus 3 gives "5". Points that are not used or not marked are excluded, and when
                // both sets are empty the 53940 resource string is shown instead of a number.
                statistics.Add(Resources.Wizard_GroundControlPoints_Statistics_ControlPoints_Header, groundControlPointsOnOnlyOneImage.Count > 0 || groundControlPointsOnAtLeastTwoImages.Count > 0 ? (groundControlPointsOnOnlyOneImage.Count + groundControlPointsOnAtLeastTwoImages.Count).ToString(CultureInfo.InvariantCulture) : 53940.ToSproutResourceString());

                HashSet<string> checkPointsOnOnlyOneImage;
                HashSet<string> checkPointsOnAtLeastTwoImages;

                GetStatistics(this.ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints, notUsedPoints, notMarkedPoints, out checkPointsOnOnlyOneImage, out checkPointsOnAtLeastTwoImages);

                statistics.Add(Resources.Wizard_GroundControlPoints_Statistics_CheckPoints_Header, checkPointsOnOnlyOneImage.Count > 0 || checkPointsOnAtLeastTwoImages.Count > 0 ? (checkPointsOnOnlyOneImage.Count + checkPointsOnAtLeastTwoImages.Count).ToString(CultureInfo.InvariantCulture) : 53940.ToSproutResourceString());
                // Names are ordered with NaturalStringComparer, so "P2" comes before "P10", and
                // joined with the 31700 resource string as separator.
                statistics.Add(Resources.Wizard_GroundControlPoints_Statistics_NotMarkedPoints_Header, notMarkedPoints.Count <= 0 ? 53940.ToSproutResourceString() : string.Join(31700.ToSproutResourceString(), notMarkedPoints.OrderBy(n => n, NaturalStringComparer.DefaultInstance)));
                statistics.Add(Resources.Wizard_GroundControlPoints_Statistics_NotUsedPoints_Header, notUsedPoints.Count <= 0 ? 53940.ToSproutResourceString() : string.Join(31700.ToSproutResourceString(), notUsedPoints.OrderBy(n => n, NaturalStringComparer.DefaultInstance)));

                StringBuilder sb;

                sb = new StringBuilder();

                if (groundControlPointsOnOnlyOneImage.Count > 0 || checkPointsOnOnlyOneImage.Count > 0)
                {
                    // Control and check point ids marked on one image only are merged into one
                    // naturally sorted list for a single warning line.
                    sb.AppendLine(string.Format(Resources.Wizard_GroundControlPoints_Statistics_Audit_MarkedOnOneImageOnly, string.Join(31700.ToSproutResourceString(), groundControlPointsOnOnlyOneImage.Concat(checkPointsOnOnlyOneImage).OrderBy(n => n, NaturalStringComparer.DefaultInstance))));
                }

                // Warns when only 1 or 2 control points are marked on at least two images. It also
                // warns when no control point and no check point reaches two images. With 0 such
                // control points but 4 such check points, neither branch is true and no warning is
                // added.
                if ((groundControlPointsOnAtLeastTwoImages.Count > 0 && groundControlPointsOnAtLeastTwoImages.Count < 3) || (checkPointsOnAtLeastTwoImages.Count == 0 && groundControlPointsOnAtLeastTwoImages.Count == 0))
                {
                    sb.AppendLine(Resources.Wizard_GroundControlPoints_Statistics_Audit_AtLeastThreeControlPointsMustBeUsed);
                }

                // The warning entry is added only if at least one warning line was appended.
                if (sb.Length > 0)
                {
                    statistics.Add(Resources.Wizard_GroundControlPoints_Statistics_Warning_Header, sb.ToString());
                }
            }

            wizardInformationAreaViewModel.SetInformation(statistics);
        }

        /// <summary>
        /// Takes object so it can be passed straight to Select. The cast to IStereoPair is a direct
        /// cast, so the argument is expected to be an IStereoPair or null. A
        /// TechnicalPointViewModel is unwrapped through BoxedObject, and anything else yields null.
        /// </summary>
        private static TechnicalPoint GetTechnicalPoint(object sp)
        {
            var isp = ((IStereoPair)sp)?.TechnicalPoint;

            if (isp == null) return null;

            var tp = isp as TechnicalPoint;

            if (tp != null) return tp;

            var tpvm = isp as TechnicalPointViewModel;

            return tpvm != null ? tpvm.BoxedObject as TechnicalPoint : null;
        }

        /// <summary>
        /// The out sets are always created first, even for a null or empty list, so callers can
        /// read their Count without checks. Sets drop duplicate ids, but an id appearing in several
        /// pairs can land in more than one set.
        /// </summary>
        private void GetStatistics(IList<IStereoPair> stereoPairs, ISet<string> notUsedPoints, ISet<string> notMarkedPoints, out HashSet<string> markedOnlyOnOneImage, out HashSet<string> markedOnAtleastTwoImages)
        {
            markedOnAtleastTwoImages = new HashSet<string>();
            markedOnlyOnOneImage = new HashSet<string>();

            if (stereoPairs == null || stereoPairs.Count == 0) return;

            foreach (var stereoPair in stereoPairs)
            {
                var pointId = stereoPair.TechnicalPoint?.PointId();

                // Pairs without a usable id are ignored entirely and counted nowhere.
                if (string.IsNullOrEmpty(pointId)) continue;

                // A single deactivated observation classes the whole point as not used, however
                // many of its other observations are marked.
                if (stereoPair.ImageObservations.Any(io => io.IsActive == false))
                {
                    notUsedPoints.Add(pointId);

                    continue;
                }

                // When this switch is reached every observation is active, so this counts the
                // observations with a position. For example, three observations with two marked
                // places the id in the two-or-more set.
                switch (stereoPair.ImageObservations.Count(io => io.IsActive && !io.Position.IsNaN))
                {
                    case 0:
                        notMarkedPoints.Add(pointId);
                        break;
                    case 1:
                        markedOnlyOnOneImage.Add(pointId);
                        break;
                    default:
                        markedOnAtleastTwoImages.Add(pointId);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs once before first use of the type, so every wizard context shares the same
        /// semaphore.
        /// </summary>
        static GroundControlPointsWizardContext()
        {
            maxConcurentImageTasksSemaphore = new SemaphoreSlim(Environment.ProcessorCount, Environment.ProcessorCount);
        }
    }
}
