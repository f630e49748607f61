using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    internal partial class ExtractTraverseViewModel
    {
        /// <summary>The wizard's choice is held locally until Deactivate writes it back.</summary>
        private static bool IsReducedMeasurementApplyed(TraverseWizardViewModel wizard) => wizard.IsReducedMeasurementApplicationUsed;

        /// <summary>The point setters notify only when another point is assigned.</summary>
        private static bool AreDifferent(ITechnicalPoint current, ITechnicalPoint value) => !Equals(current, value);

        // The stored traverse parameter keeps the four end points by id (Deactivate writes them); these read them back
        // from the project.
        private ITechnicalPoint GetStartPoint() => this.GetParameterPoint(parameter => parameter.StartPoint);

        private ITechnicalPoint GetStartTargetPoint() => this.GetParameterPoint(parameter => parameter.StartBacksightPoint);

        private ITechnicalPoint GetEndPoint() => this.GetParameterPoint(parameter => parameter.EndPoint);

        private ITechnicalPoint GetEndTargetPoint() => this.GetParameterPoint(parameter => parameter.EndForesightPoint);

        private ITechnicalPoint GetParameterPoint(Func<ITPSTraverseParameter, string> pointId)
        {
            ITPSTraverseParameter parameter = this.traverseApplicationObject?.Parameter;
            string id = parameter == null ? null : pointId(parameter);
            if (string.IsNullOrEmpty(id) || this.parent.Perspective == null)
            {
                return null;
            }

            using (var unit = this.parent.Perspective.Catalog.BeginRead())
            {
                return unit.Get(typeof(TechnicalPoint), id) as ITechnicalPoint;
            }
        }
    }
}
