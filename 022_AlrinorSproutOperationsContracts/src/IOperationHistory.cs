using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility.Events;
using System;

namespace Alrinor.Sprout.Operations.Contracts
{
    /// <summary>
    /// Provides an undo/redo stack for model operations.
    /// </summary>
    [CLSCompliant(false)]
    public interface IOperationHistory
    {
        /// <summary>
        /// Gets a value indicating whether this instance has at least one operation to redo.
        /// </summary>
        bool CanRedo { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has at least one operation to undo.
        /// </summary>
        bool CanUndo { get; }

        /// <summary>
        /// Occurs when the history encounters an unhandled exception while performing changes to the
        /// project or catalog.
        /// </summary>
        WeakEvent<OperationFailedEventArgs> OperationFailed { get; }

        /// <summary>
        /// Occurs when a change occurs to the structure of the operation collections held by this instance.
        /// </summary>
        WeakEvent<OperationHistoryChangedEventArgs> OperationHistoryChanged { get; }

        /// <summary>
        /// Occurs when this instance successfully executes an operation (in the Do(), Undo() or Redo()
        /// methods).
        /// </summary>
        WeakEvent<OperationSucceededEventArgs> OperationSucceeded { get; }

        /// <summary>
        /// Adds an audit log entry which is stored with the next operation that is sent to the history.
        /// </summary>
        /// <param name="auditLogEntry">The audit log entry.</param>
        void Add(IAuditLogEntry auditLogEntry);

        /// <summary>
        /// Executes an asynchronous operation.
        /// An operation that is not executed asynchronously will freeze the application interface
        /// until the operation completes and the notification is raised.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="notification">If not null, the action to call upon completion (success, failure or cancelation).</param>
        /// <param name="notificationOptions">Customizes which notifications should be raised on completion of the operation.</param>
        void Do(IOperation operation, Action<IOperation> notification, OperationNotificationOptions notificationOptions);

        /// <summary>
        /// Executes an asynchronous operation.
        /// An operation that is not executed asynchronously will freeze the application interface
        /// until the operation completes and the notification is raised.
        /// </summary>
        /// <param name="operation">The operation.</param>
        void Do(IOperation operation);

        /// <summary>
        /// Executes a synchronous operation.
        /// A synchronous operation will freeze the application interface until the operation completes.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="notification">If not null, the action to call upon completion (success, failure or cancelation).</param>
        /// <param name="notificationOptions">Customizes which notifications should be raised on completion of the operation.</param>
        void DoSync(IOperation operation, Action<IOperation> notification, OperationNotificationOptions notificationOptions);

        /// <summary>
        /// Executes a synchronous operation.
        /// A synchronous operation will freeze the application interface until the operation completes.
        /// </summary>
        /// <param name="operation">The operation.</param>
        void DoSync(IOperation operation);

        /// <summary>
        /// Gets the number of operations in the redo stack for the entity type on which this catalog operation unit history operates,
        /// if available.  A return value of -1 indicates the stack count is not available.  This may occur
        /// when the history is initializing.
        /// </summary>
        /// <param name="historyLoaded">
        /// If not null, will be called when the history has finished loading and the stack count becomes available.  The history
        /// passed will be 'this' if the stack count is available when this method is called.  If notification is desired
        /// in all cases then this method should be called from the history loaded callback.  The callback's history argument
        /// should then be used instead of directly referencing the closure's copy.
        /// </param>
        /// <returns>
        /// The number of operations in the redo stack, or -1 if the stack count is not available at this time.
        /// </returns>
        int GetRedoStackCount(Action<IOperationHistory> historyLoaded);

        /// <summary>
        /// Gets the number of operations in the undo stack for the entity type on which this catalog operation unit history operates,
        /// if available.  A return value of -1 indicates the stack count is not available.  This may occur
        /// when the history is initializing.
        /// </summary>
        /// <param name="historyLoaded">
        /// If not null, will be called when the history has finished loading and the stack count becomes available.  The history
        /// passed will be 'this' if the stack count is available when this method is called.  If notification is desired
        /// in all cases then this method should be called from the history loaded callback.  The callback's history argument
        /// should then be used instead of directly referencing the closure's copy.
        /// </param>
        /// <returns>
        /// The number of operations in the undo stack, or -1 if the stack count is not available at this time.
        /// </returns>
        int GetUndoStackCount(Action<IOperationHistory> historyLoaded);

        /// <summary>
        /// Asynchronously redoes the most recently undone operation, if there is one on this instance's redo stack.
        /// </summary>
        void Redo();

        /// <summary>
        /// Asynchronously redoes the most recently undone operation, if there is one on this instance's redo stack.
        /// </summary>
        /// <param name="notification">If not null, the action to call upon completion (success, failure or cancelation).</param>
        /// <param name="notificationOptions">Customizes which notifications should be raised on completion of the operation.</param>
        void Redo(Action<IOperation> notification, OperationNotificationOptions notificationOptions);

        /// <summary>
        /// Asynchronously undoes the most recently completed operation, if there is one on this instance's undo stack.
        /// </summary>
        void Undo();

        /// <summary>
        /// Asynchronously undoes the most recently completed operation, if there is one on this instance's undo stack.
        /// </summary>
        /// <param name="notification">If not null, the action to call upon completion (success, failure or cancelation).</param>
        /// <param name="notificationOptions">Customizes which notifications should be raised on completion of the operation.</param>
        void Undo(Action<IOperation> notification, OperationNotificationOptions notificationOptions);
    }
}
