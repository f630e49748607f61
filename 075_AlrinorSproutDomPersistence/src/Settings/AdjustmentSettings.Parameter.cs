using Alrinor.Sprout.Dom.Adjustment;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public partial class AdjustmentSettings
    {
        /// <summary>
        /// Settings with the defaults, taking the general values an adjustment ran with from its parameter.
        /// </summary>
        public AdjustmentSettings(IAdjustmentParameter parameter) : this()
        {
            this.knownStationStochasticsKind = parameter.KnownStationStochasticsKind;
            this.maxIterationCount = parameter.MaxIterationCount;
            this.iterationCriteria = parameter.IterationCriteria;
            this.dimensionKind = parameter.DimensionKind;
            this.aposterioriUsage = parameter.AposterioriUsage;
            this.aprioriGNSS = parameter.AprioriGNSS;
            this.levelOfSignificance = parameter.LevelOfSignificance;
            this.powerOfTest = parameter.PowerOfTest;
        }
    }
}
