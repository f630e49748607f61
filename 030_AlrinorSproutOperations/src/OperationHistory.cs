using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using NLog;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Operations
{
  /// <summary>
  /// Implements the <see cref="IOperationHistory"/> interface.
  /// </summary>
  public sealed class OperationHistory : IOperationHistory
  {
    #region Private fields
    /// <summary>
    /// The current logger instance.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// The operation failed event.
    /// </summary>
    private readonly WeakEventPublisher<OperationFailedEventArgs> operationFailed = new WeakEventPublisher<OperationFailedEventArgs>();
    /// <summary>
    /// The operation history changed event.
    /// </summary>
    private readonly WeakEventPublisher<OperationHistoryChangedEventArgs> operationHistoryChanged = new WeakEventPublisher<OperationHistoryChangedEventArgs>();
    /// <summary>
    /// The operation succeeded event.
    /// </summary>
    private readonly WeakEventPublisher<OperationSucceededEventArgs> operationSucceeded = new WeakEventPublisher<OperationSucceededEventArgs>();

    /// <summary>
    /// The operation unit provider.
    /// </summary>
    private readonly ICatalogOperationUnitProvider operationUnitProvider;
    /// <summary>
    /// The redo stack.
    /// Contains all audit log entries that could be redone.
    /// </summary>
    private readonly Stack<OperationAuditLogEntry> redoStack = new Stack<OperationAuditLogEntry>();
    /// <summary>
    /// Object used as lock variable for thread safety.
    /// </summary>
    private readonly object syncRoot = new object();
    /// <summary>
    /// The undo stack.
    /// Contains all audit log entries that could be undone.
    /// </summary>
    private readonly Stack<OperationAuditLogEntry> undoStack = new Stack<OperationAuditLogEntry>();
    /// <summary>
    /// Shows whether the operation history is loaded.
    /// </summary>
    private bool historyLoaded;
    /// <summary>
    /// The currently running task that loads the operation history.
    /// </summary>
    private Task historyloading;
    #endregion
    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="OperationHistory"/> class.
    /// </summary>
    /// <param name="operationUnitProvider">The operation unit provider.</param>
    /// <exception cref="ArgumentNullException">operationUnitProvider</exception>
    internal OperationHistory(ICatalogOperationUnitProvider operationUnitProvider)
    {
      if (operationUnitProvider == null)
        throw new ArgumentNullException(nameof(operationUnitProvider));

      // Subscribe to disposing operation unit provider.
      this.operationUnitProvider = operationUnitProvider;
      // When the provider is disposed, the scheduler handlers are detached and the stacks are
      // emptied. Clearing the loaded flag makes the next access reload the history.
      this.operationUnitProvider.Disposing.Subscribe(
        (sender, args) =>
        {
          lock (this.syncRoot)
          {
            // Unsubscribe from operation schedulers.
            Operation.Scheduler.OperationSucceeded -= this.OnOperationSucceeded;
            Operation.Scheduler.OperationFailed -= this.OnOperationFailed;

            redoStack.Clear();
            undoStack.Clear();

            historyLoaded = false;
          }
        });

      // Subscribe on the operation scheduler operation succeeded events.
      Operation.Scheduler.OperationSucceeded += this.OnOperationSucceeded;
      Operation.Scheduler.OperationFailed += this.OnOperationFailed;
    }
    #endregion
    #region IOperationHistory implementation
    /// <summary>
    /// Gets a value indicating whether this instance can redo the last operation.
    /// </summary>
    /// <value>
    /// 	<see langword="true" /> if this instance can redo; otherwise, <see langword="false" />.
    /// </value>
    public bool CanRedo => this.GetRedoStackCount(null) > 0;
    /// <summary>
    /// Gets a value indicating whether this instance can undo the last operation.
    /// </summary>
    /// <value>
    /// 	<see langword="true" /> if this instance can undo; otherwise, <see langword="false" />.
    /// </value>
    public bool CanUndo => this.GetUndoStackCount(null) > 0;
    /// <summary>
    /// Gets the operation failed event.
    /// </summary>
    /// <value>The operation failed event.</value>
    public WeakEvent<OperationFailedEventArgs> OperationFailed => this.operationFailed;
    /// <summary>
    /// Gets the operation history changed event.
    /// </summary>
    /// <value>The operation history changed event.</value>
    public WeakEvent<OperationHistoryChangedEventArgs> OperationHistoryChanged => this.operationHistoryChanged;
    /// <summary>
    /// Gets the operation succeeded event.
    /// </summary>
    /// <value>The operation succeeded event.</value>
    public WeakEvent<OperationSucceededEventArgs> OperationSucceeded => this.operationSucceeded;
    /// <summary>
    /// Adds the audit log entry.
    /// </summary>
    /// <param name="auditLogEntry">The audit log entry.</param>
    /// <exception cref="ArgumentNullException"><c>auditLogEntry</c></exception>
    /// <exception cref="ArgumentException"><c>auditLogEntry</c></exception>
    public void Add(IAuditLogEntry auditLogEntry)
    {
      // Only plain audit entries of a named kind are accepted. History entries must go through Do
      // so they reach the stacks.
      if (auditLogEntry == null)
        throw new ArgumentNullException(nameof(auditLogEntry));

      // Check for already added object.
      if (auditLogEntry is OperationAuditLogEntry)
        throw new ArgumentException("Operation audit log entry was already added to the operation history.", nameof(auditLogEntry));

      // Entries without a kind are rejected, because the kind identifies the entry in the log and
      // in telemetry.
      if (String.IsNullOrEmpty(auditLogEntry.AuditLogEntryKind))
        throw new ArgumentException("Audit log entry must be of an operation specific kind.", nameof(auditLogEntry));

      // The entry is stored by AddAuditLogEntry. That operation suppresses its own audit entry, so
      // PutAuditLogEntry only passes it on and never touches the stacks.
      Operation.Scheduler.Schedule(
        OperationMode.Execute,
        this.operationUnitProvider,
        new AddAuditLogEntry(auditLogEntry as AuditLogEntry),
        null,
        this.PutAuditLogEntry,
        Operation.LogFailedOperation,
        OperationNotificationOptions.OnFailure);
    }
    /// <summary>
    /// Does the specified operation.
    /// </summary>
    /// <param name="operation">The operation.</param>
    public void Do(IOperation operation) => this.Do(operation, Operation.LogFailedOperation, OperationNotificationOptions.OnFailure);

    /// <summary>
    /// Does the specified operation.
    /// </summary>
    /// <param name="operation">The operation.</param>
    /// <param name="notification">The notification.</param>
    /// <param name="notificationOptions">The notification options.</param>
    public void Do(IOperation operation, Action<IOperation> notification, OperationNotificationOptions notificationOptions)
    {
      if (operation == null)
        return;

      // The history must be loaded before the operation runs. PutAuditLogEntry changes the stacks,
      // and a later Reset would otherwise overwrite them.
      lock (this.syncRoot)
        this.EnsureHistory();

      Operation.Scheduler.Schedule(
          OperationMode.Execute,
          this.operationUnitProvider,
          operation as Operation,
          null,
          this.PutAuditLogEntry,
          notification,
          notificationOptions);
    }
    /// <summary>
    /// Does the specified operation synchronous.
    /// </summary>
    /// <param name="operation">The operation.</param>
    public void DoSync(IOperation operation) => this.DoSync(operation, null, OperationNotificationOptions.None);

    /// <summary>
    /// Does the specified operation synchronous.
    /// </summary>
    /// <param name="operation">The operation.</param>
    /// <param name="notification">The notification.</param>
    /// <param name="notificationOptions">The notification options.</param>
    public void DoSync(IOperation operation, Action<IOperation> notification, OperationNotificationOptions notificationOptions)
    {
      if (operation == null)
        return;

      lock (this.syncRoot)
        this.EnsureHistory();

      Operation.Scheduler.Execute(
          OperationMode.Execute,
          this.operationUnitProvider,
          operation as Operation,
          null,
          this.PutAuditLogEntry,
          notification,
          notificationOptions);
    }
    /// <summary>
    /// Gets the RedoStack count when the history has been enlisted.
    /// </summary>
    /// <param name="historyLoaded">The action to execute when the history has been loaded.</param>
    /// <returns>Count The redostack count</returns>
    public int GetRedoStackCount(Action<IOperationHistory> historyLoaded)
    {
      lock (this.syncRoot)
      {
        if (!this.historyLoaded)
        {
          // Only one loading task is started. Later callers attach their callbacks to the same
          // task.
          if (this.historyloading == null)
            this.historyloading = Task.Factory.StartNew(this.EnsureHistory);

          if (historyLoaded != null)
            this.historyloading.ContinueWith((a) => historyLoaded(this));
        }

        // A result of -1 means the history is still loading. CanRedo and CanUndo then report
        // false.
        return this.historyLoaded ? this.redoStack.Count : -1;
      }
    }
    /// <summary>
    /// Gets the UndoStack count when the history has been enlisted.
    /// </summary>
    /// <param name="historyLoaded">The action to execute when the history has been loaded.</param>
    /// <returns>Count The undostack count</returns>
    public int GetUndoStackCount(Action<IOperationHistory> historyLoaded)
    {
      lock (this.syncRoot)
      {
        if (!this.historyLoaded)
        {
          if (this.historyloading == null)
            this.historyloading = Task.Run(() => {
              // If the provider is disposed while loading, the error is swallowed here, unlike in
              // GetRedoStackCount.
              try {
                this.EnsureHistory();
              } catch(ObjectDisposedException) {//If shuting down, the Task job is performed after undoStack and redoStack has been disposed.
              }
            });

          if (historyLoaded != null)
            this.historyloading.ContinueWith((a) => historyLoaded(this));
        }

        return this.historyLoaded ? this.undoStack.Count : -1;
      }
    }
    /// <summary>
    /// Redoes the last operation.
    /// </summary>
    public void Redo() => this.Redo(null, OperationNotificationOptions.None);

    /// <summary>
    /// Redoes the last operation.
    /// </summary>
    /// <param name="notification">The notification.</param>
    /// <param name="notificationOptions">The notification options.</param>
    /// <exception cref="InvalidOperationException">Cannot redo another operation.</exception>
    /// <exception cref="InvalidOperationException">Operation '{0}' is not yet undone.</exception>
    /// <exception cref="InvalidOperationException">Cannot re-do a transient operation '{0}'.</exception>
    /// <exception cref="InvalidOperationException">Cannot re-do an operation '{0}' that is not valid.</exception>
    public void Redo(Action<IOperation> notification, OperationNotificationOptions notificationOptions)
    {
      // CanRedo can start a background load. While that load runs, this method throws instead of
      // waiting for it.
      if (!this.CanRedo)
        throw new InvalidOperationException("Cannot redo another operation.");

      OperationAuditLogEntry auditLogEntry;
      // The entry is taken off the stack before scheduling, so a second Redo cannot pick the same
      // entry. Every failed or canceled path below pushes it back.
      lock (this.syncRoot)
        auditLogEntry = this.redoStack.Pop();

      // These checks throw after the pop, so the entry is not returned to the redo stack.
      if (!auditLogEntry.Undone)
        throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Operation '{0}' is not yet undone.", auditLogEntry));

      if (auditLogEntry.IsTransient())
        throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Cannot re-do a transient operation '{0}'.", auditLogEntry));

      if (!auditLogEntry.IsValid)
        throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Cannot re-do an operation '{0}' that is not valid.", auditLogEntry));

      Operation.Scheduler.Schedule(
        OperationMode.Redo,
        this.operationUnitProvider,
        Operation.FromAuditLogEntry(auditLogEntry),
        auditLogEntry.Changelist,
        (unit, operation) =>
        {
          lock (this.syncRoot)
          {
            // Only a finalized redo marks the entry as done again and persists that. Any other end
            // state returns it to the redo stack.
            if (operation.State == OperationState.Finalized)
            {
              // Redone the audit log entry.
              auditLogEntry.Undone = false;

              // Update the audit log entry in the database.
              unit.Inner.Update(auditLogEntry);

              // Push into undo stack.
              undoStack.Push(auditLogEntry);

              // Raise operation history changed event.
              this.OnOperationHistoryChanged(auditLogEntry, OperationMode.Redo);
            }
            else
            {
              // Push into redo stack.
              this.redoStack.Push(auditLogEntry);
            }
          }

          return auditLogEntry;
        },
        o =>
        {
          // Cancellation pushes the entry back here without taking the lock.
          if (o.State == OperationState.Canceled)
          {
            // Put the audit log entry back onto the redo stack.
            this.redoStack.Push(auditLogEntry);
          }

          // notification.
          Operation.Notify(o, notification, notificationOptions);
        },
        OperationNotificationOptions.Always);
    }
    /// <summary>
    /// Undoes the last operation.
    /// </summary>
    public void Undo() => this.Undo(null, OperationNotificationOptions.None);

    /// <summary>
    /// Undoes the last operation.
    /// </summary>
    /// <param name="notification">The notification.</param>
    /// <param name="notificationOptions">The notification options.</param>
    /// <exception cref="InvalidOperationException">Cannot undo another operation.</exception>
    /// <exception cref="InvalidOperationException">Operation '{0}' is already undone.</exception>
    /// <exception cref="InvalidOperationException">Cannot undo a transient operation '{0}'.</exception>
    /// <exception cref="InvalidOperationException">Cannot undo an operation '{0}' that is not valid.</exception>
    public void Undo(Action<IOperation> notification, OperationNotificationOptions notificationOptions)
    {
      if (!this.CanUndo)
        throw new InvalidOperationException("Cannot undo another operation.");

      OperationAuditLogEntry auditLogEntry;
      // The entry is popped first for the same reason as in Redo. Every failed or canceled path
      // below puts it back.
      lock (this.syncRoot)
        auditLogEntry = this.undoStack.Pop();

      if (auditLogEntry.Undone)
        throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Operation '{0}' is already undone.", auditLogEntry));

      if (auditLogEntry.IsTransient())
        throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Cannot undo a transient operation '{0}'.", auditLogEntry));

      if (!auditLogEntry.IsValid)
        throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Cannot undo an operation '{0}' that is not valid.", auditLogEntry));


      Operation.Scheduler.Schedule(
        OperationMode.Undo,
        this.operationUnitProvider,
        Operation.FromAuditLogEntry(auditLogEntry),
        auditLogEntry.Changelist,
        (unit, operation) =>
        {
          lock (this.syncRoot)
          {
            if (operation.State != OperationState.Finalized)
            {
              // Push into undo stack.
              this.undoStack.Push(auditLogEntry);
            }
            else
            {
              // Undone the audit log entry.
              auditLogEntry.Undone = true;

              // Update the audit log entry in the database.
              ((ICatalogOperationUnit)unit.Inner).Update(auditLogEntry);

              // An undone operation that cannot be redone is kept in the database as undone, but
              // it leaves the in-memory history.
              if (operation.CanUndo && operation.CanRedo)
              {
                // Push into redo stack.
                this.redoStack.Push(auditLogEntry);
              }

              // Raise operation history changed event.
              this.OnOperationHistoryChanged(auditLogEntry, OperationMode.Undo);
            }
          }

          return auditLogEntry;
        },
        o =>
        {
          // Cancellation pushes the entry back here without taking the lock.
          if (o.State == OperationState.Canceled)
          {
            // Put the audit log entry back onto the undo stack.
            this.undoStack.Push(auditLogEntry);
          }

          // notification.
          Operation.Notify(o, notification, notificationOptions);
        },
        OperationNotificationOptions.Always);
    }
    #endregion
    #region Internal methods
    /// <summary>
    /// Clears this instance.
    /// </summary>
    internal void Clear()
    {
      lock (this.syncRoot)
      {
        this.redoStack.Clear();
        this.undoStack.Clear();
        // Clear the database.
        using (var unit = (ICatalogOperationUnit)this.operationUnitProvider.BeginReadWrite())
        {
          // Removing every stored history entry keeps a later Reset from loading the old history
          // again.
          unit.Get<OperationAuditLogEntry>().ForEach(unit.Remove);
        }
      }
    }
    /// <summary>
    /// Resets the specified operation unit.
    /// </summary>
    internal void Reset()
    {
      // Load all undo and redo audit log entries.
      List<OperationAuditLogEntry> undo;
      List<OperationAuditLogEntry> redo;
      var invalidRedoList = false;
      using (var unit = (ICatalogOperationUnit)this.operationUnitProvider.BeginRead())
      {
        undo = new List<OperationAuditLogEntry>();
        redo = new List<OperationAuditLogEntry>();

        // Entries are replayed oldest first. Each undone entry goes onto the redo list. Each entry
        // that is not undone goes onto the undo list, and an entry that cannot be undone clears
        // that list, because nothing older than it can be undone any more.
        unit.Get<OperationAuditLogEntry>().OrderBy(e => e.Created).ForEach(e =>
        {
          if (e.Undone)
          {
            // An undone entry that cannot be undone or redone is an inconsistent record, and
            // loading the history stops with InvalidDataException.
            if (!e.CanUndo || !e.CanRedo)
              throw new InvalidDataException(String.Format(CultureInfo.InvariantCulture, "OperationAuditLogEntry '{0}' is in an invalid state.", e));

            redo.Add(e);
          }
          else
          {
            // A done entry created after an undone one means the undone entries can no longer be
            // redone in order. The error is logged once, and all collected redo entries are later
            // removed.
            if (!invalidRedoList && redo.Count > 0)
            {
              Logger.Error("Redo lost, operation cannot be done after an undo");
              invalidRedoList = true;
            }

            // For example, with entries A, B, C (C cannot be undone) and D, the undo list ends up
            // as just D.
            if (e.CanUndo)
              undo.Add(e);
            else
              undo.Clear();
          }
        });
      }

      // In the invalid case the redo list is deleted from the database and emptied, so nothing is
      // pushed onto the redo stack below.
      if (invalidRedoList)
      {
        // Remove the lost redo entries from the database.
        using (var unit = (ICatalogOperationUnit)this.operationUnitProvider.BeginReadWrite())
        {
          redo.ForEach(unit.Remove);
        }

        redo.Clear();
      }
      else
      {
        // Reverse redo list to get the correct order for LIFO stack.
        redo.Reverse();
      }

      // The stacks are rebuilt in one locked step so readers never see a half-filled history. The
      // loading task is also released here, so a later reload can start again.
      lock (this.syncRoot)
      {
        // Undo and redo stack contains all undone and redone audit log entries.
        // Put all entries onto the stack.
        this.redoStack.Clear();
        // After the reverse, the oldest undone entry is pushed last and sits on top, so it is
        // redone first.
        redo.ForEach(this.redoStack.Push);
        this.undoStack.Clear();
        // The undo list runs oldest to newest, so the newest done entry ends on top of the undo
        // stack.
        undo.ForEach(this.undoStack.Push);

        this.historyLoaded = true;
        this.historyloading = null;
      }
    }
    #endregion
    #region Private methods
    /// <summary>
    /// The history load method.
    /// </summary>
    private void EnsureHistory()
    {
      // The flag is copied under the lock, but Reset runs outside it. Two callers that both see
      // false may therefore both run Reset, and the last one to finish sets the stacks.
      bool lHistoryLoaded;
      lock (this.syncRoot)
      {
        lHistoryLoaded = this.historyLoaded;
      }

      // Lazy loading of operation history.
      if (lHistoryLoaded)
        return;

      // Reset logic
      this.Reset();
    }
    /// <summary>
    /// Handle the operation failed in the operation scheduler.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="operationFailedEventArgs">The operation failed event arguments.</param>
    private void OnOperationFailed(object sender, OperationFailedEventArgs operationFailedEventArgs)
    {
      // Filter out operation failed messages involving other unit providers.
      if (!this.operationUnitProvider.Equals(operationFailedEventArgs?.OperationUnitProvider))
        return;

      this.operationFailed.Publish(this, operationFailedEventArgs);
    }
    /// <summary>
    /// Handle the operation history changed event.
    /// </summary>
    /// <param name="auditLogEntry">The audit log entry.</param>
    /// <param name="mode">The operation mode.</param>
    private void OnOperationHistoryChanged(OperationAuditLogEntry auditLogEntry, OperationMode mode)
    {
      // Filter out null audit log entries.
      if (auditLogEntry == null)
        return;

      this.operationHistoryChanged.Publish(this, new OperationHistoryChangedEventArgs(auditLogEntry, mode));
    }
    /// <summary>
    /// Handle the operation succeeded in the operation scheduler.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="operationSucceededEventArgs">The operation succeeded event arguments.</param>
    private void OnOperationSucceeded(object sender, OperationSucceededEventArgs operationSucceededEventArgs)
    {
      // Filter out operation succeeded messages involving other unit providers.
      if (!this.operationUnitProvider.Equals(operationSucceededEventArgs?.OperationUnitProvider))
        return;

      this.operationSucceeded.Publish(this, operationSucceededEventArgs);
    }
    /// <summary>
    /// Puts an audit log entry.
    /// </summary>
    /// <param name="unit">The unit.</param>
    /// <param name="operation">The operation.</param>
    /// <returns>The audit log entry.</returns>
    /// <exception cref="InvalidOperationException">Cannot put operation {0} on history stack.</exception>
    private IAuditLogEntry PutAuditLogEntry(OperationUnit unit, Operation operation)
    {
      IAuditLogEntry auditLogEntry;
      // An operation that suppresses its audit entry does not touch the history stacks. Only
      // AddAuditLogEntry hands back the single AuditLogEntry it added to the unit. SingleOrDefault
      // throws if the unit holds more than one.
      if (operation.SuppressAuditLogEntry)
      {
        // Take the audit log entry that was immediately given.
        auditLogEntry = operation is AddAuditLogEntry ? unit.NewEntities.OfType<AuditLogEntry>().SingleOrDefault() : null;
      }
      else
      {
        // Create audit log entry.
        auditLogEntry = operation.ToAuditLogEntry();

        var operationAuditLogEntry = auditLogEntry as OperationAuditLogEntry;
        // Entries that are not OperationAuditLogEntry are stored for telemetry only and never
        // enter the undo or redo stacks.
        if (operationAuditLogEntry == null)
        {
          // Audit log entries that are not part of the history are only registered.
          if (auditLogEntry != null)
            this.PutAuditLogEntry(unit, auditLogEntry);
        }
        else
        {
          // Check for a new and not yet undone audit log entry.
          if (operationAuditLogEntry.Undone)
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Cannot put operation {0} on history stack.", operationAuditLogEntry));

          // A new history entry must still be transient, meaning not yet persisted. An entry that
          // is already stored cannot be pushed a second time.
          if (!operationAuditLogEntry.IsTransient())
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Cannot put operation {0} on history stack.", operationAuditLogEntry));

          // Check whether it is of a valid kind.
          if (!operationAuditLogEntry.IsValid)
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Cannot put operation {0} on history stack.", operationAuditLogEntry));

          // The redo rows are removed, the new entry is written, and the stacks are updated in one
          // locked step, so the database and the stacks stay in step.
          lock (this.syncRoot)
          {
            // Collect the changelist from the operation unit and assign it to the changelist attribute of the audit log entry.
            operationAuditLogEntry.Changelist = unit.Changelist;

            Logger.Info(
              () => string.Format(
                CultureInfo.InvariantCulture,
                "Performed the operation '{0}' of kind '{1}' (operation: {2} bytes, changelist: {3} bytes, properties: {4} bytes, elapsed: {5} ms).",
                operation.GetType().Name,
                operationAuditLogEntry.AuditLogEntryKind,
                operationAuditLogEntry.Operation?.Length ?? 0,
                operationAuditLogEntry.Changelist.Length,
                operationAuditLogEntry.Properties?.Values.OfType<byte[]>().Sum(b => b.Length) ?? 0,
                operation.TimeElapsed.TotalMilliseconds));

            // Any new operation makes the redo history invalid, so those rows are removed from the
            // database before the new entry is stored.
            var database = (ICatalogOperationUnit) unit.Inner;

            // Delete the audit log entries of the redo stack.
            redoStack.ToList().ForEach(database.Remove);

            // Write the audit log into the database.
            database.Put(operationAuditLogEntry, false);

            // Discard the complete redo stack.
            redoStack.Clear();

            // An operation that cannot be undone cuts off everything older than it. This is the
            // same rule Reset applies when it rebuilds the history from the database.
            if (operation.CanUndo)
            {
              // Push onto undo stack.
              undoStack.Push(operationAuditLogEntry);
            }
            else
            {
              // Discard the complete undo stack.
              undoStack.Clear();
            }
          }
        }
      }

      // Raise audit log entry created.
      this.OnOperationHistoryChanged(auditLogEntry as OperationAuditLogEntry, OperationMode.Execute);

      return auditLogEntry;
    }
    /// <summary>
    /// Puts an audit log entry.
    /// </summary>
    /// <param name="unit">The unit.</param>
    /// <param name="e">The audit log entry.</param>
    private void PutAuditLogEntry(OperationUnit unit, IAuditLogEntry e)
    {
      var auditLogEntry = e as AuditLogEntry;
      if (auditLogEntry == null)
        return;

      lock (this.syncRoot)
      {
        Logger.Info(
          () => string.Format(
            CultureInfo.InvariantCulture,
            "Registered the operation '{0}' (used for telemetry).",
            auditLogEntry.AuditLogEntryKind));
        ((ICatalogOperationUnit)unit.Inner).Put(auditLogEntry, false);
      }
    }
    #endregion
    #region Nested Types
    /// <summary>
    /// The add audit log entry operation.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    private sealed class AddAuditLogEntry : Operation
    {
      /// <summary>
      /// The audit log entry.
      /// </summary>
      [NonSerialized]
      private readonly AuditLogEntry auditLogEntry;
      /// <summary>
      /// Initializes a new instance of the <see cref="AddAuditLogEntry"/> class.
      /// </summary>
      /// <param name="auditLogEntry">The audit log entry.</param>
      public AddAuditLogEntry(AuditLogEntry auditLogEntry)
      {
        this.auditLogEntry = auditLogEntry;
      }
      /// <summary>
      /// Gets a value indicating whether this instance can redo.
      /// </summary>
      /// <value>
      /// 	<see langword="true" /> if this instance can redo; otherwise, <see langword="false" />.
      /// </value>
      public override bool CanRedo => false;
      /// <summary>
      /// Gets a value indicating whether this instance can undo.
      /// </summary>
      /// <value>
      /// 	<see langword="true" /> if this instance can undo; otherwise, <see langword="false" />.
      /// </value>
      public override bool CanUndo => false;
      /// <summary>
      /// Gets the audit log entry kind.
      /// </summary>
      /// <value>The audit log entry kind.</value>
      public override string AuditLogEntryKind {
        get
        {
          // An empty kind is returned when there is no entry, and Add rejects empty kinds before
          // it gets here.
          var auditLogEntryKind = auditLogEntry == null ? null : auditLogEntry.AuditLogEntryKind;
          return auditLogEntryKind ?? string.Empty;
        }
      }

      /// <summary>
      /// Determines whether the operation is suppressing an audit log entry.
      /// </summary>
      /// <returns><see langword="true" />, if an audit log entry is suppressed; otherwise, <see langword="false" />.</returns>
      /// <remarks>This function must always return <see langword="true" />. Do not change it by design. Leave the implementation as it is.</remarks>
      public override bool SuppressAuditLogEntry => true;

      /// <summary>
      /// Determines whether to suppress user feedback on execution.
      /// </summary>
      /// <value><see langword="true" />, if user feedback is suppressed; otherwise, <see langword="false" />.</value>
      /// <remarks>This function must always return <see langword="true" />. Do not change it by design. Leave the implementation as it is.</remarks>
      public override bool SuppressFeedback => true;

      /// <summary>
      /// Executes the operation with the specified operation unit.
      /// </summary>
      /// <param name="operationUnit">The operation unit.</param>
      protected override void Execute(OperationUnit operationUnit)
      {
        // A null entry, which Add produces when the argument is not an AuditLogEntry, makes this
        // operation store nothing.
        if (this.auditLogEntry != null)
        {
          Logger.Info(
            () => string.Format(
              CultureInfo.InvariantCulture,
              "Saved operation '{0}' to the history.", 
              this.auditLogEntry.AuditLogEntryKind));

          // Save the audit log entry.
          operationUnit.Put(this.auditLogEntry, false);
        }
      }
    }
    #endregion
  }
}
