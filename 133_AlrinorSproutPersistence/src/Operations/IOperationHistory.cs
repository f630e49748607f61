using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Persistence.Operations
{
    /// <summary>
    /// History of executed operations supporting undo and redo.
    /// </summary>
    public interface IOperationHistory
    {
        /// <summary>
        /// Gets a value indicating whether an operation can be redone.
        /// </summary>
        bool CanRedo { get; }

        /// <summary>
        /// Gets a value indicating whether an operation can be undone.
        /// </summary>
        bool CanUndo { get; }

        /// <summary>
        /// Gets the operation failed event.
        /// </summary>
        WeakEvent<OperationFailedEventArgs> OperationFailed { get; }

        /// <summary>
        /// Gets the operation succeeded event.
        /// </summary>
        WeakEvent<OperationSucceededEventArgs> OperationSucceeded { get; }

        /// <summary>
        /// Adds an audit log entry.
        /// </summary>
        void Add(IAuditLogEntry auditLogEntry);

        /// <summary>
        /// Executes an operation.
        /// </summary>
        void Do(IOperation operation);

        /// <summary>
        /// Executes an operation and notifies as requested.
        /// </summary>
        void Do(IOperation operation, Action<IOperation> notification, OperationNotificationOptions notificationOptions);

        /// <summary>
        /// Executes an operation synchronously and notifies as requested.
        /// </summary>
        void DoSync(IOperation operation, Action<IOperation> notification, OperationNotificationOptions notificationOptions);

        /// <summary>
        /// Redoes the last undone operation.
        /// </summary>
        void Redo();

        /// <summary>
        /// Redoes the last undone operation and notifies as requested.
        /// </summary>
        void Redo(Action<IOperation> notification, OperationNotificationOptions notificationOptions);

        /// <summary>
        /// Undoes the last operation.
        /// </summary>
        void Undo();

        /// <summary>
        /// Undoes the last operation and notifies as requested.
        /// </summary>
        void Undo(Action<IOperation> notification, OperationNotificationOptions notificationOptions);
    }
}
