using System.Collections.Generic;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Dom.Cogo.Applications;

namespace Alrinor.Sprout.Geomatics.Contracts.Math
{
  /// <summary>
  /// Cogo calculation
  /// </summary>
  public interface ICogoCalculation
  {
    /// <summary>
    /// Tries the calculation.
    /// </summary>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="results">The results.</param>
    /// <returns></returns>
    bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoParameter parameter, out List<ICogoResult> results);

    /// <summary>
    /// Tries the calculation.
    /// </summary>
    /// <param name="transformationSetProvider">The transformation set provider.</param>
    /// <param name="application">The application <see cref="ICogoParameter"/>'s and results <see cref="ICogoResult"/>'s.</param>
    /// <returns></returns>
    bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoApplication application);
  }
}
