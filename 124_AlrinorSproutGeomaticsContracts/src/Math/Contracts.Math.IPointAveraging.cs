using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Geomatics.Contracts.Math
{
  /// <summary>
  /// Point averaging.
  /// </summary>
  public interface IPointAveraging
  {
    /// <summary>
    /// Gets or sets the coordinate conversion.
    /// </summary>
    Func<ICoordinateReferenceSystem, IAveragePoint, IPosition> CoordinateConversion { get; set; }

    /// <summary>
    /// Gets or sets the tolerance height.
    /// </summary>
    double ToleranceHeight { get; set; }

    /// <summary>
    /// Gets or sets the tolerance position.
    /// </summary>
    double TolerancePosition { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use fixed weights]. In this case variances are ignored
    /// </summary>
    bool UseFixedWeights { get; set; }

    /// <summary>
    /// Calculates the average position.
    /// </summary>
    /// <param name="technicalPoints">A collection of <see cref="ITechnicalPoint" />'s.</param>
    /// <param name="averagePosition">A position.</param>
    /// <param name="averagePoints">A collection of <see cref="IAveragePoint" />'s.</param>
    /// <returns></returns>
    bool CalculateAveragePosition(IEnumerable<ITechnicalPoint> technicalPoints,
      out IPosition averagePosition, out IList<IAveragePoint> averagePoints);

    /// <summary>
    /// Calculates the average position.
    /// </summary>
    /// <param name="gnssPositions">A collection of <see cref="IGNSSPosition"/>'s.</param>
    /// <param name="averagePosition">The average position.</param>
    /// <param name="averagePoints">A collection of <see cref="IAveragePoint" />'s.</param>
    /// <returns></returns>
    bool CalculateAveragePosition(IEnumerable<IGNSSPosition> gnssPositions,
      out IPosition averagePosition, out IList<IAveragePoint> averagePoints);

    /// <summary>
    /// Calculates the average position, times and flags.
    /// </summary>
    /// <param name="technicalPoints">A collection of <see cref="ITechnicalPoint" />'s.</param>
    /// <param name="averagePosition">A position.</param>
    /// <param name="averageDateTime">The average date and time.</param>
    /// <param name="averageDataSource">The average data source.</param>
    /// <param name="averagedPointFlags">The average point flags.</param>
    /// <param name="averagePoints">A collection of <see cref="IAveragePoint" />'s.</param>
    /// <returns></returns>
    bool CalculateAveragePosition(IEnumerable<ITechnicalPoint> technicalPoints,
      out IPosition averagePosition, out DateTime averageDateTime, out IDataSource averageDataSource,
      out TechnicalPointFlags averagedPointFlags, out IList<IAveragePoint> averagePoints);

    /// <summary>
    /// Calculates the average position.
    /// </summary>
    /// <param name="averagePoints">A collection of <see cref="IAveragePoint" />'s.</param>
    /// <param name="averagePosition">A position.</param>
    /// <returns></returns>
    bool CalculateAveragePosition(IList<IAveragePoint> averagePoints,
      out IPosition averagePosition);

    /// <summary>
    /// Calculates the average position, times and flags.
    /// </summary>
    /// <param name="averagePoints">A collection of <see cref="IAveragePoint" />'s.</param>
    /// <param name="averagePosition">The average position.</param>
    /// <param name="averageDateTime">The average date and time.</param>
    /// <param name="averageDataSource">The average data source.</param>
    /// <param name="averagedPointFlags">The average point flags.</param>
    /// <returns></returns>
    bool CalculateAveragePosition(IList<IAveragePoint> averagePoints,
      out IPosition averagePosition, out DateTime averageDateTime, out IDataSource averageDataSource,
      out TechnicalPointFlags averagedPointFlags);
  }
}
