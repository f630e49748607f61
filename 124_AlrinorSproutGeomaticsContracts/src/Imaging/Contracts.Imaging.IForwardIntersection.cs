using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Contracts.Imaging
{
  /// <summary>
  /// Forward intersection algorithm
  /// </summary>
  public interface IForwardIntersection
  {
    /// <summary>
    /// Defines the maximum 3D accuracy
    /// </summary>
    double MaxAccuracy3D { get; set; }

    /// <summary>
    /// Tries to calculate a remote point.
    /// </summary>
    /// <param name="stereoPair">The <see cref="IStereoPair"/> to be used.</param>
    /// <param name="accuracy">The accuracy.</param>
    /// <returns></returns>
    ForwardIntersectionResult TryCalculate(IStereoPair stereoPair, out double accuracy);

    /// <summary>
    /// Tries to calculate a remote point.
    /// </summary>
    /// <param name="imageObservations">The <see cref="IImageObservation"/>'s..</param>
    /// <param name="dataSource">The data source.</param>
    /// <param name="position">The position.</param>
    /// <param name="accuracy">The accuracy.</param>
    /// <returns></returns>
    ForwardIntersectionResult TryCalculate(IEnumerable<IImageObservation> imageObservations, IDataSource dataSource, IPosition position, out double accuracy);

    /// <summary>
    /// Tries to calculate a remote point.
    /// </summary>
    /// <param name="imageGroup">The <see cref="IImageGroup"/>.</param>
    /// <param name="stereoPairs">The stereo pairs.</param>
    /// <returns></returns>
    bool TryCalculateFromImageFeatures(IImageGroup imageGroup, out List<StereoPair> stereoPairs);

    /// <summary>
    /// Tries to project a position into an image.
    /// </summary>
    /// <param name="image">The <see cref="IImage"/>.</param>
    /// <param name="dataSource">The data source.</param>
    /// <param name="position">The position to be projected.</param>
    /// <param name="pixel">The pixel output.</param>
    /// <returns></returns>
    bool TryProjectPoint(IImage image, IDataSource dataSource, IPosition position, out Vector2D pixel);
  }

  /// <summary>
  /// Forward intersection result.
  /// </summary>
  public enum ForwardIntersectionResult
  {
    /// <summary>
    /// Unknown.
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Success.
    /// </summary>
    Success = 1,
    /// <summary>
    /// Wrong input.
    /// </summary>
    WrongInput = 2,
    /// <summary>
    /// No convergence.
    /// </summary>
    NoConvergence = 3,
    /// <summary>
    /// Divergence in least squares.
    /// </summary>
    Divergence = 4,
    /// <summary>
    /// Rays are parallel.
    /// </summary>
    ParallelRays = 5,
    /// <summary>
    /// Bad eccentricity in image position. 
    /// </summary>
    BadEccentricity = 6,
    /// <summary>
    /// Point is behind camera.
    /// </summary>
    PointBehindCamera = 7,
    /// <summary>
    /// Point has large reprojection.
    /// </summary>
    PointLargeReprojection = 8,
    /// <summary>
    /// Homogeneous coordinates are wrong.
    /// </summary>
    WrongHomogeneousCoordinates = 9,
    /// <summary>
    /// Outside tolerance.
    /// </summary>
    OutsideTolerance = 10,
    /// <summary>
    /// Filtering failure.
    /// </summary>
    FilteringFailure = 11,
    /// <summary>
    /// Position estimation failure.
    /// </summary>
    PositionEstimationFailure = 12,
    /// <summary>
    /// Precision check failure.
    /// </summary>
    PrecisionCheckFailure = 13,
    /// <summary>
    /// Forward intersection failure.
    /// </summary>
    ForwardIntersectionFailure = 14,
    /// <summary>
    /// Matching failure.
    /// </summary>
    MatchingFailure = 15

  }
}
