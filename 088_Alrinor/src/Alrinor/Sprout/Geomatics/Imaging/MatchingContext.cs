/*
 * Per-point view of a shared RemotePointMatcher: nearly every property forwards to the matcher, so
 * tuning values, the apriori position and the completion flag are shared by all contexts built on
 * one matcher. The constructor derives a context from a root by taking over the root's matcher,
 * initial observations, kd-tree, descriptor matcher and initial feature source, and only asks the
 * matcher for a new feature source for the given id. Completed sets the matcher's flag that
 * IsCompleted reads, so one context finishing marks every context sharing that matcher as done.
 * Create makes a new ImageObservation from an existing one, copying its image, panorama, active
 * state, position, reprojection error and kind.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Imaging.Native;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Modularity;
using Alrinor.Sprout.Utility;
using NetVips;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Imaging
{
    /// <summary>
    /// Represents the <see cref="MatchingContext"/> for one point.
    /// </summary>
    internal sealed class MatchingContext
    {
        private readonly RemotePointMatcher matcher;
        private readonly IList<IImageObservation> initialImageObservations;
        private readonly IImageObservation initialImageObservation;
        /// <summary>
        /// Spatial index whose payload per point is a list of image observations; it is taken over
        /// from the root context.
        /// </summary>
        private readonly Point3KdTree<List<IImageObservation>> kdtree;

        /// <summary>
        /// Raw native pointers; none of this class's members allocate or free what they point to.
        /// </summary>
        private unsafe DescriptorMatcher* descriptorMatcher;
        private unsafe RemotePointFeatureSource* initialFeatureSource;
        private unsafe RemotePointFeatureSource* featureSource;

        /// <summary>
        /// Every field except the feature source comes from the root, so derived contexts share one
        /// descriptor matcher, one kd-tree and one set of initial observations.
        /// </summary>
        internal unsafe MatchingContext(MatchingContext root, std.id_t* id)
        {
            matcher = root.matcher;
            initialImageObservations = root.initialImageObservations;
            initialImageObservation = root.initialImageObservation;
            kdtree = root.kdtree;
            descriptorMatcher = root.descriptorMatcher;
            initialFeatureSource = root.initialFeatureSource;
            // The only per-context resource: a feature source the matcher hands out for this id.
            featureSource = matcher.GetFeatureSource(id);
        }

        internal Int32 MinKeyPointCount => matcher.MinKeyPointCount;

        internal Int32 MinKeyPointMatchCount => matcher.MinKeyPointMatchCount;

        internal Int32 MaxImageObservationVotes => matcher.MaxImageObservationVotes;

        internal Double MaxReprojectionError => matcher.MaxReprojectionError;

        internal Double MaxRelativeReprojectionError => matcher.MaxRelativeReprojectionError;

        internal Int32 SearchCorridor => matcher.SearchCorridor;

        internal Boolean Undistorted => matcher.Undistorted;

        internal Double ContrastThreshold => matcher.ContrastThreshold;

        internal Point3KdTree<List<IImageObservation>> Kdtree => kdtree;

        internal RemotePoint RemotePoint => matcher.RemotePoint;

        internal IDataSource DataSource => matcher.DataSource;

        internal Double ScaleFactor => matcher.ScaleFactor;

        internal IList<IImageObservation> InitialImageObservations => initialImageObservations;

        internal IImageObservation InitialImageObservation => initialImageObservation;

        internal IList<IImageObservation> NoneConvergedImageObservations => matcher.NoneConvergedImageObservations;

        /// <summary>
        /// Both accessors go to the matcher, so a value set through one context is what every other
        /// context sharing the matcher then reads.
        /// </summary>
        internal Position AprioriPosition
        {
            get => matcher.AprioriPosition;
            set => matcher.AprioriPosition = value;
        }

        internal unsafe DescriptorMatcher* DescriptorMatcher => descriptorMatcher;

        internal unsafe RemotePointFeatureSource* FeatureSource => featureSource;

        internal unsafe RemotePointFeatureSource* InitialFeatureSource => initialFeatureSource;

        internal String? DebugImageFolder => matcher.DebugImageFolder;

        internal Boolean IsCompleted => matcher.Completed;

        /// <summary>
        /// Sets the flag on the shared matcher rather than on this context, so IsCompleted turns
        /// true for all contexts built on it.
        /// </summary>
        internal void Completed()
        {
            matcher.Completed = true;
        }

        /// <summary>
        /// Builds a new observation by copying seven properties one by one; any other property of
        /// the new object keeps whatever the ImageObservation constructor gives it.
        /// </summary>
        private static ImageObservation Create(IImageObservation other)
        {
            Vector2D reprojectionError, position;
            var copy = new ImageObservation();

            copy.Image = other.Image;
            copy.Panorama = other.Panorama;
            copy.IsActive = other.IsActive;
            // Position and reprojection error pass through locals before being assigned to the
            // copy.
            position = other.Position;
            copy.Position = position;
            reprojectionError = other.ReprojectionError;
            copy.ReprojectionError = reprojectionError;
            copy.ImageObservationKind = other.ImageObservationKind;

            return copy;
        }
    }
}
