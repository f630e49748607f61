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
    OneAndTwo = 2,
    // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
    ByFace_I = 3,
    ByFace_II = 4,
    Direct = 5,
    Distance = 6,
    DoubleCentre = 7,
    Dual = 8,
    FaceOne = 9,
    FaceTwo = 10,
    HorizontalAngle = 11,
    Independent = 12,
    Indirect = 13,
    None = 14,
    NotAssigned = 15,
    RelativeHeight = 16,
    VerticalAngle = 17
  }
}
