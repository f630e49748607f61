using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// This class is containing applied standard deviations
    /// and sets of angles functionality.
    /// </summary>
    public sealed partial class SetsOfAngles : ISetsOfAngles
    {
        /// <summary>
        /// Function for setting the reduced orientation (horizontal angle) value
        /// from the earliest active target that has a reduced measurement.
        /// </summary>
        private void SetReducedOrientation()
        {
            // With no application or no targets there is nothing to orient, so the stored
            // orientation is left unchanged.
            if (this.application == null || this.application.Targets.Count == 0)
                return;

            // When every target is inactive the orientation is also left as it was, not reset to
            // zero.
            if (TPSSetsOfAnglesNumerics.CountActiveTargets(this.application) == 0)
                return;

            ITPSSetsOfAnglesTarget selectedTarget = null;

            // Targets are ordered by their last measurement time, so the earliest active target
            // that already has a reduced measurement wins; active targets without one are skipped.
            selectedTarget = this.application.Targets
                .Where(t => t.IsActive)
                .OrderBy(t => TPSSetsOfAnglesNumerics.GetLastDateTime(t))
                .Select(t => t)
                .FirstOrDefault(t => t.Reduced != null);

            // Falls back to zero when no active target has a reduced measurement.
            this.application.ReducedOrientation = selectedTarget?.Reduced?.HorizontalAngle ?? 0;
        }

        /// <summary>
        /// Function for getting a SetsOfAngles target by id.
        /// </summary>
        /// <param name="targetId">Id of the target.</param>
        /// <returns>ITPSSetsOfAnglesTarget corresponding to the given id</returns>
        private ITPSSetsOfAnglesTarget GetTarget(string targetId)
        {
            if (string.IsNullOrEmpty(targetId) == true)
                return null;

            // Matching is by the id of the reduced measurement, exact and case-sensitive, and the
            // first match is returned.
            return this.application.Targets.FirstOrDefault(tgt => tgt.Reduced.Id().Equals(targetId));
        }
        /// <summary>
        /// Sets reduced technical point
        /// </summary>
        /// <param name="target"></param>
        private void SetReducedTechnicalPoint(ITPSSetsOfAnglesTarget target)
        {
            ITechnicalPoint targetTechnicalPoint = target.Reduced.TargetTechnicalPoint();
            // A new laser technical point replaces the current one unless it already has the laser
            // role.
            if (targetTechnicalPoint == null || targetTechnicalPoint.PointRole != PointRole.TPSMeasuredReduced)
            {
                ISetup targetSetup = ((IMeasurement)target.Reduced).Target;
                targetTechnicalPoint = new TechnicalPoint() { PointRole = PointRole.TPSMeasuredReduced };
                targetSetup.TechnicalPoint = targetTechnicalPoint;

                var dataSource = (IDataSource)((IMetadataProvider)target.Reduced).DataSource();
                // The data source is copied only when every active observation's face one shares
                // it; otherwise the new point gets none.
                if (dataSource != null
                    && target.Observations.Where(o => o.IsActive).All(o => ((IMetadataProvider)o.FaceOne).DataSource() == dataSource))
                {
                    ((IGroupable)targetTechnicalPoint).DataSource = dataSource;
                }
            }

            targetTechnicalPoint.DateTime = TPSSetsOfAnglesNumerics.GetLastDateTime(target);
            targetTechnicalPoint.AbstractPoint = (IAbstractPoint)target.AbstractPoint();

            IPosition position = this.CalculatePosition(target);
            // With no computed position the previous coordinates stay, while time and point are
            // still updated.
            if (position != null)
            {
                targetTechnicalPoint.Position = position;
            }
        }
    }
}
