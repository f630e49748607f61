/*
 * Creates a time series point result from the entity in the operation context. The entity is
 * stamped with a fixed kind and the creation time, and it is given a name if it has none. It has
 * its kernel result stored when one was passed in, and it is put into the unit before the base
 * create step runs.
 */
using System;
using System.Globalization;

using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Operations.Contracts;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Operations
{
    using global::Alrinor.Sprout.Dom;
    using global::Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Defines a create operation for a <see cref="TimeSeriesPointResult"/>.
    /// </summary>
    [Serializable]
    public sealed class CreateTimeSeriesPointResultOperation : CreateOperation
    {
        /// <summary>
        /// The kernel result.
        /// </summary>
        [NonSerialized] private readonly TimeSeriesPointKernelResult timeSeriesPointKernelResult;

        /// <summary>
        /// Creates the operation that stores the result with its kernel result.
        /// </summary>
        public CreateTimeSeriesPointResultOperation(TimeSeriesPointResult timeSeriesPointResult, TimeSeriesPointKernelResult timeSeriesPointKernelResult)
            : base(new OperationContext(timeSeriesPointResult))
        {
            // The kernel result is marked NonSerialized, so a copy of this operation restored by
            // serialization holds null here and Execute skips storing it.
            this.timeSeriesPointKernelResult = timeSeriesPointKernelResult;
        }

        /// <inheritdoc />
        public override string AuditLogEntryKind
        {
            get { return @"Created Time Series Point Result"; }
        }

        /// <inheritdoc />
        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return OperationLiveUpdateFlags.None; }
        }

        /// <inheritdoc />
        protected override void Execute(OperationUnit operationUnit)
        {
            TimeSeriesPointResult entity = (TimeSeriesPointResult) this.Context.Entity;

            // The kind is overwritten on every run, whatever value the entity carried before.
            entity.ResultKind = @"TimeSeriesPointResult";
            entity.Created = DateTime.Now;

            if (string.IsNullOrEmpty(entity.Name))
            {
                // The fallback name is the current local time formatted with the invariant
                // culture, so it reads the same whatever the user's locale is.
                entity.Name = DateTime.Now.ToString(CultureInfo.InvariantCulture);
            }

            //// ReSharper disable once ConditionIsAlwaysTrueOrFalse
            if (this.timeSeriesPointKernelResult != null)
                entity.StoreResult(operationUnit, this.timeSeriesPointKernelResult);

            operationUnit.Put(entity, true);

            base.Execute(operationUnit);
        }
    }
}
