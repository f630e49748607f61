using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    internal partial class ObservationReviewViewModel
    {
        /// <summary>
        /// 021's TPSReducedNumerics reports residuals as its own MeasurementResiduals; 097's reduced-measurement grid reads
        /// the contracts' struct of the same fields.
        /// </summary>
        private static Dictionary<IMeasurement, Alrinor.Sprout.Geomatics.Contracts.Tps.MeasurementResiduals> ToContractResiduals(
            Dictionary<IMeasurement, Alrinor.Sprout.Geomatics.Tps.MeasurementResiduals> residuals) =>
            residuals.ToDictionary(
                pair => pair.Key,
                pair => new Alrinor.Sprout.Geomatics.Contracts.Tps.MeasurementResiduals(pair.Value.Value, pair.Value.HorizontalAngle, pair.Value.VerticalAngle, pair.Value.SlopeDistance));
    }
}
