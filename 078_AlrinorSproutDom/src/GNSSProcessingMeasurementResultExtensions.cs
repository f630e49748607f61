/*
 * Treats a measurement result and a point result as matching when both are non-null, have the same
 * PositionId and have equal Result strings.
 */
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom
{
    public static class GNSSProcessingMeasurementResultExtensions
    {
        public static bool IsEqual(this IGNSSProcessingMeasurementResult gnssProcessingMeasurementResult, IGNSSProcessingPointResult gnssProcessingPointResult)
        {
            // string.Equals compares ordinally and case-sensitively, and it counts two null Result
            // values as equal.
            return gnssProcessingMeasurementResult          != null
                && gnssProcessingPointResult                != null
                && gnssProcessingMeasurementResult.PositionId == gnssProcessingPointResult.PositionId
                && string.Equals(gnssProcessingMeasurementResult.Result, gnssProcessingPointResult.Result);
        }
    }
}
