using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Geomatics.Contracts.Math
{
  /// <summary>
  /// Setup calculation
  /// </summary>
  public interface ISetupCalculation
  {
    /// <summary>
    /// Tries the calculation.
    /// </summary>
    /// <param name="tpsInstrumentSetup">The TPS instrument setup.</param>
    /// <param name="isPositionSolutionValid">if set to <c>true</c> then position is valid.</param>
    /// <param name="isHeightSolutionValid">if set to <c>true</c> then height is valid.</param>
    /// <returns></returns>
    bool TryCalculate(ref ITPSInstrumentSetup tpsInstrumentSetup, out bool isPositionSolutionValid,
      out bool isHeightSolutionValid);

    /// <summary>
    /// Tries the calculation.
    /// </summary>
    /// <param name="tpsInstrumentSetup">The TPS instrument setup.</param>
    /// <param name="tolerancePosition">The tolerance position.</param>
    /// <param name="toleranceHeight">Height of the tolerance.</param>
    /// <param name="isPositionSolutionValid">if set to <c>true</c> then position is valid.</param>
    /// <param name="isHeightSolutionValid">if set to <c>true</c> then height is valid.</param>
    /// <returns></returns>
    bool TryCalculate(ref ITPSInstrumentSetup tpsInstrumentSetup, double tolerancePosition, double toleranceHeight, out bool isPositionSolutionValid,
      out bool isHeightSolutionValid);

    /// <summary>
    /// Tries the calculation.
    /// </summary>
    /// <param name="tpsInstrumentSetup">The TPS instrument setup.</param>
    /// <param name="localGridTPSInstrumentSetupPosition">The local grid TPS instrument setup position.</param>
    /// <param name="tpsSetupObservationsPosition">The TPS setup observations position in regards to correct focal instance.</param>
    /// <param name="tpsSetupObservationsHeight">The TPS setup observations height in regards to the correct focal instance.</param>
    /// <param name="targetsPosition">The targets position.</param>
    /// <param name="targetsHeight">The targets height.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="tolerancePosition">The tolerance position.</param>
    /// <param name="toleranceHeight">Height of the tolerance.</param>
    /// <param name="isPositionSolutionValid">if set to <c>true</c> then position is valid.</param>
    /// <param name="isHeightSolutionValid">if set to <c>true</c> then height is valid.</param>
    /// <returns></returns>
    bool TryCalculate(ref ITPSInstrumentSetup tpsInstrumentSetup, IPosition localGridTPSInstrumentSetupPosition,
      IList<ITPSSetupObservation> tpsSetupObservationsPosition, IList<ITPSSetupObservation> tpsSetupObservationsHeight,
      IList<IPosition> targetsPosition, IList<IPosition> targetsHeight, SetupCalculationOptions parameters, double tolerancePosition, double toleranceHeight,
      out bool isPositionSolutionValid, out bool isHeightSolutionValid);
  }
}
