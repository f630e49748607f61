using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    public partial class WizardPageTransformationSourceViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Pairs points from the two sources and adds them as control point pairs. A selection in
        /// source A wins over one in source B; whole point sets are used only when both sources
        /// have their points node selected and nothing is picked. Afterwards the transformation is
        /// always determined again, even when no branch ran.
        /// </summary>
        public void AddAuto()
        {
            if (ProjectPointPickerViewModelSourceA.SelectedPointViewModels.Count > 0)
            {
                List<ITechnicalPoint> points = ProjectPointPickerViewModelSourceA.SelectedPointViewModels.Select((NodeViewModel<ExtendedTechnicalPointGridViewModel> pointViewModel) => pointViewModel.Value.TechnicalPoint).ToList();
                // A null result means no pairing was possible; the method then returns before the
                // transformation is determined again or the view refreshed.
                IList<KeyValuePair<ITechnicalPoint, ITechnicalPoint>> technicalPoints = ProjectPointPickerViewModelSourceB.GetTechnicalPoints(points);
                if (technicalPoints == null)
                {
                    return;
                }
                // Pairs are added in the order of the key point's code, so the resulting list does
                // not depend on the picking order.
                foreach (KeyValuePair<ITechnicalPoint, ITechnicalPoint> item in from point in technicalPoints
                                                                                orderby point.Key.PointId()
                                                                                select point)
                {
                    // Clones are added so the control pairs do not share point instances with the
                    // pickers.
                    AddControlPointPair(item.Key.Clone<ITechnicalPoint>(), item.Value.Clone<ITechnicalPoint>());
                }
            }
            else if (ProjectPointPickerViewModelSourceB.SelectedPointViewModels.Count > 0)
            {
                List<ITechnicalPoint> points2 = ProjectPointPickerViewModelSourceB.SelectedPointViewModels.Select((NodeViewModel<ExtendedTechnicalPointGridViewModel> pointViewModel) => pointViewModel.Value.TechnicalPoint).ToList();
                // Here the lookup runs from B into A, so the key is the source B point.
                IList<KeyValuePair<ITechnicalPoint, ITechnicalPoint>> technicalPoints2 = ProjectPointPickerViewModelSourceA.GetTechnicalPoints(points2);
                if (technicalPoints2 == null)
                {
                    return;
                }
                foreach (KeyValuePair<ITechnicalPoint, ITechnicalPoint> item2 in from point in technicalPoints2
                                                                                 orderby point.Key.PointId()
                                                                                 select point)
                {
                    // Key and value are swapped so the source A point still comes first in every
                    // pair.
                    AddControlPointPair(item2.Value.Clone<ITechnicalPoint>(), item2.Key.Clone<ITechnicalPoint>());
                }
            }
            else if (ProjectPointPickerViewModelSourceA.PointsNode != null && ProjectPointPickerViewModelSourceA.PointsNode.IsSelected && ProjectPointPickerViewModelSourceB.PointsNode != null && ProjectPointPickerViewModelSourceB.PointsNode.IsSelected)
            {
                // Only children of the grid node type are taken; other children of the points node
                // are skipped.
                List<ITechnicalPoint> points3 = ProjectPointPickerViewModelSourceA.PointsNode.Children.ToList().OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().Select((NodeViewModel<ExtendedTechnicalPointGridViewModel> pointViewModel) => pointViewModel.Value.TechnicalPoint).ToList();
                IList<KeyValuePair<ITechnicalPoint, ITechnicalPoint>> technicalPoints3 = ProjectPointPickerViewModelSourceB.GetTechnicalPoints(points3);
                if (technicalPoints3 == null)
                {
                    return;
                }
                foreach (KeyValuePair<ITechnicalPoint, ITechnicalPoint> item3 in from point in technicalPoints3
                                                                                 orderby point.Key.PointId()
                                                                                 select point)
                {
                    AddControlPointPair(item3.Key.Clone<ITechnicalPoint>(), item3.Value.Clone<ITechnicalPoint>());
                }
            }
            // The stored result is read by the validation rules, so it has to be set before
            // Refresh re-evaluates them.
            isValidTransformationDetermination = TryDetermineTransformation();
            Refresh();
        }

        public override bool CanGoNext()
        {
            base.ValidationContext.Validate();
            return !base.ValidationContext.HasAnyErrors;
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
#if OTHER_DOMAIN_VERSION
            if (TransformationSource == TransformationSource.Control)
            {
                // Only checked when control points are the source; at least two points and a
                // successful determination are needed to move on.
                yield return new ValidationRuleContainer("ControlPoints", () => GetNumberOfControlPoints(), delegate (object result)
                {
                    int controlPoints = (int)result;
                    return (controlPoints >= 2 && isValidTransformationDetermination) ? new ValidationRuleResult("CPts", ValidationResultSeverity.Information) : new ValidationRuleResult("CPts", ValidationResultSeverity.Error);
                }, (ValidationRuleResult vrr) => MicroEscapeHelper.Escape(vrr.Description, 2));
                yield return new ValidationRuleContainer("ControlPointsMax", () => GetNumberOfControlPoints(), delegate (object result)
                {
                    int controlPoints = (int)result;
                    // More than four points gives only a warning, so it does not block going on.
                    return (controlPoints >= 2 && controlPoints <= 4) ? new ValidationRuleResult("MaxCPts", ValidationResultSeverity.Information) : new ValidationRuleResult("MaxCPts", ValidationResultSeverity.Warning);
                });
            }
#else
            yield break;
#endif
        }
    }
}
