using System;
using System.Linq;
using System.Runtime.Serialization;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// The SplitLevelLineOperation allows to split a <see cref="ILevelLine"/> at the specified <see cref="ILevelTarget"/>.
    /// </summary>
    [Serializable]
    public sealed class SplitLevelLineOperation : Operation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The id and split index are serialized so the operation can be replayed; the live
        /// application object is not and is reassigned in Execute from the writable clone.
        /// </summary>
        [DataMember(Name = "llaid")]
        private readonly string levelLineApplicationId;

        [DataMember(Name = "si")]
        private readonly int splitIndex;

        [NonSerialized]
        private LevelLineApplication levelLineApplication;

        [DataMember(Name = "lli")]
        private string newLevelLineId;

        /// <summary>
        /// The constructor of the <see cref="SplitLevelLineOperation"/>.
        /// </summary>
        /// <param name="levelLineApplication">The level line that should be splitted.</param>
        /// <param name="levelTarget">The level target where the split should occur.</param>
        /// <param name="newLevelLineId">The name of the new level line.</param>
        public SplitLevelLineOperation(ILevelLineApplication levelLineApplication, ILevelTarget levelTarget,
            string newLevelLineId)
        {
            if (levelLineApplication == null)
                throw new ArgumentNullException(nameof(levelLineApplication));
            if (levelTarget == null)
                throw new ArgumentNullException(nameof(levelTarget));

            splitIndex = GetSplitIndex(levelLineApplication, levelTarget);
            // The split target must be a foresight of some setup other than the last; splitting
            // after the last setup would leave the new line with no setups.
            if (splitIndex < 0 || splitIndex == levelLineApplication.LevelSetups.Count - 1)
            {
                Logger.Error("Target {0} is null.", levelTarget);
                throw new ArgumentException("Target {0} is null.", nameof(levelTarget));
            }

            if (string.IsNullOrEmpty(newLevelLineId))
                throw new ArgumentNullException(nameof(newLevelLineId));

            levelLineApplicationId = levelLineApplication.Id();
            this.levelLineApplication = (LevelLineApplication) levelLineApplication;
            this.newLevelLineId = newLevelLineId;
        }

        /// <summary>
        /// The <see cref="AuditLogEntryKind"/> represent the type of the operation.
        /// </summary>
        public override string AuditLogEntryKind => "SplitLevelLineApplication";

        /// <summary>
        /// If the <see cref="CanRedo"/> is true, then the operation can be repeated by a redo operation.
        /// </summary>
        public override bool CanRedo => true;

        /// <summary>
        /// If the <see cref="CanUndo"/> is true, then the operation can be undone by an undo operation. Undo the operation restore the previous state of the Feature Snapshot.
        /// </summary>
        public override bool CanUndo => true;

        /// <summary>
        /// The live update flags of the operation.
        /// </summary>
        public override Contracts.OperationLiveUpdateFlags LiveUpdateFlags => Contracts.OperationLiveUpdateFlags.UpdateLevelLineApplications | Contracts.OperationLiveUpdateFlags.UpdateAveragedPoints;

        /// <summary>
        /// Id of the new <see cref="ILevelLine"/> that is being created.
        /// </summary>
        public string NewLevelLineId => newLevelLineId;

        /// <summary>
        /// The id of the old <see cref="ILevelLine"/> that is being splitted.
        /// </summary>
        public string OldLevelLineApplicationId => levelLineApplicationId;

        /// <summary>
        /// The index where the <see cref="ILevelLine"/> gets spllitted.
        /// </summary>
        public int SplitIndex => splitIndex;

        /// <summary>
        /// Executes the operation with the given scope.
        /// </summary>
        /// <param name="operationUnit">The scope concept allows you to read the application data.</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));

            //Create a writable clone of the level line.
            levelLineApplication = operationUnit.GetWritableClone(levelLineApplication);

            // The copy is made before any setups are removed so it still holds the full setup
            // list, which is then trimmed from the front.
            var levelLineApplication2 = new LevelLineApplication(levelLineApplication);
            levelLineApplication2.MakeTransient();

            //Update end point of the original level line.
            var point = (ITechnicalPoint) GetSplitLevelTarget(levelLineApplication, splitIndex).TechnicalPoint;
            // A virtual point is replaced by a concrete TechnicalPoint before it becomes the end
            // point of the original line and, through it, the start point of the new line.
            if (point is VirtualTechnicalPoint)
                point = new TechnicalPoint(point);
            levelLineApplication.EndPoint = point;

            // The stored balance method is reset because the shortened line is recalculated below
            // with LevelLineBalanceMethod.None.
            if (levelLineApplication.Result is ILevelLineResult result)
                result.UsedBalanceMethod = LevelLineBalanceMethod.None;

            levelLineApplication2.LineId = newLevelLineId;
            levelLineApplication2.StartPoint = levelLineApplication.EndPoint;
            // The new line receives the same result object as the original, so the reset balance
            // method also applies to it.
            levelLineApplication2.Result = levelLineApplication.Result;

            //Remove the setups of the original part from the new level line.
            levelLineApplication2.LevelSetups.RemoveRange(0, splitIndex + 1);

            //Update measurement target of the new level line.
            foreach (var levelMeasurement in levelLineApplication2.LevelSetups.First().Measurements
                .Where(lm => lm.IsBacksightMeasurement()))
            {
                // The new line's first backsight still pointed at the original target, so it is
                // redirected to the shared start point.
                levelMeasurement.Target.TechnicalPoint = levelLineApplication2.StartPoint;
            }

            //Cut the original level line.
            levelLineApplication.LevelSetups.RemoveRange(splitIndex + 1,
                levelLineApplication.LevelSetups.Count - 1 - splitIndex);

            //Update measurement target if needed.
            foreach (var levelMeasurement in levelLineApplication.LevelSetups.Last().Measurements
                .Where(lm => lm.IsForesightMeasurement()))
            {
                // The last remaining foresight is pointed at the same point object that was set as
                // the end point, so measurement and line stay consistent.
                levelMeasurement.Target.TechnicalPoint = levelLineApplication.EndPoint;
            }

            //Solve origin level line.
            var levelLineAdjustment = new LevelLineAdjustment(levelLineApplication,
                operationUnit.TransformationSetProvider.ToLocalGrid(((IGroupable) levelLineApplication.StartPoint).DataSource,
                    levelLineApplication.StartPoint.Position),
                operationUnit.TransformationSetProvider.ToLocalGrid(((IGroupable) levelLineApplication.EndPoint).DataSource,
                    levelLineApplication.EndPoint.Position));

            //Perform calculation at app.
            levelLineAdjustment.TryCalculate(LevelLineBalanceMethod.None);

            //Solve the new level line.
            var levelLineAdjustment2 = new LevelLineAdjustment(levelLineApplication2,
                operationUnit.TransformationSetProvider.ToLocalGrid(((IGroupable) levelLineApplication2.StartPoint).DataSource,
                    levelLineApplication2.StartPoint.Position),
                operationUnit.TransformationSetProvider.ToLocalGrid(((IGroupable) levelLineApplication2.EndPoint).DataSource,
                    levelLineApplication2.EndPoint.Position));

            //Perform calculation at app.
            levelLineAdjustment2.TryCalculate(LevelLineBalanceMethod.None);

            // Both lines are written only after both calculations have run.
            operationUnit.Put(levelLineApplication, true);

            //Store new level line application.
            operationUnit.Put(levelLineApplication2, true);
        }

        private static int GetSplitIndex(ILevelLineApplication levelLineApplication, ILevelTarget levelTarget)
        {
            for (var i = 0; i < levelLineApplication.LevelSetups.Count; i++)
            {
                // Targets are compared by reference, so only the exact target object from this
                // line matches, not an equal copy.
                if (levelLineApplication.LevelSetups[i].Measurements.Any(levelMeasurement =>
                    levelMeasurement.IsForesightMeasurement() && (object) levelTarget == levelMeasurement.Target))
                    return i;
            }

            // -1 means the target is not a foresight in this line; the constructor rejects it.
            return -1;
        }

        private static ISetup GetSplitLevelTarget(ILevelLineApplication levelLineApplication, int splitIndex)
        {
            // This assumes the setup at splitIndex has a foresight, which GetSplitIndex guarantees
            // for the index it returned.
            return levelLineApplication.LevelSetups[splitIndex].Measurements
                .FirstOrDefault(levelMeasurement => levelMeasurement.IsForesightMeasurement()).Target;
        }
    }
}
