using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations
{
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Operations.Contracts;
	using Alrinor.Sprout.Persistence;
	using Alrinor.Sprout.Utility.Collections;
	using Alrinor.Sprout.Workspace;
	using Alrinor.Sprout.Workspace.Cache;
	using Alrinor.Sprout.Workspace.Project;
	using Alrinor.Sprout.Workspace.Session;
	using LiveUpdateFlags = Alrinor.Sprout.Operations.Contracts.OperationLiveUpdateFlags;
	using NotificationOptions = Alrinor.Sprout.Operations.Contracts.OperationNotificationOptions;

	[Serializable]
	public abstract class Operation : IOperation, IDisposable
	{
		/// <summary>
		/// The audit log entry kind of operations that change a surface's design (constraints).
		/// </summary>
		public const string ModifyDesignKind = "ModifyDesign";

		#region Constructors

		protected Operation()
			: this(null)
		{
		}

		protected Operation(OperationContext operationContext)
		{
			// A null context is replaced with an empty one, so Context is never null after
			// construction.
			this.context = operationContext ?? new OperationContext();
			// The static default is read only once, here; changing it later does not affect
			// existing operations.
			this.suppressFeedback = DefaultSuppressFeedback;
		}

		#endregion Constructors

		#region Properties

		public static bool DefaultSuppressFeedback
		{
			get { return defaultSuppressFeedback; }
			set { defaultSuppressFeedback = value; }
		}

		public static OperationFactory Factory
		{
			get { return factorySingleton.Value; }
		}

		[Obsolete("Use DocumentContext.Catalog.History or Perspective.Catalog.History")]
		public static IOperationHistory History
		{
			get
			{
				Session activeSession = SessionManager.Instance.ActiveSession;
				if (activeSession == null)
					throw new ActiveSessionRequiredException();

				object activeProject = activeSession.ProjectManager.ActiveProject;
				if (activeProject == null)
					throw new ActiveProjectRequiredException();

				return ((Perspective<IProjectCatalog>)activeProject).Catalog.History;
			}
		}

		public static OperationScheduler Scheduler
		{
			get { return schedulerSingleton.Value; }
		}

		public virtual string AuditLogEntryKind
		{
			get { return string.Empty; }
		}

		public virtual bool CanRedo
		{
			get { return true; }
		}

		public virtual bool CanUndo
		{
			get { return true; }
		}

		public OperationContext Context
		{
			get { return context; }
		}

		public string Description
		{
			get { return description; }
			protected set { description = value; }
		}

		public Exception Exception
		{
			get { return exception; }
			internal set { exception = value; }
		}

		public virtual LiveUpdateFlags LiveUpdateFlags
		{
			get { return LiveUpdateFlags.UpdateAll; }
		}

		public CompositeOperation Owner
		{
			get { return owner; }
			internal set
			{
				// Owner can be set but never cleared back to null.
				if (value == null)
					throw new ArgumentNullException("Owner");

				this.owner = value;
			}
		}

		public QueryCache QueryCache
		{
			get { return this.queryCache; }
		}

		public OperationState State
		{
			get { return this.state; }
			internal set { this.state = value; }
		}

		public virtual bool SuppressAuditLogEntry
		{
			get { return suppressAuditLogEntry; }
			set { suppressAuditLogEntry = value; }
		}

		public virtual bool SuppressFeedback
		{
			get { return suppressFeedback; }
			set { suppressFeedback = value; }
		}

		public TimeSpan TimeElapsed
		{
			get { return timeElapsed; }
			internal set { timeElapsed = value; }
		}

		public DateTime TimeOfExecution
		{
			get { return timeOfExecution; }
			internal set { timeOfExecution = value; }
		}

		public virtual int TotalProgress
		{
			get { return 3; }
		}

		IOperationContext IOperation.Context
		{
			get { return context; }
		}

		internal virtual bool IsEmbedded
		{
			get { return this.isEmbedded; }
			set { this.isEmbedded = value; }
		}

		#endregion Properties

		#region Methods

		public static IEnumerable<Operation> Flatten(IOperation operation)
		{
			if (operation == null)
				yield break;

			var compositeOperation = operation as CompositeOperation;
			if (compositeOperation != null)
			{
				// Composites are expanded recursively, so only leaf operations are yielded, in
				// depth-first order.
				foreach (var childOperation in compositeOperation.Operations.SelectMany(Flatten))
					yield return childOperation;
			}
			else
			{
				// Any IOperation that is not a composite must be an Operation; any other
				// implementation throws InvalidCastException here.
				yield return (Operation)operation;
			}
		}

		public static Operation FromAuditLogEntry(OperationAuditLogEntry auditLogEntry)
		{
			if (auditLogEntry == null)
				throw new ArgumentNullException("DO NOT USE, for revert operations only");

			return OperationConverter.FromByteArray(auditLogEntry.Operation);
		}

		public static LiveUpdateFlags GetLiveUpdateFlags(IOperation operation)
		{
			if (operation == null)
				return 0;

			// The flags of all leaf operations are ORed together; a null or childless composite
			// yields no flags.
			return Flatten(operation)
				.Aggregate(
					(LiveUpdateFlags)0,
					(current, o) => current | o.LiveUpdateFlags
				);
		}

		public static ICollection<ModifiedProperty> GetModifiedPropertiesForType<T>(IOperation operation)
		{
			// Returns null, not an empty list, for null or foreign implementations, so callers
			// have to check for null.
			if (!(operation is Operation))
				return null;

			// Leaves without a context or whose entity is not a T are skipped; duplicates across
			// leaves are collapsed by ModifiedPropertyComparer.
			return Flatten(operation)
				.Where(o => o.Context?.Entity is T)
				.SelectMany(o => o.Context.ModifiedProperties)
				.Distinct(ModifiedPropertyComparer.Instance)
				.ToList();
		}

		public static IDictionary<string, Tuple<object, object, List<DomainObjectDifference>>> GetModifiedSettings(OperationMode mode, IOperation operation)
		{
			if (!(operation is Operation))
				return null;

			// Only leaves that edit GenericSettings take part; the set removes duplicate
			// references to the same operation.
			var supportedOperations = Flatten(operation).Where(o => o.Context.Entity is GenericSettings).ToHashSet();
			var modifiedSettings = new Dictionary<string, Tuple<object, object, List<DomainObjectDifference>>>();

			foreach (var op in supportedOperations)
			{
				var singleModifiedProperty = op.Context.ModifiedProperties.FirstOrDefault(p => StringComparer.OrdinalIgnoreCase.Equals(p.Property.Name, nameof(GenericSettings.Properties)));
				// For Undo the recorded values are swapped, so old and new always describe the
				// direction being applied: undoing a change from A to B reports B as old and A as
				// new.
				var oldValue = mode == OperationMode.Undo ? singleModifiedProperty?.NewValue : singleModifiedProperty?.OldValue;
				var newValue = mode == OperationMode.Undo ? singleModifiedProperty?.OldValue : singleModifiedProperty?.NewValue;

				var oldProperties = (IDictionary<string, object>)oldValue;
				// When no Properties change was recorded, only a "Revert" entry falls back to the
				// entity's current properties as the new side; any other kind leaves it null, so
				// every old key is reported as removed.
				var newProperties = singleModifiedProperty == null ? (((op.AuditLogEntryKind == "Revert") && op.Context.Entity is IGenericSettings iGenericSettigs) ? iGenericSettigs.Properties : null) : (IDictionary<string, object>)newValue;

				if (oldProperties != null)
				{
					foreach (var propertyKey in oldProperties.Keys)
					{
						var leftPropertyValue = oldProperties[propertyKey];
						var rightPropertyValue = (newProperties == null || !newProperties.ContainsKey(propertyKey)) ? null : newProperties[propertyKey];

						// PersistenceSettings is stored as a byte array, so both sides are
						// deserialized before diffing; otherwise the comparison would only see two
						// arrays and not their fields.
						if (StringComparer.OrdinalIgnoreCase.Equals(propertyKey, nameof(Alrinor.Sprout.Dom.Persistence.Settings.PersistenceSettings)))
						{
							var left = leftPropertyValue as byte[];
							var right = rightPropertyValue as byte[];

							leftPropertyValue = left == null ? null : BinaryConverter.FromByteArray<Alrinor.Sprout.Dom.Persistence.Settings.PersistenceSettings>(left);
							rightPropertyValue = right == null ? null : BinaryConverter.FromByteArray<Alrinor.Sprout.Dom.Persistence.Settings.PersistenceSettings>(right);
						}

						// Results are keyed by the settings entity Name, so several operations on
						// the same settings object merge their differences into one entry.
						AddModifiedSettings(modifiedSettings, ((GenericSettings)op.Context.Entity).Name, leftPropertyValue, rightPropertyValue);
					}
				}
				if (newProperties != null)
				{
					// Keys found only on the new side are reported as additions with a null old
					// value; keys present on both sides were already handled by the loop above.
					foreach (var propertyKey in newProperties.Keys.Where(p => oldProperties == null || !oldProperties.ContainsKey(p)))
					{
						var propertyValue = newProperties[propertyKey];
						if (StringComparer.OrdinalIgnoreCase.Equals(propertyKey, nameof(Alrinor.Sprout.Dom.Persistence.Settings.PersistenceSettings)))
						{
							var rv = propertyValue as byte[];
							propertyValue = rv == null ? null : BinaryConverter.FromByteArray<Alrinor.Sprout.Dom.Persistence.Settings.PersistenceSettings>(rv);
						}

						AddModifiedSettings(modifiedSettings, ((GenericSettings)op.Context.Entity).Name, null, propertyValue);
					}
				}
			}

			return modifiedSettings;
		}

		public static ISet<Type> GetTypes(IOperation operation)
		{
			return Flatten(operation)
				.Select(o => o.GetType())
				.ToHashSet();
		}

		public static void LogFailedOperation(IOperation o)
		{
			var operation = o as Operation;
			if (operation != null)
			{
				Logger.Error(operation.Exception, "Failed to {0}", operation.GetType().Name);
			}
			else
			{
				Logger.Error("Failed to fetch null operation");
			}
		}


		public void Cancel()
		{
			// Canceling twice is a no-op and logs only once.
			if (this.State == OperationState.Canceled)
				return;

			Logger.Info(() => string.Format(CultureInfo.InvariantCulture, "Operation {0} canceled externally.", this));

			this.State = OperationState.Canceled;
		}


		/// <summary>
		/// Convert the operation to <see cref="OperationAuditLogEntry"/>.
		/// </summary>
		/// <returns>The operation log entry.</returns>
		public OperationAuditLogEntry CreateAuditLogEntry()
		{
			var auditLogEntry = new OperationAuditLogEntry();

			auditLogEntry.Operation = OperationConverter.ToByteArray(this);
			auditLogEntry.AuditLogEntryKind = AuditLogEntryKind;
			auditLogEntry.CanUndo = CanUndo;
			auditLogEntry.CanRedo = CanRedo;

			// The check runs after serialization, so a missing kind still costs a full
			// serialization before it throws.
			if (string.IsNullOrEmpty(auditLogEntry.AuditLogEntryKind))
				throw new InvalidOperationException("The AuditLogEntryKind should be populated with the operation type. Please override the AuditLogEntryKind getter or the constructor from the concrete operation.");

			return auditLogEntry;
		}


		public void Dispose()
		{
			Dispose(true); // Dispose of unmanaged resources.
			GC.SuppressFinalize(this); // Since this instance has been disposed it no longer needs to be on the finalization queue.
		}


		/// <summary>
		/// Embed operation into this operation unit. Also, calling certain operation methods, like DoExecute, DoFinalize, DoPrepare and LiveUpdateFlags.
		/// </summary>
		/// <param name="operationUnit">The operation unit to be put inside the parameter operation.</param>
		/// <param name="operation">Operation to prepare, finalize or return the flags</param>
		/// <returns>The live update flags of the embedded operation, or none if it was not run to the end.</returns>
		public OperationLiveUpdateFlags Embed(OperationUnit operationUnit, Operation operation)
		{
			if (operationUnit == null)
				throw new ArgumentNullException("operationUnit");

			if (operation == null)
				return 0;

			// The embedding operation must itself still be usable; an embedded step is never run
			// inside a failed or canceled parent.
			this.ThrowIfFailed();

			this.ThrowIfCanceled();

			operation.IsEmbedded = true;

			operation.DoReset(operationUnit);

			operation.DoPrepare(operationUnit);

			// A cancel during Prepare ends the embedding quietly with no flags, and nothing is put
			// into the unit. A cancel at any other point throws.
			if (operation.State == OperationState.Canceled)
				return 0;

			operation.DoExecute(operationUnit);

			operation.DoFinalize(operationUnit);

			// The unit is only put after the embedded operation finalizes, so changes from a
			// half-run step are never committed.
			operationUnit.Put();

			return GetLiveUpdateFlags(operation);
		}


		/// <summary>
		/// Gets the telemetry data for this operation instance.
		/// </summary>
		/// <returns>
		///	The collected telemetry data.
		/// </returns>
		/// <remarks>
		///	The method should extract all noteworthy state changes and collect them in an <see
		/// cref="OperationTelemetryData"/> instance identifiable by the concrete operation's entry assembly
		///	version and type name.  The info should not allow for accidentally tracking user specific
		///	information.  Can return <c>null</c> where no data should be collected.
		/// </remarks>
		public virtual OperationTelemetryData GetTelemetryData()
		{
			return null;
		}

		/// <summary>
		/// Convert the class to <see cref="AuditLogEntry"/> abstract class.
		/// </summary>
		/// <returns>The operation log entry.</returns>
		public virtual AuditLogEntry ToAuditLogEntry()
		{
			return CreateAuditLogEntry();
		}


		internal static bool AreEqual(object a, object b)
		{
			// Properties marked as not serializable are ignored, so two values that differ only in
			// those count as equal.
			return DomainObject.AreEqual(a, b, op => op.ModifiedProperty.Property.IsSerializable != false);
		}

		internal static bool AreEqual(object a, object b, Func<DomainObjectDifference, bool> predicate, out List<TreeNode<DomainObjectDifference>> differences)
		{
			return DomainObject.AreEqual(a, b, predicate, out differences);
		}

		internal static void Notify(Operation operation, Action<Operation> notifyee, NotificationOptions notificationOptions)
		{
			if (notifyee == null || notificationOptions == NotificationOptions.None)
				return;

			// Any notifies regardless of state; otherwise the callback only runs when the state
			// matches one of the requested outcomes.
			if (notificationOptions.HasFlag(NotificationOptions.Always))
			{
				notifyee(operation);
			}
			else if (operation.State == OperationState.Finalized && notificationOptions.HasFlag(NotificationOptions.OnSuccess))
			{
				notifyee(operation);
			}
			else if (operation.State == OperationState.Failed && notificationOptions.HasFlag(NotificationOptions.OnFailure))
			{
				notifyee(operation);
			}
			else if (operation.State == OperationState.Canceled && notificationOptions.HasFlag(NotificationOptions.OnCanceled))
			{
				notifyee(operation);
			}
		}

		/// <summary>
		/// Wrapper for calling protected <see cref="Execute"/> method from embedding operation.
		/// </summary>
		/// <param name="operationUnit"></param>
		internal void DoExecute(OperationUnit operationUnit)
		{
			ThrowIfFailed();

			ThrowIfCanceled();

			this.State = OperationState.Executing;

			var stopwatch = Stopwatch.StartNew();
			// The query cache is only taken from the unit when none is set yet; DoReset always
			// replaces it, so running Reset first ties the operation to the current unit.
			if (this.queryCache == null)
				this.queryCache = operationUnit.QueryCache;

			try
			{
				Execute(operationUnit);

				// A phase canceled from inside keeps the Canceled state and is not promoted to the
				// next state, so later phases throw in ThrowIfCanceled.
				if (this.State == OperationState.Canceled)
					return;
			}
			finally
			{
				stopwatch.Stop();
				this.TimeElapsed += stopwatch.Elapsed;

				// A progress step fires even when the phase throws or is canceled, so each phase
				// reports exactly one step. This matches TotalProgress = 3 for prepare, execute
				// and finalize.
				operationUnit.TriggerProgressStep(this);
			}

			this.State = OperationState.Executed;
		}

		/// <summary>
		/// Wrapper for calling protected <see cref="Finalize"/> method from embedding operation.
		/// </summary>
		/// <param name="operationUnit"></param>
		internal void DoFinalize(OperationUnit operationUnit)
		{
			ThrowIfFailed();

			ThrowIfCanceled();

			this.State = OperationState.Finalizing;

			var stopwatch = Stopwatch.StartNew();

			try
			{
				Finalize(operationUnit);

				if (this.State == OperationState.Canceled)
					return;
			}
			finally
			{
				stopwatch.Stop();
				this.TimeElapsed += stopwatch.Elapsed;

				operationUnit.TriggerProgressStep(this);
			}

			this.State = OperationState.Finalized;
		}

		/// <summary>
		/// Wrapper for calling protected <see cref="Prepare"/> method from embedding operation.
		/// </summary>
		/// <param name="operationUnit"></param>
		internal void DoPrepare(OperationUnit operationUnit)
		{
			this.ThrowIfFailed();

			this.State = OperationState.Preparing;

			Stopwatch stopwatch = Stopwatch.StartNew();
			if (this.queryCache == null)
				this.queryCache = operationUnit.QueryCache;

			try
			{
				Prepare(operationUnit);
				if (State == OperationState.Canceled)
					return;
			}
			finally
			{
				stopwatch.Stop();
				// Prepare is the first timed phase, so it stamps the start time and overwrites
				// TimeElapsed; Execute and Finalize then add to it. For example, 20 ms + 50 ms +
				// 10 ms gives 80 ms in total.
				this.TimeOfExecution = DateTime.Now;
				this.TimeElapsed = stopwatch.Elapsed;

				operationUnit.TriggerProgressStep(this);
			}

			this.State = OperationState.Prepared;
		}

		/// <summary>
		/// Wrapper for calling protected <see cref="Reset"/> method from embedding operation.
		/// </summary>
		/// <param name="operationUnit"></param>
		internal void DoReset(OperationUnit operationUnit)
		{
			ThrowIfFailed();

			this.State = OperationState.Resetting;
			this.queryCache = operationUnit.QueryCache;

			Reset(operationUnit);

			if (this.State == OperationState.Canceled)
				return;

			this.State = OperationState.Reset;
		}

		protected void AddOrUpdateModifiedProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda, object oldValue, object newValue) where T : IMetadataProvider
		{
			// An existing entry for the property keeps its first OldValue and only gets a new
			// NewValue, so repeated edits still report the original value.
			ModifiedProperty first = GetFirstOrDefaultModifiedProperty<T, TProperty>(propertyLambda);
			if (first == null)
			{
				IPropertyMetadata metadata = TypeMetadataProvider.Instance.GetProperty<T, TProperty>(propertyLambda);
				Context.ModifiedProperties.Add(new ModifiedProperty(metadata, oldValue, newValue));
				return;
			}
			UpdateModifiedProperty<object>(first, newValue);
		}

		/// <summary>
		/// Override this to get noticed disposal.
		/// </summary>
		/// <param name="disposing">Might be called explicitly, so <see langword="false"/>.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Repeated Dispose calls are harmless; overrides should check this flag in the same
			// way.
			if (disposed)
				return;

			disposed = true;
		}

		/// <summary>
		/// Override this to make some heavy operations only. READ-ONLY here!
		/// </summary>
		/// <param name="operationUnit">An object storing data about an operation Unit.</param>
		protected virtual void Execute(OperationUnit operationUnit)
		{
		}

		/// <summary>
		/// Override this and call the first line always.
		/// </summary>
		/// <param name="operationUnit">An object storing data about an operation Unit.</param>
		protected virtual void Finalize(OperationUnit operationUnit)
		{
		}

		/// <summary>
		/// matches a LINQ property expression to any first modifiedProperty item found in Context.ModifiedProperties that has equal propertyMetadata (TypeMappings)
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TProperty"></typeparam>
		/// <param name="propertyLambda">the LINQ property expression</param>
		/// <returns>the ModifiedProperty</returns>
		protected ModifiedProperty GetFirstOrDefaultModifiedProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda) where T : IMetadataProvider
		{
			return Context.GetFirstOrDefaultModifiedProperty<T, TProperty>(propertyLambda);
		}

		/// <summary>
		/// matches a LINQ property expression to the single modifiedProperty item in Context.ModifiedProperties that has equal propertyMetadata (TypeMappings)
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TProperty"></typeparam>
		/// <param name="propertyLambda">the LINQ property expression</param>
		/// <returns>the ModifiedProperty</returns>
		protected ModifiedProperty GetSingleModifiedProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda) where T : IMetadataProvider
		{
			return Context.GetSingleModifiedProperty<T, TProperty>(propertyLambda);
		}

		/// <summary>
		/// Performs basic logic for an operation main goal independently.
		/// </summary>
		/// <param name="operationUnit">An object storing data about an operation Unit.</param>
		protected virtual void Prepare(OperationUnit operationUnit)
		{
		}

		/// <summary>
		/// Call this when status changes for the task.
		/// Also user can set arguments for that call, that gonna be processed by synchronisers (UI or Change Manager etc).
		/// </summary>
		/// <param name="feedback">Structure or class for incapsulation of some data needed for that notification.</param>
		protected virtual void PublishFeedback(Feedback feedback)
		{
			// Feedback is dropped only when this operation suppresses it and there is no owner or
			// the owner suppresses it too; a non-suppressing owner still lets embedded feedback
			// through.
			if (feedback == null || (suppressFeedback && (owner == null || owner.SuppressFeedback)))
				return;

			Context.PublishFeedback(this, feedback);
		}

		/// <summary>
		/// Default empty implementation
		/// </summary>
		/// <param name="operationUnit">An object storing data about an operation Unit.</param>
		protected virtual void Reset(OperationUnit operationUnit)
		{
		}

		protected void UpdateModifiedProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda, object newValue) where T : IMetadataProvider
		{
			UpdateModifiedProperty(GetSingleModifiedProperty<T, TProperty>(propertyLambda), newValue);
		}

		private static void AddModifiedSettings(IDictionary<string, Tuple<object, object, List<DomainObjectDifference>>> modifiedSettings, string key, object oldInstance, object newInstance)
		{
			// Nothing is recorded when both sides are null, so a key that is absent before and
			// after never appears in the result.
			if (oldInstance == null && newInstance == null)
				return;

			// With both sides present, the entry is only created once a difference is found, so
			// equal values add no key at all.
			if (oldInstance != null && newInstance != null)
			{
				List<TreeNode<DomainObjectDifference>> differences;
				DomainObject.AreEqual(oldInstance, newInstance, d => true, out differences);
				foreach (var diff in differences.Select(d => d.Value))
					modifiedSettings.GetOrAdd(key, (a) => new Tuple<object, object, List<DomainObjectDifference>>(oldInstance, newInstance, new List<DomainObjectDifference>())).Item3.Add(diff);

				return;
			}

			// With only one side present, every metadata property of that side is listed as a
			// difference, set or cleared as a whole. A value without metadata, such as a plain
			// string, adds nothing.
			var oldInstanceMetadataProvider = oldInstance as IMetadataProvider;
			if (oldInstanceMetadataProvider != null)
			{
				var diffs = new List<DomainObjectDifference>();
				foreach (var property in oldInstanceMetadataProvider.Metadata.Properties.Values)
				{
					var value = property.Get(oldInstance);
					diffs.Add(new DomainObjectDifference { OldInstance = oldInstanceMetadataProvider, NewInstance = null, ModifiedProperty = new ModifiedProperty(property, value, null) });
				}

				modifiedSettings.GetOrAdd(key, (a) => new Tuple<object, object, List<DomainObjectDifference>>(oldInstance, newInstance, new List<DomainObjectDifference>())).Item3.AddRange(diffs);
				return;
			}

			var newInstanceMetadataProvider = newInstance as IMetadataProvider;
			if (newInstanceMetadataProvider != null)
			{
				var diffs = new List<DomainObjectDifference>();
				foreach (var property in newInstanceMetadataProvider.Metadata.Properties.Values)
				{
					var value = property.Get(newInstance);
					diffs.Add(new DomainObjectDifference { OldInstance = null, NewInstance = newInstanceMetadataProvider, ModifiedProperty = new ModifiedProperty(property, null, value) });
				}

				modifiedSettings.GetOrAdd(key, (a) => new Tuple<object, object, List<DomainObjectDifference>>(oldInstance, newInstance, new List<DomainObjectDifference>())).Item3.AddRange(diffs);
				return;
			}
		}

		/// <summary>
		/// Assigns a new NewValue to a ModifiedProperty.
		/// </summary>
		/// <typeparam name="T">The Type of the new value.</typeparam>
		/// <param name="modifiedProperty">The ModifiedProperty to update.</param>
		/// <param name="value">The new value.</param>
		private static void UpdateModifiedProperty<T>(ModifiedProperty modifiedProperty, T value)
		{
			modifiedProperty.NewValue = value;
		}

		internal void ThrowIfCanceled()
		{
			if (this.State == OperationState.Canceled)
				throw new InvalidOperationException("Operation was canceled externally.");
		}

		private void ThrowIfDisposed()
		{
			if (disposed)
				throw new ObjectDisposedException(GetType().FullName);
		}

		private void ThrowIfFailed()
		{
			if (this.State == OperationState.Failed)
				throw new InvalidOperationException(@"Operation has failed. Please check the operation exception for more details. ", this.Exception);
		}

		#endregion Methods

		#region Fields

		private static readonly Lazy<OperationFactory> factorySingleton = new Lazy<OperationFactory>(() => new OperationFactory());

		[DataMember(Name = "oc")]
		private OperationContext context;

		[DataMember(Name = "desc")]
		private string description;

		[NonSerialized]
		private bool disposed;

		[DataMember(Name = "exc")]
		private Exception exception;

		[NonSerialized]
		private bool isEmbedded;

		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		[DataMember(Name = "own")]
		private CompositeOperation owner;

		[NonSerialized]
		private Alrinor.Sprout.Workspace.Cache.QueryCache queryCache;

		private static readonly Lazy<OperationScheduler> schedulerSingleton = new Lazy<OperationScheduler>(() => new OperationScheduler());

		[DataMember(Name = "s")]
		private OperationState state;

		[DataMember(Name = "sae")]
		private bool suppressAuditLogEntry;

		[DataMember(Name = "sfb")]
		private bool suppressFeedback;

		[DataMember(Name = "te")]
		private TimeSpan timeElapsed;

		[DataMember(Name = "toe")]
		private DateTime timeOfExecution;

		#endregion Fields

		private static bool defaultSuppressFeedback;
	}
}
