/*
 * Copies the PointRole of each supplied technical point onto the stored TechnicalPoint with the
 * same Id, fetching all stored points in one batch first. Points with no stored match or an
 * unchanged role are skipped. A new role that counts as measured is rejected with
 * NotSupportedException, and points handled before that throw have already been put.
 */
namespace Alrinor.Sprout.Operations
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    [Serializable]
    public sealed class ChangePointRoleOperation : Operation
    {
        [NonSerialized]
        readonly List<ITechnicalPoint> technicalPoints;

        public ChangePointRoleOperation(IEnumerable<ITechnicalPoint> technicalPoints)
        {
            if (technicalPoints == null)
                throw new ArgumentNullException("technicalPoints");

            // The supplied points only carry the wanted role and Id; the stored entities are
            // looked up again in Execute.
            this.technicalPoints = technicalPoints.ToList();
        }

        public override string AuditLogEntryKind => "ChangePointRole";

        public override bool CanRedo => true;

        public override bool CanUndo => true;

        public override OperationLiveUpdateFlags LiveUpdateFlags
            => OperationLiveUpdateFlags.None;

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));

            var existingTechnicalPoints = operationUnit.GetMany<TechnicalPoint, string>(
                this.technicalPoints.Select(e => e.Id())).ToEntityDictionary();

            foreach (var multiPoint in this.technicalPoints)
            {
                if (!existingTechnicalPoints.TryGetValue(multiPoint.Id(), out var technicalPointToChange))
                    continue;

                // Because this check comes first, an unchanged role never reaches the
                // measured-role checks below.
                if (multiPoint.PointRole == technicalPointToChange.PointRole)
                    continue;

                if (multiPoint.PointRole.IsMeasured())
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "PointRole {0} is not supported.", multiPoint.PointRole));

                if (multiPoint.PointRole == PointRole.Measured)
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "PointRole {0} is not supported.", multiPoint.PointRole));

                // The fetched entity itself is given the new role and then put to the unit.
                technicalPointToChange.PointRole = multiPoint.PointRole;
                operationUnit.Put(technicalPointToChange, true);
            }
        }
    }
}
