using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Modularity;
using Alrinor.Sprout.Utility;
using System.Collections;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Imaging
{
    /// <summary>
    /// Repeatedly compute the averaged reprojection error for an image observation subset with decreasing count.
    /// </summary>
    internal sealed class OptimizationContext
    {
        /// <summary>
        /// One context holds one candidate subset of observations together with its resulting
        /// accuracy and error.
        /// </summary>
        private readonly RemotePointMatcher matcher;
        private readonly IPosition position;
        /// <summary>
        /// This keeps the caller's list instance rather than a copy, so outside changes to it show
        /// here.
        /// </summary>
        private readonly List<IImageObservation> imageObservations;
        private readonly List<IImageObservation> automaticImageObservations;
        private readonly List<OptimizationContext> results;

        private double accuracy;
        private Vector2D averagedReprojectionError;

        internal OptimizationContext(RemotePointMatcher matcher, IPosition position, List<IImageObservation> imageObservations)
        {
            // Collection expression creating an empty list.
            results = [];

            this.matcher = matcher;
            this.position = position;
            this.imageObservations = imageObservations;
            // This is a separate copy ordered by reprojection error, so reordering it leaves
            // imageObservations unchanged.
            automaticImageObservations = new List<IImageObservation>(imageObservations.OrderByReprojectionError());
        }

        internal RemotePoint RemotePoint => matcher.RemotePoint;

        internal IDataSource DataSource => matcher.DataSource;

        internal IEnumerable<OptimizationContext> Results => results;

        /// <summary>
        /// Gets the <see cref="IImageObservation"/> list that represents the subset of image observations.
        /// </summary>
        internal List<IImageObservation> ImageObservations => imageObservations;

        /// <summary>
        /// Gets the <see cref="IImageObservation"/> list that represents solely the automatic image observations of the <see cref="RemotePoint"/> to optimize.
        /// </summary>
        internal List<IImageObservation> AutomaticImageObservations => automaticImageObservations;

        internal IPosition Position => position;

        internal double Accuracy => accuracy;

        /// <summary>
        /// This stays at its default value until Completed has been called.
        /// </summary>
        internal Vector2D AveragedReprojectionError => averagedReprojectionError;

        /// <summary>
        /// Optimization complete.
        /// </summary>
        internal void Completed(double resultingAccuracy, Vector2D resultingAveragedReprojectionError)
        {
            // The lock makes the two result fields and the list entry change together when several
            // threads complete at once.
            lock (results)
            {
                accuracy = resultingAccuracy;
                averagedReprojectionError = resultingAveragedReprojectionError;
                // Each call adds another entry, so calling Completed twice records this context
                // twice.
                results.Add(this);
            }
        }
    }
}
