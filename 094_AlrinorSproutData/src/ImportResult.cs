namespace Alrinor.Sprout.Data
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Operations.Contracts;
	using Alrinor.Sprout.Workspace;

	/// <summary>
	/// The result of an import operation.
	/// </summary>
	[Serializable]
	public sealed class ImportResult
	{
		// Data audit information for involved data sources.
		[DataMember(Name = "dais")]
		private List<DataAuditInfo> dataAuditInfos;

		// The import result relates to a source.
		[DataMember(Name = "ds")]
		private IDataSource dataSource;

		// Indicates whether the import of data has been performed.
		[DataMember(Name = "hd")]
		private bool hasDataImported;

		// Reports exceptions that have happened while importing observation groups.
		[DataMember(Name = "ex")]
		private Exception exception;

		// Inner results contributing to an aggregation of results.
		[DataMember(Name = "inner")]
		private List<ImportResult> inner;

		/// <summary>
		/// Gets or sets the data audit infos.
		/// </summary>
		/// <value>The data audit infos.</value>
		public List<DataAuditInfo> DataAuditInfos
		{
			get
			{
				return this.dataAuditInfos;
			}

			set
			{
				this.dataAuditInfos = value;
			}
		}

		/// <summary>
		/// Gets or sets the data source.
		/// </summary>
		/// <value>The data source.</value>
		public IDataSource DataSource
		{
			get
			{
				return this.dataSource;
			}

			set
			{
				this.dataSource = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the import has taken place.
		/// </summary>
		/// <value><c>true</c> if the import has taken place; otherwise, <c>false</c>.</value>
		public bool HasDataImported
		{
			get
			{
				return this.hasDataImported;
			}

			set
			{
				this.hasDataImported = value;
			}
		}

		/// <summary>
		/// Gets or sets the aggregation of import results.
		/// </summary>
		/// <value>The aggregation of import results.</value>
		public List<ImportResult> AggregatedImportResults
		{
			get
			{
				// May be null; nothing here creates the list, so callers must assign it before
				// adding nested results.
				return this.inner;
			}

			set
			{
				this.inner = value;
			}
		}

		/// <summary>
		/// Gets or sets the exception (if any) that occurred while importing.
		/// </summary>
		/// <value>The exception (if any) that occurred while importing.</value>
		public Exception Exception
		{
			get
			{
				// Null means no failure was recorded; a result can carry both an exception and
				// HasDataImported set to true, since nothing here ties the two together.
				return this.exception;
			}

			set
			{
				this.exception = value;
			}
		}

		/// <summary>
		/// Indicates that the import with the specified <paramref name="catalog"/> has been completed.
		/// </summary>
		/// <param name="catalog">Persistence catalog.</param>
		public static void CompleteImport(IPersistenceCatalog catalog)
		{
			// Delegates with a null source list, so completion is recorded without naming any data
			// source.
			CompleteImport(catalog, null);
		}

		/// <summary>
		/// Indicates that the import with the specified <paramref name="catalog"/> and <paramref name="dataSources"/> has been completed.
		/// </summary>
		/// <param name="catalog">Persistence catalog.</param>
		/// <param name="dataSources">Collection of data sources that have been involved.</param>
		public static void CompleteImport(IPersistenceCatalog catalog, IEnumerable<IDataSource> dataSources)
		{
			if (catalog == null)
			{
				throw new ArgumentNullException("catalog");
			}

			// A null dataSources list is passed straight to ImportCompletedOperation; the
			// one-argument overload relies on this. Passing null as the callback with no
			// notification options means nothing is notified when the operation executes.
			catalog.History.Do(new ImportCompletedOperation(dataSources), null, OperationNotificationOptions.None);
		}

		/// <summary>
		/// Indicates that the import with the specified <paramref name="catalog"/> and <paramref name="dataSources"/> has been completed.
		/// </summary>
		/// <param name="catalog">Persistence catalog.</param>
		/// <param name="dataSources">Collection of data sources that have been involved.</param>
		/// <param name="notification">Notification callback to be called by do with executed operation.</param>
		/// <param name="notificationOptions">Notification options for operation.</param>
		public static void CompleteImport(IPersistenceCatalog catalog, IEnumerable<IDataSource> dataSources, Action<IOperation> notification, OperationNotificationOptions notificationOptions)
		{
			if (catalog == null)
			{
				throw new ArgumentNullException("catalog");
			}

			// The caller's callback and options go to Do unchanged, so whether and how the
			// executed operation is reported is entirely up to the caller.
			catalog.History.Do(new ImportCompletedOperation(dataSources), notification, notificationOptions);
		}

		/// <summary>
		/// Indicates that the import with the specified <paramref name="catalog"/> and <paramref name="importResult"/> has been completed.
		/// </summary>
		/// <param name="catalog">Persistence catalog.</param>
		/// <param name="importResult">The import result.</param>
		public static void CreateAuditLogEntry(IPersistenceCatalog catalog, ImportResult importResult)
		{
			if (catalog == null)
			{
				throw new ArgumentNullException("catalog");
			}

			// The result is required here, whereas CompleteImport accepts a null source list.
			if (importResult == null)
			{
				throw new ArgumentNullException("importResult");
			}

			// Unlike CompleteImport, this records the result itself as an operation in the
			// history, so the audit entry reflects the result's state at the time of this call,
			// including its data source, exception and nested results.
			catalog.History.Do(new ImportOperation(importResult));
		}
	}
}
