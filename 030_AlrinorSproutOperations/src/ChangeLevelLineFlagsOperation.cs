/*
 * Applies one flag edit to a set of level line applications: each item's flags get addFlags set
 * and then removeFlags cleared. Only items whose flags end up different are written back, as a
 * writable clone put into the operation unit. The targets are captured when the operation is
 * built, and Execute walks that list.
 */
namespace Alrinor.Sprout.Operations
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    [Serializable]
    public sealed class ChangeLevelLineFlagsOperation : Operation
    {
        [DataMember(Name = "allf")]
        readonly LevelLineFlags addFlags;

        /// <summary>
        /// Only the two flag masks carry DataMember names; the target list is excluded from
        /// serialization.
        /// </summary>
        [NonSerialized]
        readonly List<LevelLineApplication> levelLineApplications;

        [DataMember(Name = "rllf")]
        readonly LevelLineFlags removeFlags;

        public ChangeLevelLineFlagsOperation(LevelLineFlags addFlags, LevelLineFlags removeFlags,
            IEnumerable<ILevelLineApplication> levelLineApplications)
        {
            if (levelLineApplications == null)
                throw new ArgumentNullException("levelLineApplications");

            this.addFlags = addFlags;
            this.removeFlags = removeFlags;
            // OfType keeps only concrete LevelLineApplication items, so other implementations are
            // dropped silently; ToList copies them so later changes to the source sequence do not
            // reach Execute.
            this.levelLineApplications = levelLineApplications.OfType<LevelLineApplication>().ToList();
        }

        public override string AuditLogEntryKind => "MeasurementFlags";

        public override bool CanRedo => true;

        public override bool CanUndo => true;

        public override OperationLiveUpdateFlags LiveUpdateFlags
            => OperationLiveUpdateFlags.None;

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));

            foreach (var levelLineApplication in levelLineApplications)
            {
                var measuredDistanceType = levelLineApplication.LevelLineFlags;
                measuredDistanceType |= addFlags;
                // Clearing runs after setting, so a flag in both masks ends up cleared; e.g. flags
                // 0101 with add 0010 and remove 0100 gives 0111 & 1011 = 0011.
                measuredDistanceType &= ~removeFlags;
                if (measuredDistanceType != levelLineApplication.LevelLineFlags)
                {
                    var llaClone = operationUnit.GetWritableClone(levelLineApplication);
                    llaClone.LevelLineFlags = measuredDistanceType;
                    operationUnit.Put(llaClone, true);
                }
            }
        }
    }
}
