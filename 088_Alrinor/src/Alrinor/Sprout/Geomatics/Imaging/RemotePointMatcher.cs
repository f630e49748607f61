/*
 * Holds the configuration and shared state for matching one remote point automatically across
 * images, and carries static workers that run against matching and optimization contexts. The
 * constructor copies the caller's settings and repairs out-of-range values. It then widens or
 * narrows limits according to the image group's orientation and acquisition kind, and reads the
 * accuracy and matcher choices from application settings. TryMatch records each successful match
 * as a vote in a kd-tree keyed by the intersected position. CalculateForwardIntersection joins the
 * initial observations with the best automatic ones, then drops automatic ones from the end until
 * the intersection succeeds.
 */
using Alrinor.Sprout.Dom.Imaging;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace Alrinor.Sprout.Geomatics.Imaging
{
    using j;
    using System;
    using System.Collections;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geomatics.Contracts.Imaging;
    using NLog;

    using CoordinateSystems;
    using Alrinor.Sprout.Geometry.KdTree;
    using Alrinor.Sprout.Geometry.Shapes;


    internal sealed unsafe class RemotePointMatcher
    {
        /// <summary>
        /// Static and shared by every instance. It is not read anywhere in the code below.
        /// </summary>
        private static int roiOffset = 32;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private ForwardIntersectionResult result;

        private Position aprioriPosition;
        private bool completed;
        private bool undistorted;

        private int minKeyPointCount;
        private int minKeyPointMatchCount;
        private double defaultSearchRatio;
        private int minAutomaticImageObservations;
        private double searchScaleFactor;
        private double contrastThreshold;

        private int maxImages;
        private int maxImageObservationVotes;
        private double minDistance;
        private double maxDistance;
        private bool optimizeAccuracy;

        private MatcherKind matcherKind;

        private readonly RemotePoint remotePoint;
        private readonly IDataSource dataSource;
        /// <summary>
        /// Native container indexed in GetFeatureSource. It is not owned or freed here.
        /// </summary>
        private readonly std.lc* featureSources;

        private double scaleFactor;
        
        private readonly IList<IImageObservation> initialImageObservations;
        
        private readonly RemotePointMatcherSettings settings;

        private IImageObservation initialImageObservation;

        /// <summary>
        /// Filled by TryMatch, under a lock on the list itself, with observations that produced no
        /// position.
        /// </summary>
        private readonly List<IImageObservation> noneConvergedImageObservations;
        private string debugImageFolder;

        private int searchRadius;

        /// <summary>
        /// An unset field stays at bruteForce, the zero value. An unparsable configuration value
        /// selects hnsw.
        /// </summary>
        private enum MatcherKind
        {
            bruteForce,
            flann,
            hnsw
        }

        internal RemotePointMatcher (RemotePoint remotePoint, std.lc* featureSources,
            IList<IImageObservation> initialImageObservations,
            IDataSource dataSource, RemotePointMatcherSettings settings)
        {
            // Built-in defaults. Some of them are overridden below for TPS-oriented groups or for
            // aerial and oblique acquisitions.
            this.undistorted = false;

            this.minKeyPointCount = 3;
            this.minKeyPointMatchCount = 2;

            this.defaultSearchRatio = 0.03;
            
            this.minAutomaticImageObservations = 2;

            this.searchScaleFactor = 2.0;

            this.maxImages = 14;
            this.maxImageObservationVotes = 5;

            this.minDistance = 0.25;
            this.maxDistance = 20.0;

            this.optimizeAccuracy = true;
  
            this.remotePoint = remotePoint;
            this.dataSource = dataSource;
            this.featureSources = featureSources;

            this.scaleFactor = remotePoint.ScaleFactor;
            
            this.initialImageObservations = initialImageObservations;

            // Copies the settings, so that the corrections below (MaxAutomaticImageObservations,
            // MaxReprojectionError, MaxImages) never change the caller's object or the shared
            // Default instance.
            this.settings = settings != null ?
                new RemotePointMatcherSettings(settings) :
                new RemotePointMatcherSettings(RemotePointMatcherSettings.Default);

            this.noneConvergedImageObservations = new List<IImageObservation>();

            // A maximum below the minimum of 2 is replaced by the default of 4. For example, a
            // value of 1 becomes 4.
            if (this.settings.MaxAutomaticImageObservations <
                this.minAutomaticImageObservations)
            {
                this.settings.MaxAutomaticImageObservations =
                    RemotePointMatcherSettings.Default.MaxAutomaticImageObservations;
            }

            // NaN, infinite, zero and negative limits all fall back to the default of 2.5.
            if (double.IsNaN(this.settings.MaxReprojectionError) ||
                double.IsInfinity(this.settings.MaxReprojectionError) ||
                this.settings.MaxReprojectionError <= double.Epsilon)
            {
                this.settings.MaxReprojectionError =
                    RemotePointMatcherSettings.Default.MaxReprojectionError;
            }

            string remotePointDebuggingRootPath =
                remotePoint.RemotePointDebuggingLoggerPath;

            // When a debugging root path is set, each matcher writes to its own subfolder, named
            // from the local time down to seconds, which is created at once.
            if (!string.IsNullOrEmpty(remotePointDebuggingRootPath))
            {
                string sourceFolder =
                    Path.Combine(
                        remotePointDebuggingRootPath,
                        DateTime.Now.ToString(@"yyyy-MM-dd-HHmmss"));

                this.debugImageFolder = sourceFolder;

                Directory.CreateDirectory(sourceFolder);

                if (RemotePointMatcher.Logger.IsDebugEnabled)
                {
                    string debugImageFolder = this.debugImageFolder;
                    RemotePointMatcher.Logger.Debug(@"Remote point debugging logs {0}", debugImageFolder);
                }
            }

            // TPS-oriented groups get no distance or image-count cap, a reprojection limit of at
            // least 10 (2.5 becomes 10, 15 stays 15), and a wider search ratio.
            if (remotePoint.ImageGroup.IsTPSOrientated())
            {
                this.maxDistance = double.MaxValue;

                this.settings.MaxImages = int.MaxValue;

                // Same object as this.settings, so the assignment below changes the matcher's own
                // copy.
                var matcherSettings = this.settings;
                
                matcherSettings.MaxReprojectionError =
                    Math.Max(10.0, matcherSettings.MaxReprojectionError);

                this.defaultSearchRatio = 0.08;
            }
            else
            {
                AcquisitionKind acquisitionKind =
                    remotePoint.ImageGroup.AcquisitionKind();

                // Aerial and oblique images get a minimum distance of 1. The maximum is 120 for
                // oblique and 50 for aerial. Without an orientation result the search scale widens
                // from 2 to 3.
                if (acquisitionKind == AcquisitionKind.Aerial ||
                    acquisitionKind == AcquisitionKind.Oblique)
                {
                    if (!remotePoint.ImageGroup.HasOrientationResult())
                    {
                        this.searchScaleFactor = 3.0;
                    }

                    this.minDistance = 1.0;
                    this.maxDistance = (acquisitionKind == AcquisitionKind.Oblique) ?
                        120.0 : 50.0;
                }
            }
            
            // TryParse sets the out field to false on a missing or invalid value, so it is reset
            // to true here. Only a valid "false" turns accuracy optimization off.
            if (!bool.TryParse(
                ConfigurationManager.AppSettings[
                    "Sprout.Geomatics.Imaging.RemotePoint.OptimizeAccuracy"],
                out this.optimizeAccuracy))
            {
                this.optimizeAccuracy = true;
            }

            string matchKindValue =
                ConfigurationManager.AppSettings[
                    "Sprout.Geomatics.Imaging.RemotePoint.Matcher"];

            // A missing or empty value leaves the matcher kind unchanged. A value that is present
            // but unparsable falls back to hnsw.
            if (!string.IsNullOrEmpty(matchKindValue) &&
                !Enum.TryParse(matchKindValue, out this.matcherKind))
            {
                this.matcherKind = MatcherKind.hnsw;
            }

            if (RemotePointMatcher.Logger.IsDebugEnabled)
            {
                bool optimize = this.settings.Optimize;
                RemotePointMatcher.Logger.Debug(@"Optimize={0}", optimize);

                int maxAutomaticImageObservations =
                    this.settings.MaxAutomaticImageObservations;

                RemotePointMatcher.Logger.Debug(
                    @"MaxAutomaticImageObservations={0}", maxAutomaticImageObservations);

                bool estimateStandardDeviation = this.settings.EstimateStandardDeviation;

                RemotePointMatcher.Logger.Debug(@"EstimateStandardDeviation={0}",
                    estimateStandardDeviation);

                int maxImages = this.MaxImages;
                RemotePointMatcher.Logger.Debug(@"MaxImages={0}", maxImages);

                int maxImageObservationVotes = this.MaxImageObservationVotes;

                RemotePointMatcher.Logger.Debug(@"MaxImageObservationVotes={0}",
                    maxImageObservationVotes);

                double maxReprojectionError = this.settings.MaxReprojectionError;

                RemotePointMatcher.Logger.Debug(@"MaxReprojectionError={0}",
                    maxReprojectionError);

                // Same formula as SearchCorridor. For example, radius 16 with scale factor 2 gives
                // a corridor of 64.
                int searchCorridor =
                    (int) (this.searchRadius * 2.0 * this.searchScaleFactor);

                RemotePointMatcher.Logger.Debug(@"SearchCorridor={0}", searchCorridor);

                bool undistorted = this.undistorted;
                RemotePointMatcher.Logger.Debug(@"Undistorted={0}", undistorted);

                double scaleFactor = this.scaleFactor;
                RemotePointMatcher.Logger.Debug(@"ScaleFactor={0}", scaleFactor);

                double maxDistance = this.maxDistance;
                double minDistance = this.minDistance;

                RemotePointMatcher.Logger.Debug(
                    @"Min/MaxDistance={0}/{1}", minDistance, maxDistance);
            }
        }

        internal RemotePoint RemotePoint
        {
            get
            {
                return this.remotePoint;
            }
        }

        internal IDataSource DataSource
        {
            get
            {
                return this.dataSource;
            }
        }

        internal bool Optimize
        {
            get
            {
                bool optimize = this.settings.Optimize;
                GC.KeepAlive(this);
                return optimize;
            }
        }

        internal int MaxAutomaticImageObservations
        {
            get
            {
                int maxAutomaticImageObservations ;
                maxAutomaticImageObservations  = this.settings.MaxAutomaticImageObservations;
                GC.KeepAlive(this);
                return maxAutomaticImageObservations ;
            }
        }

        /// <summary>
        /// A value in settings overrides the built-in 14. For TPS-oriented groups the constructor
        /// sets it to int.MaxValue.
        /// </summary>
        internal int MaxImages
        {
            get
            {
                int maxImages;

                maxImages = this.settings.MaxImages != null ?
                this.settings.MaxImages.GetValueOrDefault() :
                this.maxImages;

                return maxImages;
            }
        }

        /// <summary>
        /// A value in settings overrides the built-in 5. TryMatch ends the run once one position
        /// holds more votes than this.
        /// </summary>
        internal int MaxImageObservationVotes
        {
            get
            {
                int maxImageObservationVotes;

                maxImageObservationVotes =
                this.settings.MaxImageObservationVotes != null ?
                this.settings.MaxImageObservationVotes.GetValueOrDefault() :
                this.maxImageObservationVotes;

                return maxImageObservationVotes;
            }
        }
        
        internal bool EstimateStandardDeviation
        {
            get
            {
                bool estimateStandardDeviation;
                estimateStandardDeviation = this.settings.EstimateStandardDeviation;
                GC.KeepAlive(this);
                return estimateStandardDeviation;
            }
        }

        internal int MinKeyPointCount
        {
            get
            {
                return this.minKeyPointCount;
            }
        }

        internal int MinKeyPointMatchCount
        {
            get
            {
                return this.minKeyPointMatchCount;
            }
        }
        
        internal double MaxReprojectionError
        {
            get
            {
                double maxReprojectionError;
                
                maxReprojectionError = this.settings.MaxReprojectionError;
                
                GC.KeepAlive(this);

                return maxReprojectionError;
            }
        }

        internal double MaxRelativeReprojectionError
        {
            get
            {
                double maxRelativeReprojectionError;
                maxRelativeReprojectionError = this.settings.MaxRelativeReprojectionError;
                GC.KeepAlive(this);
                return maxRelativeReprojectionError;
            }
        }

        /// <summary>
        /// Full width in pixels around the search radius, scaled by the search scale factor and
        /// truncated to an int.
        /// </summary>
        internal int SearchCorridor
        {
            get
            {
                return (int) (this.searchRadius * 2.0 * this.searchScaleFactor);
            }
        }

        internal bool Undistorted
        {
            get
            {
                return this.undistorted;
            }
        }

        internal double ContrastThreshold
        {
            get
            {
                return this.contrastThreshold;
            }
        }
        
        internal IList<IImageObservation> InitialImageObservations
        {
            get
            {
                return this.initialImageObservations;
            }
        }

        internal IImageObservation InitialImageObservation
        {
            get
            {
                return this.initialImageObservation;
            }
        }

        /// <summary>
        /// Indexes the native feature-source container with id and reads the
        /// RemotePointFeatureSource pointer stored in that slot.
        /// </summary>
        internal unsafe RemotePointFeatureSource* GetFeatureSource (std.bq* id)
        {
            RemotePointFeatureSource* result = *(RemotePointFeatureSource**)
                std.lc.operator_index(this.featureSources, id);

            GC.KeepAlive(this);

            return result;
        }

        internal IList<IImageObservation> NoneConvergedImageObservations
        {
            get
            {
                return this.noneConvergedImageObservations;
            }
        }

        internal double ScaleFactor
        {
            get
            {
                return this.scaleFactor;
            }
        }
        
        internal string DebugImageFolder
        {
            get
            {
                return this.debugImageFolder;
            }
        }
        
        internal Position AprioriPosition
        {
            get
            {
                return this.aprioriPosition;
            }

            set
            {
                this.aprioriPosition = value;
            }
        }
        
        internal bool Completed
        {
            get
            {
                return this.completed;
            }
            set
            {
                this.completed = value;
            }
        }
        
        /// <summary>
        /// Can run for several observations at once. The kd-tree and the non-converged list are
        /// each locked separately while they are updated.
        /// </summary>
        private static void TryMatch (MatchingContext ctx)
        {
            Alrinor.Sprout.Dom.Imaging.ImageObservation imageObservation = null;
            List<IImageObservation> set = null;
            
            // Skips all work once another worker has completed the context.
            if (ctx.IsCompleted)
            {
                return;
            }

            imageObservation = null;

            var position = TryMatch(ctx, out imageObservation);

            if (position != null)
            {
                // TryGetValue and Add must run under the same lock, so that concurrent votes for
                // one position end up in one list rather than two.
                lock (ctx.Kdtree)
                {
                    set = null;

                    if (!ctx.Kdtree.TryGetValue(position, ref set))
                    {
                        set = new List<IImageObservation>();

                        ctx.Kdtree.Add(position, set);
                    }

                    set.Add(imageObservation);

                    if (RemotePointMatcher.Logger.IsDebugEnabled)
                    {
                        RemotePointMatcher.Logger.Debug(@"Vote added #{0}, {1} {2} {3}, {4} (reprojection error={5})",
                            set.Count, position.X, position.Y, position.Z,
                            imageObservation.Image.Name, ctx.InitialImageObservation.ReprojectionError.Length());
                    }

                    // With the default limit of 5, the sixth vote for one position completes the
                    // context.
                    if (set.Count > ctx.MaxImageObservationVotes)
                    {
                        if (RemotePointMatcher.Logger.IsDebugEnabled)
                        {
                            RemotePointMatcher.Logger.Debug(@"Max. image observation votes {0} reached", set.Count);
                        }

                        ctx.Completed();
                    }
                    else if (ctx.AprioriPosition == null)
                    {
                        // Fixes the a-priori position only when this position has at least three
                        // votes and the tree holds no other position.
                        if (set.Count >= 3 && ctx.Kdtree.Count == 1)
                        {
                            ctx.AprioriPosition = position;

                            if (RemotePointMatcher.Logger.IsDebugEnabled)
                            {
                                RemotePointMatcher.Logger.Debug(@"Apriori position determined {0}", ctx.AprioriPosition);
                            }
                        }
                    }
                }
            }
            else if (imageObservation != null)
            {
                lock (ctx.NoneConvergedImageObservations)
                {
                    ctx.NoneConvergedImageObservations.Add(imageObservation);
                }
            }
        }

        /// <summary>
        /// Re-runs the intersection for the context's observations, starting from its position.
        /// Only a successful result reports the likelihood and the averaged reprojection error back
        /// to the context.
        /// </summary>
        private static void TryOptimize (OptimizationContext ctx)
        {
            var rp = ctx.RemotePoint;
            var dataSource = ctx.DataSource;
            var list = ctx.ImageObservations;

            double likelihood = 0.0;
            
            Vector2D averagedReprojectionError = default(Vector2D);

            var maxAccuracy3D = ctx.RemotePoint.MaxAccuracy3D;

            var result =
                rp.TryCalculate(list, dataSource, ctx.Position,
                    maxAccuracy3D, true, true,
                    out likelihood, out averagedReprojectionError);

            if (result == ForwardIntersectionResult.Succeeded)
            {
                ctx.Completed(likelihood, averagedReprojectionError);
            }
        }

        /// <summary>
        /// Replaces the caller's list through the ref parameter with a new list: the initial
        /// observations first, then the automatic ones. Because of this order, trimming from the
        /// end removes only automatic observations.
        /// </summary>
        private ForwardIntersectionResult CalculateForwardIntersection (IPosition position,
            ref List<IImageObservation> imageObservations,
            out List<IImageObservation> automaticImageObservations,
            out double accuracy, out Vector2D averagedReprojectionError)
        {

            int maxImageObservations = this.settings.MaxAutomaticImageObservations;
            GC.KeepAlive(this);

            // Takes the first MaxAutomaticImageObservations candidates in OrderByReprojectionError
            // order as the automatic set.
            var sortedList =
                imageObservations.OrderByReprojectionError();

            automaticImageObservations = new
                List<IImageObservation>(sortedList.Take(maxImageObservations));

            var oldCound = this.initialImageObservations.Count;
            // workingList and imageObservations name the same new list.
            List<IImageObservation> workingList = imageObservations =
                new List<IImageObservation>(
                    automaticImageObservations.Count + oldCound);

            workingList.AddRange(this.initialImageObservations);

            imageObservations.AddRange(automaticImageObservations);

            var solutionType = remotePoint.MaxAccuracy3D;
            
            var evaluateStandardDeviation =
                this.settings.EstimateStandardDeviation;

            GC.KeepAlive(this);
            
            var result = this.remotePoint.TryCalculate(imageObservations,
                    this.dataSource, position, solutionType, true,
                    evaluateStandardDeviation, out accuracy,
                    out averagedReprojectionError);

            if (result != ForwardIntersectionResult.Succeeded)
            {
                // After a failure, the last observation is removed and the calculation retried,
                // until it succeeds, only the initial ones are left, or three remain. For example,
                // 2 initial plus 4 automatic gives 6. Failures trim this to 5, then 4, then 3,
                // where the loop stops.
                while (imageObservations.Count > oldCound && imageObservations.Count > 3)
                {
                    // Keeps the automatic output list in step with the trimmed working list.
                    automaticImageObservations.Remove(imageObservations[imageObservations.Count - 1]);

                    imageObservations.RemoveAt(imageObservations.Count - 1);

                    result = this.remotePoint.TryCalculate(imageObservations,
                        this.dataSource, position, solutionType, true,
                        this.settings.EstimateStandardDeviation, out accuracy,
                        out averagedReprojectionError);

                    if (result == ForwardIntersectionResult.Succeeded)
                    {
                        break;
                    }
                }
            }

            GC.KeepAlive(this);

            return result;
        }
    }
}
