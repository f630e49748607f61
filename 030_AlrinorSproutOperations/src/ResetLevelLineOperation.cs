/*
 * Resets a level line application whose balance was adjusted. The constructor stores the
 * application's id and instance. Execute swaps the instance for a writable clone from the
 * operation unit, then returns early if there are no setups or the result is not adjusted.
 * Otherwise it sets the balance method to none and moves the start and end points to the targets
 * of the first backsight and the last foresight. It then recalculates the line in local grid
 * coordinates and puts the clone back into the unit.
 */
using JetBrains.Annotations;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations {
    /// <summary>
    /// An operation that removes the balance adjustment of a level line and
    /// resets its start and end points to the first and last level targets.
    /// </summary>
    [Serializable]
    public sealed class ResetLevelLineOperation : Operation {
        #region Fields

        /// <summary>
        /// The id is the data member, stored under the name llaid, while the instance below is
        /// marked NonSerialized.
        /// </summary>
        [DataMember(Name = "llaid")] private readonly string levelLineApplicationId;

        /// <summary>
        /// Holds the instance given to the constructor until Execute replaces it with the writable
        /// clone it edits.
        /// </summary>
        [NonSerialized] private LevelLineApplication levelLineApplication;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates a new ResetLevelLineOperation.
        /// </summary>
        /// <param name="levelLineApplication"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public ResetLevelLineOperation([NotNull] ILevelLineApplication levelLineApplication) {
            // The check comes before Id() is called, so a null argument fails here with a named
            // exception.
            if (levelLineApplication == null) {
                throw new ArgumentNullException(@"levelLineApplication");
            }

            this.levelLineApplicationId = levelLineApplication.Id();
            // This cast throws InvalidCastException if the interface is implemented by any type
            // other than LevelLineApplication.
            this.levelLineApplication = (LevelLineApplication)levelLineApplication;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the LevelLineApplication id.
        /// </summary>
        public string LevelLineApplicationId => this.levelLineApplicationId;

        /// <summary>
        /// Operation::AuditLogEntryKind.
        /// </summary>
        public override string AuditLogEntryKind => @"Modify";

        /// <summary>
        /// Operation::CanRedo.
        /// </summary>
        public override bool CanRedo => true;

        /// <summary>
        /// Operation::CanUndo.
        /// </summary>
        public override bool CanUndo => true;

        /// <summary>
        /// Operation::LiveUpdateFlags.
        /// </summary>
        public override OperationLiveUpdateFlags LiveUpdateFlags => OperationLiveUpdateFlags.UpdateLevelLineApplications |
                                                                    OperationLiveUpdateFlags.UpdateAveragedPoints;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Operation::Execute.
        /// </summary>
        protected override void Execute(OperationUnit operationUnit) {
            if (operationUnit == null) {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            // All later edits go to this clone. Because the field is reassigned, running Execute
            // again clones the previous clone.
            this.levelLineApplication = operationUnit.GetWritableClone(this.levelLineApplication);

            if (this.levelLineApplication.LevelSetups.Count == 0) {
                return;
            }

            var result = this.levelLineApplication.Result;
            // Only an adjusted balance is reset. A missing result or an unadjusted method leaves
            // the clone untouched and never put.
            if (result == null || !result.UsedBalanceMethod.IsAdjusted()) {
                return;
            }

            var parameter = this.levelLineApplication.Parameter;
            if (parameter != null) {
                // A null parameter is skipped; the result's used method is still cleared below.
                parameter.BalanceMethod = LevelLineBalanceMethod.None;
            }

            var setup = GetFirstLevelTarget(this.levelLineApplication);
            if (setup?.TechnicalPoint != null) {
                var setupTechnicalPoint = setup.TechnicalPoint;

                // A virtual point is copied into a concrete TechnicalPoint, so that type is
                // assigned as the start point.
                if (setupTechnicalPoint is VirtualTechnicalPoint) {
                    setupTechnicalPoint = new TechnicalPoint(setupTechnicalPoint);
                }

                this.levelLineApplication.StartPoint = setupTechnicalPoint;
            }

            // If no foresight target is found, the end point keeps its current value.
            var lastSetup = GetLastLevelTarget(this.levelLineApplication);
            if (lastSetup?.TechnicalPoint != null) {
                var endPointTechnicalPoint = lastSetup.TechnicalPoint;

                if (endPointTechnicalPoint is VirtualTechnicalPoint) {
                    endPointTechnicalPoint = new TechnicalPoint(endPointTechnicalPoint);
                }

                this.levelLineApplication.EndPoint = endPointTechnicalPoint;
            }

            // Both points are converted to the local grid, each using its own data source, before
            // the line is recalculated without balancing.
            new LevelLineAdjustment(
                    this.levelLineApplication,
                    Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, this.levelLineApplication.StartPoint.DataSource, this.levelLineApplication.StartPoint.Position),
                    Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, this.levelLineApplication.EndPoint.DataSource, this.levelLineApplication.EndPoint.Position))
                .TryCalculate(LevelLineBalanceMethod.None);

            // After this, the check at the top of Execute finds the result unadjusted, so a second
            // run returns early.
            result.UsedBalanceMethod = LevelLineBalanceMethod.None;

            operationUnit.Put(this.levelLineApplication, true);
        }

        /// <summary>
        /// Gets the first level target of the application.
        /// </summary>
        /// <param name="levelLineApplication">The level line application.</param>
        /// <returns></returns>
        private static ISetup GetFirstLevelTarget(ILevelLineApplication levelLineApplication) {
            // Returns null when there are no setups or the first setup has no backsight with a
            // target. A target that is not an ISetup makes the cast throw.
            var measurement = levelLineApplication.LevelSetups.FirstOrDefault()?.Measurements
                .FirstOrDefault(lm => lm.IsBacksightMeasurement() && lm.Target != null);

            return (ISetup)measurement?.Target;
        }

        /// <summary>
        /// Gets the last level target of the application.
        /// </summary>
        /// <param name="levelLineApplication">The level line application.</param>
        /// <returns></returns>
        private static ISetup GetLastLevelTarget(ILevelLineApplication levelLineApplication) {
            // Uses the last setup but still the first matching foresight within it.
            var measurement = levelLineApplication.LevelSetups.LastOrDefault()?.Measurements
                .FirstOrDefault(lm => lm.IsForesightMeasurement() && lm.Target != null);

            return (ISetup)measurement?.Target;
        }

        #endregion Methods
    }
}
