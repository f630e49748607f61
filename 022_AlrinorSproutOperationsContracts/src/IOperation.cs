/*
 * Declares the contract for a model operation: whether it can be undone or redone, its context
 * with the affected entity and changed properties, an exception, live-update flags and telemetry
 * data.
 */
using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Operations.Contracts
{
    public interface IOperation
    {
        string AuditLogEntryKind { get; }

        bool CanRedo { get; }

        bool CanUndo { get; }

        IOperationContext Context { get; }

        Exception Exception { get; }

        OperationLiveUpdateFlags LiveUpdateFlags { get; }

        OperationTelemetryData GetTelemetryData();
    }

    public interface IOperationContext
    {
        IEntity Entity { get; }

        IList<ModifiedProperty> ModifiedProperties { get; }
    }
}
