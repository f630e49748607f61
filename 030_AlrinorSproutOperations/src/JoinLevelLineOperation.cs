using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Operations.Contracts;
using NLog.Fluent;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Model;
using NLog;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    public sealed class JoinLevelLineOperation : Operation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The serialized name "lla" is what stored operations are read back by, so renaming it
        /// breaks deserializing them.
        /// </summary>
        [DataMember(Name = "lla")] private List<LevelLineApplication> levelLineApplications;

        #region constructor

        public JoinLevelLineOperation(IEnumerable<ILevelLineApplication> levelLineApplications)
        {
            if (levelLineApplications == null)
            {
                throw new ArgumentNullException("levelLineApplications");
            }

            // Only LevelLineApplication instances are kept; other ILevelLineApplication
            // implementations are silently dropped. The list order matters, because the first
            // entry becomes the receiving line.
            this.levelLineApplications = levelLineApplications.OfType<LevelLineApplication>().ToList();
        }

        #endregion

        #region properties

        #region AuditLogEntryKind

        public override string AuditLogEntryKind
        {
            get { return "Join Level Lines"; }
        }

        #endregion AuditLogEntryKind

        #region CanRedo

        public override bool CanRedo
        {
            get { return true; }
        }

        #endregion CanRedo

        #region CanUndo

        public override bool CanUndo
        {
            get { return true; }
        }

        #endregion CanUndo

        #region LevelLineApplications

        public List<LevelLineApplication> LevelLineApplications => levelLineApplications;

        #endregion LevelLineApplications

        #region LiveUpdateFlags

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get
            {
                return OperationLiveUpdateFlags.UpdateLevelLineApplications | OperationLiveUpdateFlags.UpdateAveragedPoints;
            }
        }

        #endregion LiveUpdateFlags

        #endregion properties

        #region methods

        #region Execute(OperationUnit)

        /// <summary>
        /// Adjusts the level lines representing the joint result
        /// </summary>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            //Any affected level line will be written using the operation unit
            var writableJoinLevelLines = levelLineApplications.Select(operationUnit.GetWritableClone).ToList();

            //the first level line receives all other level lines of the join
            var levelLineApplication = writableJoinLevelLines.FirstOrDefault();

            //ensure method allows a join
            if (levelLineApplication == null || levelLineApplication.Method == LevelMethod.Unknown ||
                levelLineApplication.Method == LevelMethod.MeasureOnly)
            {
                Logger.Error("Join is not possible when method is Fingerscan", levelLineApplication);
                throw new InvalidOperationException("Join is not possible when method is Fingerscan");
            }

            // The receiver is excluded by entity id rather than by reference, since the writable
            // clones are new objects. Lines that cannot join the receiver are ignored and stay
            // untouched.
            var joinLevelLines = writableJoinLevelLines.Where(l => !EntityIdComparer.Instance.Equals(l, levelLineApplication) && l.CanJoin(levelLineApplication)).ToList();

            if (!joinLevelLines.Any())
            {
                Logger.Error("Joint result has no level lines");
                throw new InvalidOperationException("Joint result has no level lines");
            }

            //these will contain all level lines merged into the first level line
            var joinedLevelLines = new EntitySet<Entity>();

            foreach (var levelLine in joinLevelLines)
            {
                // This is re-read on every pass because the receiver grows with each merge. Each
                // merged line therefore chains onto the end point of the previously merged one.
                var lastTarget = GetLastLevelTarget(levelLineApplication);

                if (lastTarget == null)
                {
                    // If the receiver has no foresight target, this and all remaining lines are
                    // neither merged nor removed.
                    break;
                }

                var firstSetup = levelLine.LevelSetups.FirstOrDefault();

                if (firstSetup == null)
                {
                    // A line without setups is skipped, so it is not collected and is not deleted.
                    continue;
                }

                //when levellines are merged, the backsight measurements of the first setup
                //need to target the last target of the receiving levelline
                var resultMeasurements = firstSetup.Measurements.Where(lm => lm.IsBacksightMeasurement());
                // Retargeting happens before the setups are moved, while they still belong to the
                // merged line. Afterwards they would point at the end of the line they were
                // measured against.
                foreach (var lm in resultMeasurements)
                {
                    lm.Target = lastTarget;
                }

                //merge level setups
                levelLineApplication.LevelSetups.AddRange(levelLine.LevelSetups);

                //merge the EndPoint (setting the end point will automatically update attributes of LevelLineApplication
                levelLineApplication.EndPoint = levelLine.EndPoint;

                //collect all level lines of the join
                joinedLevelLines.Add(levelLine);
            }

            // The recalculation and Put only happen when at least one line was merged; otherwise
            // the receiver is never written.
            if (joinedLevelLines.Count > 0)
            {
                //calculate again - ensures that end point height calculated
                var lla = new LevelLineAdjustment(levelLineApplication,
                    operationUnit.TransformationSetProvider.ToLocalGrid(levelLineApplication.StartPoint.DataSource, levelLineApplication.StartPoint.Position),
                    operationUnit.TransformationSetProvider.ToLocalGrid(levelLineApplication.EndPoint.DataSource, levelLineApplication.EndPoint.Position));

                // The return value is not checked, so the balance method below is recorded as
                // Equally even if the calculation fails.
                lla.TryCalculate(LevelLineBalanceMethod.Equally);

                var result = levelLineApplication.Result;
                if (result != null)
                {
                    result.UsedBalanceMethod = LevelLineBalanceMethod.Equally;
                }

                // The receiver is written before the merged lines are removed, and both go through
                // the same unit so undo restores them together.
                operationUnit.Put(levelLineApplication, true);
            }

            //delete now unused levellines
            joinedLevelLines.ForEach(operationUnit.Remove);
        }

        /// <summary>
        /// Returns the target of the first foresight measurement with a target in the receiver's
        /// last setup. Returns null when there are no setups or no such measurement.
        /// </summary>
        private static ISetup GetLastLevelTarget(ILevelLineApplication levelLineApplication)
        {
            var setup = levelLineApplication.LevelSetups.LastOrDefault();

            if (setup != null)
            {
                var measurement = setup.Measurements.FirstOrDefault(lm => lm.IsForesightMeasurement() && lm.Target != null);

                return measurement == null ? null : measurement.Target;
            }

            return null;
        }
        #endregion Execute(OperationUnit)

        #endregion methods
    }
}
