/*
 * Mirrors the measurement-side IsEqual with the arguments swapped, so the comparison gives the
 * same outcome whichever object starts it.
 */
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom
{
    public static class GNSSProcessingPointResultExtensions
    {
        public static bool IsEqual(this IGNSSProcessingPointResult gnssProcessingPointResult, IGNSSProcessingMeasurementResult gnssProcessingMeasurementResult)
        {
            // A null on either side gives false; otherwise PositionId equality and an ordinal
            // Result comparison decide the answer.
            return gnssProcessingPointResult                    != null
                && gnssProcessingMeasurementResult              != null
                && gnssProcessingPointResult.PositionId         == gnssProcessingMeasurementResult.PositionId
                && string.Equals(gnssProcessingPointResult.Result, gnssProcessingMeasurementResult.Result);
        }
    }
}
