using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Geomatics.Contracts.Tps
{
  /// <summary>
  /// Provides method to calculate MeasureForesight.
  /// </summary>
  public interface IMeasureForesight
  {
    /// <summary>
    /// Tries to calculate traverse foresight measurements.
    /// </summary>
    /// <returns></returns>
    bool TryCalculate();

    /// <summary>
    /// Tries to calculate traverse foresight measurements.
    /// </summary>
    /// <returns></returns>
    bool TryCalculate(ObservationKind observationKind);
  }

  /// <summary>
  /// The observation options.
  /// </summary>
  public enum ObservationKind
  {
    /// <summary>
    /// Undefined observation.
    /// </summary>
    Undefined = 0,

    /// <summary>
    /// Measure faceOne.
    /// </summary>
    One = 1,

    /// <summary>
    /// Measure faceOne and faceTwo.
    /// </summary>
    OneAndTwo = 2
  }
}
