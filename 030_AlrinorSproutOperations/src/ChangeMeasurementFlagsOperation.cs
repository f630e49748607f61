/*
 * Applies the same set-then-clear flag edit to measurements, but collects the changed clones and
 * hands them to the operation unit in a single Put call. The masks are also exposed read-only
 * through AddFlags and RemoveFlags.
 */
namespace Alrinor.Sprout.Operations
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Operations.Contracts;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    [Serializable]
    public sealed class ChangeMeasurementFlagsOperation : Operation
    {
        [DataMember(Name = "af")]
        readonly MeasurementFlags addFlags;

        /// <summary>
        /// Captured at construction as concrete MeasurementEntity items only, and excluded from
        /// serialization, unlike the two masks.
        /// </summary>
        [NonSerialized]
        readonly List<MeasurementEntity> measurements;

        [DataMember(Name = "rf")]
        readonly MeasurementFlags removeFlags;

        public ChangeMeasurementFlagsOperation(MeasurementFlags addFlags, MeasurementFlags removeFlags, IEnumerable<IMeasurement> measurements)
        {
            if (measurements == null)
                throw new ArgumentNullException(nameof(measurements));

            this.addFlags = addFlags;
            this.removeFlags = removeFlags;
            this.measurements = measurements.OfType<MeasurementEntity>().ToList();
        }

        public MeasurementFlags AddFlags => addFlags;

        public override string AuditLogEntryKind => "MeasurementFlags";

        public override bool CanRedo => true;

        public override bool CanUndo => true;

        public override OperationLiveUpdateFlags LiveUpdateFlags
            => OperationLiveUpdateFlags.None;

        public MeasurementFlags RemoveFlags => removeFlags;

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));

            // The target value depends on each measurement's existing flags, so it is computed per
            // measurement.
            var changedMeasurements = new List<MeasurementEntity>();
            // The filter tests the original entity, so clones are requested only for measurements
            // whose flags would change; e.g. flags 0011 with add 0100 and remove 0001 becomes 0110
            // and is cloned, while flags 0110 with add 0100 and nothing removed stays 0110 and is
            // skipped.
            foreach (var m in measurements.Where(x => ((x.MeasurementFlags | addFlags) & ~removeFlags) != x.MeasurementFlags)
                .Select(operationUnit.GetWritableClone))
            {
                m.MeasurementFlags = (m.MeasurementFlags | addFlags) & ~removeFlags;
                changedMeasurements.Add(m);
            }

            // Put runs once with the whole list, also when it is empty because no measurement
            // changed.
            operationUnit.Put(changedMeasurements, true);
        }
    }
}
