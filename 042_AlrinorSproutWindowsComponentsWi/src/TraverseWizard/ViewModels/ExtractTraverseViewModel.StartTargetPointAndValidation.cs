using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    internal partial class ExtractTraverseViewModel
        : WizardPageViewModelBase
    {
        /// <summary>
        /// Rebuilds the start target list from the first setup's observations, then restores the
        /// selection. Requires at least one traverse setup, because First() throws on an empty
        /// list.
        /// </summary>
        private void ReloadStartTargetPointComboBox()
        {
            var firstTraverseSetup = CurrentTraverseSetups.First();
            var bestTechnicalPoints = new List<ITechnicalPoint>();

            IEnumerable<IGrouping<IAbstractPoint, IMeasurement>> observations;

            // A missing entry for the setup is not an error: the list stays empty and the fallback
            // below fills it.
            if (this.parent.ProjectInstrumentSetups.TryGetValue((ISetup)firstTraverseSetup.InstrumentSetup, out observations))
            {
                foreach (var targetAbstractPointGroupMeasurements in observations)
                {
                    // the foresight of the first setup is the next traverse point, not a start target
                    var foresightAbstractPoint =
                        (IAbstractPoint)firstTraverseSetup.Foresight?.Target?.TechnicalPoint?.AbstractPoint;
                    if (firstTraverseSetup.Foresight != null && foresightAbstractPoint != null &&
                        string.Equals(targetAbstractPointGroupMeasurements.Key.ToString(),
                            foresightAbstractPoint.ToString())) continue;

                    // Skips a point already taken, comparing point names without regard to case,
                    // so each name appears once.
                    if (bestTechnicalPoints.Any(btp =>
                        StringComparer.CurrentCultureIgnoreCase.Equals(btp.AbstractPoint.ToString(),
                            targetAbstractPointGroupMeasurements.Key.ToString()))) continue;

                    var mp = this.parent.GetHighestPoint(targetAbstractPointGroupMeasurements.Key);

                    if (mp == null) continue;

                    // Points with the Reference role are never offered as start targets.
                    if (mp.PointRole.HasFlag(PointRole.Reference)) continue;

                    bestTechnicalPoints.Add(mp);
                }
            }

            // The fallback adds every setup observation without the role and duplicate filters
            // above; an observation whose target has no highest point is skipped.
            if (bestTechnicalPoints.Count == 0)
            {
                // add all available observations of the first setup
                var setupApplication = (ITPSSetupApplication)firstTraverseSetup.InstrumentSetup.SetupApplication;
                if (setupApplication != null && setupApplication.SetupObservations != null &&
                    setupApplication.SetupObservations.Count > 0)
                {
                    foreach (var setupObservation in setupApplication.SetupObservations)
                    {
                        var technicalPoint = (ITechnicalPoint)setupObservation.TargetTechnicalPoint();
                        var mp = this.parent.GetHighestPoint(technicalPoint ?? setupObservation.TargetSource);
                        if (mp != null) bestTechnicalPoints.Add(mp);
                    }
                }
            }

            // The start point and the first setup's foresight target are never listed. The list is
            // sorted by point id so the combo box order is stable.
            StartTargetPoints = bestTechnicalPoints.Where(tp =>
                    tp.PointId() != StartPoint?.PointId() &&
                    tp.PointId() != firstTraverseSetup.Foresight?.TargetPointId())
                .OrderBy(tp => tp.PointId())
                .ToList();

            ITechnicalPoint selectedTargetPoint = null;
            // An existing backsight wins. If its target was filtered out, the selection becomes
            // null rather than falling back to the first entry.
            if (firstTraverseSetup.Backsight != null)
            {
                selectedTargetPoint = StartTargetPoints.FirstOrDefault(tp =>
                    tp.PointId() == firstTraverseSetup.Backsight.TargetPointId());
            }
            else if (this.StartTargetPoints.Count > 0)
            {
                selectedTargetPoint = StartTargetPoints.FirstOrDefault(tp =>
                    tp.PointId() != firstTraverseSetup.Foresight?.TargetPointId());
            }

            // Keeps the current instance when the id is unchanged, so a re-selected equal point
            // does not replace the bound object.
            if (this.startTargetPoint != null && selectedTargetPoint?.PointId() == startTargetPoint.PointId())
                StartTargetPoint = startTargetPoint;
            else
                StartTargetPoint = selectedTargetPoint;
        }

        private void SetBacksightByAbstractPoint(IAbstractPoint abstractPoint)
        {
            // Changes to the backsight are ignored while the traverse is invalid.
            if (!IsValidTraverse) return;

            var firstTraverseSetup = CurrentTraverseSetups.First();
            // Rebuilds the measurement only when the target differs by name. Choosing the same
            // point again leaves the backsight and the tree view untouched.
            if (firstTraverseSetup.Backsight == null ||
                !string.Equals(abstractPoint.ToString(), firstTraverseSetup.Backsight.TargetPointId()))
            {
                firstTraverseSetup.Backsight = parent.CreateReducedMeasurementByAbstractPoint(
                    (ITPSInstrumentSetup)firstTraverseSetup.InstrumentSetup, abstractPoint);
                ReloadAndCheckTraverseSetupTreeView();
            }
        }

        private void SetForesightByAbstractPoint(IAbstractPoint abstractPoint)
        {
            // Works like SetBacksightByAbstractPoint but on the last setup's foresight, where the
            // traverse closes.
            if (!IsValidTraverse) return;

            var lastTraverseSetup = CurrentTraverseSetups.Last();
            if (lastTraverseSetup.Foresight == null ||
                !string.Equals(abstractPoint.ToString(), lastTraverseSetup.Foresight.TargetPointId()))
            {
                lastTraverseSetup.Foresight = parent.CreateReducedMeasurementByAbstractPoint(
                    (ITPSInstrumentSetup)lastTraverseSetup.InstrumentSetup, abstractPoint);
                ReloadAndCheckTraverseSetupTreeView();
            }
        }

        private bool ValidateEndPoint(ITechnicalPoint tp)
        {
            var excludedPoint = StartPoint?.PointId();
            // A valid end point must differ from the start point and have XY coordinates in the
            // current perspective. While no start point is chosen, only a point with a null id is
            // excluded.
            return tp.PointId() != excludedPoint &&
                   tp.HasXY()
#if OTHER_DOMAIN_VERSION
                   && tp.MatchesPerspective(parent.Perspective) &&
                   tp.IsActiveInPerspective(parent.Perspective)
#endif
                   ;
        }

        private bool ValidateMissingEndPoint(ITechnicalPoint tp)
        {
            Contract.Assume(tp != null);

            var exludedPoint = tp;

            // Membership in EndTargetPoints is checked by reference identity of the abstract
            // point, not by name, so an equal but separate instance fails.
            return EndTargetPoints.Any(etp => object.ReferenceEquals(etp.AbstractPoint, exludedPoint.AbstractPoint)) &&
                   exludedPoint.HasXY()
#if OTHER_DOMAIN_VERSION
                   && exludedPoint.MatchesPerspective(parent.Perspective) &&
                   exludedPoint.IsActiveInPerspective(parent.Perspective)
#endif
                   ;
        }

        private bool ValidateStartPoint(ITechnicalPoint tp)
        {
            var excludedPoint = EndPoint;
            return tp.PointId() != excludedPoint?.PointId() &&
                   tp.HasXY()
#if OTHER_DOMAIN_VERSION
                   && tp.MatchesPerspective(parent.Perspective) &&
                   tp.IsActiveInPerspective(parent.Perspective)
#endif
                   ;
        }

        private bool ValidateStartTargetPoint(ITechnicalPoint tp)
        {
            // As with end targets, the abstract point must be the same instance held in
            // StartTargetPoints.
            if (StartTargetPoints.Any(stp => object.ReferenceEquals(stp.AbstractPoint, tp.AbstractPoint)) &&
                tp.HasXY()
#if OTHER_DOMAIN_VERSION
                && tp.MatchesPerspective(parent.Perspective) &&
                tp.IsActiveInPerspective(parent.Perspective)
#endif
                )
                return true;

            return false;
        }
    }
}
