using System.Collections.Generic;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// The Helmert XY+H determination (042's shift-rotate-scale wizard), solved in the native engine like the others.
    /// </summary>
    public sealed partial class TransformationDetermination
    {
        public bool TryDetermineHelmertXYH(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IHelmertXYH transformationParameters) => Solve("HelmertXYH");
    }
}
