/*
 * Subscribes a lazily created singleton to the global operation scheduler's lifecycle events,
 * holding busy tickets while operations prepare, execute or post-update, and sending telemetry
 * when they succeed or fail. Preparing, executing and post-updating events push a ticket onto a
 * stack. Prepared, finalized, cancelled, succeeded and failed events drain that stack, disposing
 * each ticket. On success or failure, properties and metrics are built from the operation's own
 * telemetry data, its type, its execution mode and its audit log entry kind. They are then
 * enriched by operation kind and tracked on a background task. Handlers are attached only after
 * Initialize, and Uninitialize removes the same set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Extensions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Shell.Properties;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Windows.Shell
{
	/// <summary>
	/// Observes the global <see cref="Operation.Scheduler" /> to track the state <see cref="OperationSchedulerState" />.
	/// Incoming operations are monitored in the <see cref="BusyManager" />.
	/// Outgoing exceptions are packed with additional information and tracked in the <see cref="TelemetryClient" />.
	/// </summary>
	internal sealed class OperationScheduleStateObserver
	{
		/// <summary>
		/// Lazy creates the single instance on the first read of Instance; its default mode runs
		/// the factory only once even when several threads race.
		/// </summary>
		private static readonly Lazy<OperationScheduleStateObserver> s_observer = new Lazy<OperationScheduleStateObserver>(() => new OperationScheduleStateObserver());
		private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Begin handlers push and end handlers empty the whole stack, so a Preparing followed by
		/// an Executing with no end event in between is released by one later end event.
		/// </summary>
		private readonly Stack<BusyTicket> _tickets = new Stack<BusyTicket>();

		private OperationScheduleStateObserver()
		{
		}

		/// <summary>
		/// Gets the singleton instance.
		/// </summary>
		public static OperationScheduleStateObserver Instance
		{
			get { return s_observer.Value; }
		}

		/// <summary>
		/// Reads Operation.Scheduler at call time; each call adds another subscription per event,
		/// so it is meant to be paired with one Uninitialize call.
		/// </summary>
		public void Initialize()
		{
			var scheduler = Operation.Scheduler;
			scheduler.OperationPreparing += OnOperationPreparing;
			scheduler.OperationPrepared += OnOperationPrepared;
			scheduler.OperationExecuting += OnOperationExecuting;
			scheduler.OperationSucceeded += OnOperationSucceeded;
			scheduler.OperationFinalized += OnOperationFinalized;
			scheduler.OperationPostUpdating += OnOperationPostUpdating;
			scheduler.OperationFailed += OnOperationFailed;
			scheduler.OperationCancelled += OnOperationCancelled;
		}

		/// <summary>
		/// Detaches only if Operation.Scheduler still returns the scheduler used in Initialize,
		/// since the property is read again here.
		/// </summary>
		public void Uninitialize()
		{
			var scheduler = Operation.Scheduler;
			scheduler.OperationPreparing -= OnOperationPreparing;
			scheduler.OperationPrepared -= OnOperationPrepared;
			scheduler.OperationExecuting -= OnOperationExecuting;
			scheduler.OperationSucceeded -= OnOperationSucceeded;
			scheduler.OperationFinalized -= OnOperationFinalized;
			scheduler.OperationPostUpdating -= OnOperationPostUpdating;
			scheduler.OperationFailed -= OnOperationFailed;
			scheduler.OperationCancelled -= OnOperationCancelled;
		}

		/// <summary>
		/// The first matching case fills its keys and returns, so order matters: delete and create
		/// win over any audit log entry, and the composite and context cases are reached only when
		/// the entry is null or of another kind.
		/// </summary>
		private static void AddDetailData(object operation, object auditLogEntry, IDictionary<string, string> properties, IDictionary<string, double> metrics)
		{
			// Reads properties[Keys.OperationKind], which AddOperationToTelemetryData sets before
			// calling this method.
			if (((IOperation) operation)?.Exception != null)
			{
				TelemetryClient.Instance.TrackException(((IOperation) operation).Exception, new StringIdDictionary<string>
				                                                                            {
					                                                                            {Keys.OperationKind, properties[Keys.OperationKind]}
				                                                                            }, null);
			}

			if (operation is DeleteOperation deleteOperation)
			{
				properties[Keys.EntityKind] = AddDetailEntityKind(deleteOperation.Entity);

				return;
			}

			if (operation is CreateOperation createOperation)
			{
				properties[Keys.EntityKind] = AddDetailEntityKind(createOperation.Context.Entity);

				return;
			}

			if (auditLogEntry != null)
			{
				// Only the first data source of an import is described; an empty list or a null
				// first source adds nothing but still ends the method.
				if (((IAuditLogEntry) auditLogEntry).AuditLogEntryKind == ImportOperation.AuditLogEntryKind)
				{
					var    operationAuditLogEntry = auditLogEntry as IOperationAuditLogEntry;
					IList<IDataSource> dataSources      = null;
					if (operationAuditLogEntry != null
					    && operationAuditLogEntry.TryGetDataSources(out dataSources)
					    && dataSources.Count > 0)
					{
						var dataSource = dataSources[0];
						if (dataSource != null)
						{
							properties[Keys.DataFormat]        = dataSource.DataFormat.GetDataFormatLabel();
							properties[Keys.DataSourceVersion] = dataSource.Version.ToString();
							properties[Keys.FileName]          = Path.GetFileName(dataSource.OriginalFilename);
						}
					}

					return;
				}

				if (((IAuditLogEntry) auditLogEntry).AuditLogEntryKind == ExportOperation.AuditLogEntryKind)
				{
					var result = ExportResult.FromAuditLogEntry((IAuditLogEntry) auditLogEntry);
					// The format label is added only for a nonempty format, while the file name is
					// written even when empty.
					if (!String.IsNullOrEmpty(result.DataFormat))
					{
						properties[Keys.DataFormat] = result.DataFormat.GetDataFormatLabel();
					}
					properties[Keys.FileName] = result.FileName;

					return;
				}

				if (((IAuditLogEntry) auditLogEntry).AuditLogEntryKind == ReportOperation.AuditLogEntryKind)
				{
					var result = ReportResult.FromAuditLogEntry((IAuditLogEntry) auditLogEntry);
					properties[Keys.Template] = result.Template;
					properties[Keys.FileName] = result.FileName;

					return;
				}
			}

			if (operation is CompositeOperation compositeOperation)
			{
				// Example: sub-operations of types A, A and B give SubActions 3 and SubOperations
				// "'Ns.A', 'Ns.B'", because Distinct drops the repeated name.
				metrics[Keys.SubActions] = compositeOperation.Operations.Count;
				
				properties[Keys.SubOperations] = String.Join(", ", compositeOperation.Operations.Select(o => $"'{o.GetType().FullName}'").Distinct(StringComparer.InvariantCulture));

				// Sub-operations without a context are skipped here, so SubEntities can list fewer
				// kinds than SubActions counts.
				properties[Keys.SubEntities] = String.Join(", ",
				                                           compositeOperation.Operations.Where(o => o.Context != null)
				                                                             .Select(o => $"'{AddDetailEntityKind(o.Context.Entity)}'")
				                                                             .Distinct(StringComparer.InvariantCulture));
				return;
			}

			if (((IOperation) operation)?.Context != null)
			{
				if (((IOperation) operation).Context?.ModifiedProperties.Any() == true)
				{
					// At most the first five modified property names are listed, each in single
					// quotes.
					properties["ModifiedProperties"] = String.Join(", ", ((IOperation) operation).Context.ModifiedProperties.Take(5).Select(m => $"'{m.Property.Name}'"));
				}

				// Settings entities get a fixed kind label plus their Id, read by casting the
				// entity to Identifyable.
				if (((IOperation) operation).Context.Entity is GenericSettings)
				{
					properties[Keys.EntityKind] = "GenericSettings";
					properties["GenericSettingsId"] = ((Identifyable) ((IOperation) operation).Context.Entity).Id;
				}
				else
				{
					properties[Keys.EntityKind] = AddDetailEntityKind(((IOperation) operation).Context.Entity);
				}
			}
		}

		/// <summary>
		/// Returns the friendly runtime type name, or "IEntity" when there is no entity.
		/// </summary>
		private static string AddDetailEntityKind(object o)
		{
			if (o != null)
			{
				return GetFriendlyTypeName(o.GetType());
			}

			return nameof(IEntity);
		}

		/// <summary>
		/// Returns a proper type name which can also handle generics as described in
		/// <see
		///     href="http://stackoverflow.com/questions/275689/how-to-get-a-objects-name-as-a-string-in-c-sharp/3121792#3121792">
		///     this stackoverflow
		///     answer
		/// </see>
		/// .
		/// </summary>
		/// <param name="type">The type to get the type name for.</param>
		/// <returns>The type name in C#.</returns>
		private static string GetFriendlyTypeName(Type type)
		{
			// Example: Dictionary<string, List<int>> yields "Dictionary`2<String, List`1<Int32>>",
			// because Name keeps the arity suffix and each argument is formatted recursively.
			if (!type.IsGenericType) return type.Name;

			var builder = new StringBuilder();
			builder.Append(type.Name);
			builder.Append("<");
			for (var i = 0; i < type.GenericTypeArguments.Length; i++)
			{
				if (i != 0)
				{
					builder.Append(", ");
				}
				builder.Append(GetFriendlyTypeName(type.GenericTypeArguments[i]));
			}

			builder.Append(">");
			return builder.ToString();
		}

		/// <summary>
		/// The ticket id is "OperationScheduler" plus the operation's type name, or
		/// "OperationSchedulerIdle" when no event data or operation is given.
		/// </summary>
		private void BeginTicket(OperationEventArgs eventArgs = null)
		{
			// don't use "using" here, the ticket is ended by the finishing handlers below
			_tickets.Push(BusyManager.Instance.GetTicket(GetType(), "OperationScheduler" + (eventArgs?.Operation?.GetType().Name ?? "Idle"), Resources.OperationTicket_OperationSchedulerIsWorking));
		}

		private void OnOperationCancelled(object sender, OperationCancelledEventArgs e)
		{
			EndTicket();
		}

		private void OnOperationExecuting(object sender, OperationExecutingEventArgs e)
		{
			BeginTicket(e);
		}

		/// <summary>
		/// No audit log entry is passed here, so detail data comes only from the exception, delete,
		/// create, composite or context cases.
		/// </summary>
		private void OnOperationFailed(object sender, OperationFailedEventArgs e)
		{
			try
			{
				var properties = new StringIdDictionary<string>();
				var metrics    = new StringIdDictionary<double>();

				AddOperationToTelemetryData(e, null, properties, metrics);

				// Gathering runs synchronously on the event thread, but tracking is queued on a
				// task, and ContinueWithErrorLogging is attached to the task it returns.
				Task.Factory.StartNew(() =>
				                      {
					                      properties["Result"] = "Failed";
					                      TelemetryClient.Instance.TrackFeature("Operation", "Executed", properties, metrics);
				                      })
				    .ContinueWithErrorLogging();
			}
			finally
			{
				// Runs even if gathering throws, so a failed operation never leaves the busy
				// ticket open.
				EndTicket();
			}
		}

		private void OnOperationFinalized(object sender, OperationFinalizedEventArgs e)
		{
			EndTicket();
		}

		private void OnOperationPostUpdating(object sender, OperationPostUpdatingEventArgs e)
		{
			BeginTicket(e);
		}

		private void OnOperationPrepared(object sender, OperationPreparedEventArgs e)
		{
			EndTicket();
		}

		private void OnOperationPreparing(object sender, OperationPreparingEventArgs e)
		{
			BeginTicket(e);
		}

		private void OnOperationSucceeded(object sender, OperationSucceededEventArgs e)
		{
			try
			{
				var properties = new StringIdDictionary<string>();
				var metrics    = new StringIdDictionary<double>();

				var auditLogEntry = e.AuditLogEntry;

				// Passing the entry lets AddDetailData describe import, export and report results.
				AddOperationToTelemetryData(e, auditLogEntry, properties, metrics);

				Task.Factory.StartNew(() =>
				                      {
					                      properties["Result"] = "Success";
					                      // These counts are enumerated inside the task, after the
					                      // handler has returned, on a thread-pool thread.
					                      metrics["NewEntityCount"]   = e.NewEntities.Count();
					                      metrics["ModifiedEntityCount"] = e.ModifiedEntities.Count();
					                      metrics["RemovedEntityCount"]  = e.RemovedEntities.Count();
					                      TelemetryClient.Instance.TrackFeature("Operation", "Executed", properties, metrics);
				                      })
				    .ContinueWithErrorLogging();
			
			}
			finally
			{
				// Releases the busy tickets whether or not telemetry gathering succeeded.
				EndTicket();
			}
		}

		/// <summary>
		/// Disposes the most recently pushed ticket first, and repeats until the stack is empty;
		/// with no open ticket it returns at once, so an extra end event is harmless.
		/// </summary>
		private void EndTicket()
		{
			while (true)
			{
				if (_tickets.Count <= 0)
				{
					return;
				}

				_tickets.Pop().Dispose();
			}
		}

		private void AddOperationToTelemetryData(OperationEventArgs eventArgs, IAuditLogEntry auditLogEntry, IDictionary<string, string> properties, IDictionary<string, double> metrics)
		{
			// The operation's own telemetry data goes in first, so the indexer assignments below
			// replace any entries it supplied under the same keys.
			var telemetryData = eventArgs.Operation.GetTelemetryData();
			if (telemetryData != null)
			{
				if (telemetryData.Properties != null)
				{
					properties.AddRange(telemetryData.Properties);
				}

				if (telemetryData.Metrics != null)
				{
					metrics.AddRange(telemetryData.Metrics);
				}
			}

			properties[Keys.OperationKind]          = eventArgs.Operation.GetType().FullName;
			properties["ExecutionMode"]             = eventArgs.Mode.ToString();
			properties["AuditLogEntryKind"]         = eventArgs.Operation.AuditLogEntryKind;
			
			try
			{
				// Detail gathering is guarded so that any exception it raises is only logged as a
				// warning, and the caller still sends the basic properties.
				AddDetailData(eventArgs.Operation, auditLogEntry, properties, metrics);
			}
			catch (Exception exceptionDetail)
			{
				s_logger.Warn(exceptionDetail, "Error obtaining detail data from successfully executed operation.");
			}
		}
	}
}
