using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Geomatics.Contracts.Imaging
{
  /// <summary>
  /// Remote point algorithm.
  /// </summary>
  public interface IRemotePoint : IForwardIntersection
  {
    /// <summary>
    /// Defines the <see cref="RemotePointCalculationMode"/>.
    /// </summary>
    RemotePointCalculationMode CalculationMode { get; set; }

    /// <summary>
    /// Sets the <see cref="IImageGroup"/>.
    /// </summary>
    /// <param name="imageGroup">The <see cref="IImageGroup"/>.</param>
    /// <param name="queryCache">The data source query cache.</param>
    void SetImageGroup(IImageGroup imageGroup, IQueryCache queryCache);

    /// <summary>
    /// Tries to calculate a remote point.
    /// </summary>
    /// <param name="imageObservations">The <see cref="IImageObservation"/>'s..</param>
    /// <param name="dataSource">The data source.</param>
    /// <param name="position">The position.</param>
    /// <param name="accuracy">The accuracy.</param>
    /// <param name="automaticImageObservations">The automatic <see cref="IImageObservation"/>'s.</param>
    /// <returns></returns>
    ForwardIntersectionResult TryCalculate(IEnumerable<IImageObservation> imageObservations, IDataSource dataSource, IPosition position, out double accuracy, out List<IImageObservation> automaticImageObservations);
  }

  /// <summary>
  /// Defines the calculation mode of the remote point calculation.
  /// </summary>
  public enum RemotePointCalculationMode
  {
    /// <summary>
    /// Undefined.
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// Default.
    /// </summary>
    Default = 1,
    /// <summary>
    /// Includes automatic image observations.
    /// </summary>
    IncludeAutomaticImageObservations = 2,
    /// <summary>
    /// Uses forward intersection.
    /// </summary>
    ForwardIntersection = 3,
    // Name that 032 (Alrinor.Sprout.Windows.Components.Imaging) uses: the refined geometric calculation, its first mode.
    RefinedGeometric = 4,
    // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
    Calculate = 5,
    XYZ = 6,
    Xx = 7
  }
}
