/*
 * Rebuilds the candidate end target points for the last traverse setup and chooses one of them.
 * Candidates come from the measurement groups that the parent holds for that setup's instrument
 * setup, each resolved to its highest technical point. If that gives none, a fallback resolves the
 * groups again against the setup observation targets and the foresight target. The pooled points
 * are then filtered, sorted and stored in EndTargetPoints, and EndTargetPoint is chosen from that
 * list.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Tps;
using Telerik.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    internal partial class ExtractTraverseViewModel : WizardPageViewModelBase
    {
        private void ReloadEndTargetPointComboBox()
        {
            // Last() throws when CurrentTraverseSetups is empty, so at least one setup must exist
            // before this runs.
            var lastTraverseSetup = CurrentTraverseSetups.Last();

            var foresightMeasurement = lastTraverseSetup.Foresight;

            List<ITechnicalPoint> tempList = new List<ITechnicalPoint>();

            // distinctGroups holds groups keyed by abstract points that were measured from this
            // instrument setup.
            if (parent.ProjectInstrumentSetups.TryGetValue(lastTraverseSetup.InstrumentSetup, out var distinctGroups))
            {
                foreach (var targetAbstractPointGroupMeasurements in distinctGroups)
                {
                    var stationAbstractPoint = foresightMeasurement?.Source.TechnicalPoint.AbstractPoint;

                    // Skips the point that the foresight already targets, so the current foresight
                    // target is not offered as an end target here.
                    if (foresightMeasurement != null && stationAbstractPoint != null &&
                        targetAbstractPointGroupMeasurements.Key.Id() == foresightMeasurement.Target.TechnicalPoint.AbstractPoint.Id())
                    {
                        continue;
                    }

                    // Keeps only one candidate per point id, even when several groups share that
                    // id.
                    if (tempList.Any(p => p.PointId() == targetAbstractPointGroupMeasurements.Key.PointId))
                    {
                        continue;
                    }

                    var technicalPoint = parent.GetHighestPoint(targetAbstractPointGroupMeasurements.Key);
                    if (technicalPoint == null)
                    {
                        continue;
                    }

                    // Orientation targets are excluded here and again by the final filter.
                    if (technicalPoint.PointRole.HasFlag(PointRole.TpsOrientationTarget))
                    {
                        continue;
                    }

                    tempList.Add(technicalPoint);
                }
            }

            // The fallback runs only when the first pass produced no candidates.
            if (tempList.Count == 0)
            {
                var setupApplication = lastTraverseSetup.InstrumentSetup.SetupApplication;

                var setupTechnicalPoints = new List<ITechnicalPoint>();

                if (setupApplication != null && setupApplication.SetupObservations != null && setupApplication.SetupObservations.Count > 0)
                {
                    foreach (ITPSSetupObservation traverseSetup in setupApplication.SetupObservations)
                    {
                        var setupTechnicalPoint = (ITechnicalPoint)traverseSetup.TargetTechnicalPoint();

                        setupTechnicalPoints.Add(setupTechnicalPoint ?? (ITechnicalPoint)traverseSetup.TargetTechnicalPoint());
                    }
                }

                // Adds the foresight target when no setup observation already refers to the same
                // abstract point.
                if (foresightMeasurement != null && foresightMeasurement.TargetTechnicalPoint() != null)
                {
                    var lastTraverseSetupTargetTechnicalPoint = (ITechnicalPoint)foresightMeasurement.TargetTechnicalPoint();

                    var targetAbstractPoint = lastTraverseSetupTargetTechnicalPoint.AbstractPoint;

                    if (targetAbstractPoint != null && !setupTechnicalPoints.Any(p => p.AbstractPoint == targetAbstractPoint))
                    {
                        setupTechnicalPoints.Add(lastTraverseSetupTargetTechnicalPoint);
                    }
                }

                // Each group whose key id differs from a setup point is added once for every such
                // setup point. For example, with setup points A and B and groups A, B and C, the
                // loop adds B, C, A and C.
                foreach (var setupTechnicalPoint in setupTechnicalPoints)
                {
                    foreach (var group in distinctGroups.ToList())
                    {
                        if (group.Key.PointId == setupTechnicalPoint.PointId())
                        {
                            continue;
                        }

                        var technicalPoint = parent.GetHighestPoint(group.Key);
                        if (technicalPoint != null)
                        {
                            tempList.Add(technicalPoint);
                        }
                    }
                }
            }

            // Keeps TPS-measured points that are not orientation targets and orders them by point
            // id, so the default choice below is the lowest id.
            EndTargetPoints = tempList.Where(p =>
                 (!(p.PointRole.HasFlag(PointRole.TpsOrientationTarget)) && p.IsTpsMeasured()) && (p.PointRole & PointRole.TpsOrientationTarget) != PointRole.TpsOrientationTarget).OrderBy(p => p.PointId()).ToList();

            ITechnicalPoint selectedEndTargetPoint = null;

            // An existing foresight target is matched by Id. When it is missing from the filtered
            // list, the selection becomes null.
            if (lastTraverseSetup.Foresight.TargetTechnicalPoint() != null)
            {
                selectedEndTargetPoint = EndTargetPoints.FirstOrDefault(p => p.Id() == lastTraverseSetup.Foresight.TargetTechnicalPoint().Id());
            }
            else if (EndTargetPoints.Count > 0)
            {
                // Without a foresight target, takes the first sorted candidate that is not the
                // station's own point.
                selectedEndTargetPoint = EndTargetPoints.FirstOrDefault(p => p.PointId() != lastTraverseSetup.InstrumentSetup.TechnicalPoint.PointId());
            }

            // Keeps the current endTargetPoint instance when the new choice has the same point id.
            // Otherwise it assigns the new choice, which may be null.
            EndTargetPoint = endTargetPoint != null && selectedEndTargetPoint?.PointId() == endTargetPoint.PointId()
                ? endTargetPoint
                : selectedEndTargetPoint;
        }
    }
}
