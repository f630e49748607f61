using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Data
{
	using System.Diagnostics.CodeAnalysis;

	using NLog;

	/// <summary>
	/// Represents an export contexts result.
	/// </summary>
	[DataContract]
	[Serializable]
	[SuppressMessage("Microsoft.Naming", "CA1063")]
	public sealed partial class ExportResult
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Lazy creates one shared Empty instance on first access. Every caller gets the same
		/// object, so setters guarded by ThrowIfEmpty keep it from being changed through that
		/// shared reference.
		/// </summary>
		private static readonly Lazy<ExportResult> NoneField = new Lazy<ExportResult>(() => new ExportResult());

		private readonly bool isEmpty;
		/// <summary>
		/// This field has no DataMember, so the completion action is lost when the result is
		/// serialized to the audit history.
		/// </summary>
		private Action<DataContext> completeExport;
		/// <summary>
		/// The short member names are part of the stored format. Renaming them breaks reading
		/// entries that are already in the history.
		/// </summary>
		[DataMember(Name = "dais")]
		private List<DataAuditInfo> dataAuditInfos;
		[DataMember(Name = "df")]
		private string dataFormat;
		[DataMember(Name = "ex")]
		private Exception exception;
		[DataMember(Name = "fn")]
		private string fileName;
		[DataMember(Name = "hd")]
		private bool hasDataExported;
		[DataMember(Name = "md")]
		private bool hasMissingDependencies;
		[DataMember(Name = "inner")]
		private List<ExportResult> inner;
		[DataMember(Name = "p")]
		private string path;
		[DataMember(Name = "sa")]
		private string serviceAccount;
		[DataMember(Name = "suri")]
		private Uri serviceUri;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportResult"/> class.
		/// </summary>
		/// <param name="fileName">The filename.</param>
		public ExportResult(string fileName)
		{
			// An empty string is rejected the same way as null, and both raise
			// ArgumentNullException.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			this.fileName = fileName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportResult"/> class.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <param name="fileName">The filename.</param>
		public ExportResult(string path, string fileName)
		{
			// Both arguments must be non-empty before the path is normalized.
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException("path");
			}

			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}

			this.SetPath(path);

			this.fileName = fileName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportResult"/> class.
		/// </summary>
		/// <param name="fileInfo">The file information.</param>
		public ExportResult(FileInfo fileInfo)
		{
			if (fileInfo == null)
			{
				throw new ArgumentNullException("fileInfo");
			}

			// DirectoryName goes through SetPath, so any trailing separator is removed. For a
			// root-level file DirectoryName can be null, and SetPath would then throw.
			this.SetPath(fileInfo.DirectoryName);

			this.fileName = fileInfo.Name;
		}

		/// <summary>
		/// Gets an empty export result.
		/// </summary>
		public static ExportResult Empty
		{
			get
			{
				return NoneField.Value;
			}
		}

		/// <summary>
		/// Gets or sets the aggregated export contexts.
		/// </summary>
		public List<ExportResult> AggregatedExportResults
		{
			get
			{
				return this.inner;
			}

			set
			{
				this.ThrowIfEmpty();
				this.inner = value;
			}
		}

		/// <summary>
		/// Gets or sets the complete export action.
		/// </summary>
		public Action<DataContext> CompleteExport
		{
			get
			{
				return this.completeExport;
			}

			set
			{
				this.ThrowIfEmpty();
				this.completeExport = value;
			}
		}

		/// <summary>
		/// Gets or sets the data audit information list.
		/// </summary>
		public List<DataAuditInfo> DataAuditInfos
		{
			get { return this.dataAuditInfos; }
			set { this.dataAuditInfos = value; }
		}

		/// <summary>
		/// Gets or sets the data format.
		/// </summary>
		public string DataFormat
		{
			get
			{
				return this.dataFormat;
			}

			set
			{
				this.ThrowIfEmpty();
				this.dataFormat = value;
			}
		}

		/// <summary>
		/// Gets data format name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DataFormatName
		{
			// The label is looked up again on every read, and it follows the current dataFormat.
			get { return EntityRepresentationProvider.GetDataFormatLabel(this.dataFormat); }
		}

		/// <summary>
		/// Gets or sets the exception.
		/// </summary>
		public Exception Exception
		{
			get
			{
				return this.exception;
			}

			set
			{
				this.ThrowIfEmpty();
				this.exception = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		public string FileName
		{
			get
			{
				return this.fileName;
			}

			set
			{
				this.fileName = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the export contexts contains data(scenes, raw data files etc).
		/// </summary>
		public bool HasDataExported
		{
			get
			{
				return this.hasDataExported;
			}

			set
			{
				this.ThrowIfEmpty();
				this.hasDataExported = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the export contexts has missing dependencies.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasMissingDependencies
		{
			get
			{
				return this.hasMissingDependencies;
			}

			set
			{
				this.ThrowIfEmpty();
				this.hasMissingDependencies = value;
			}
		}

		/// <summary>
		/// Gets or sets the path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string Path
		{
			get
			{
				return this.path;
			}

			set
			{
				this.path = value;
			}
		}

		/// <summary>
		/// Gets or sets the service account.
		/// </summary>
		public string ServiceAccount
		{
			get { return this.serviceAccount; }
			set
			{
				this.ThrowIfEmpty();
				this.serviceAccount = value;
			}
		}

		/// <summary>
		/// Gets or sets the service URI.
		/// </summary>
		public Uri ServiceUri
		{
			get { return this.serviceUri; }
			set
			{
				this.ThrowIfEmpty();
				this.serviceUri = value;
			}
		}

		/// <summary>
		/// Creates the audit log entry.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="exportResult">The export contexts.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void CreateAuditLogEntry(DataContext context, ExportResult exportResult)
		{
			// Only the context is checked here. The result is validated by the overload below.
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			// The context can turn export auditing off, and then nothing reaches the history.
			if (!context.CreateExportAuditLogEntry)
			{
				return;
			}

			// Passing null as the params array means no extra properties are added.
			CreateAuditLogEntry(context.Catalog, exportResult, null);
		}

		/// <summary>
		/// Creates the audit log entry.
		/// </summary>
		/// <param name="catalog">The catalog.</param>
		/// <param name="exportResult">The export contexts.</param>
		/// <param name="properties">The properties.</param>
		public static void CreateAuditLogEntry(IPersistenceCatalog catalog, ExportResult exportResult, params KeyValuePair<string, object>[] properties)
		{
			if (catalog == null)
			{
				throw new ArgumentNullException("catalog");
			}

			if (exportResult == null)
			{
				throw new ArgumentNullException("exportResult");
			}

			// Only logged, not thrown, so the entry is still written with the format included.
			if (!string.IsNullOrEmpty(exportResult.DataFormat))
			{
				Logger.Error("Data format should not be set on the root of export result.");
			}

			// The root result is serialized in binary together with its nested list and audit
			// infos, because those are data members too.
			var auditLogEntry = new ArchiveAuditLogEntry();
			auditLogEntry.AuditLogEntryKind = Constants.AuditLogEntryKind.Archive;
			auditLogEntry.Properties = new Dictionary<string, object>
			{
				{ Constants.Properties.FileName, exportResult.FileName }, 
				{ Constants.Properties.ExportResult, exportResult.ToByteArray(PersistenceSerializerEncoding.None) }
			};

			// Null children are dropped before serializing. If nothing remains, no ExportResults
			// property is written at all.
			var aggregatedExportResults = exportResult.AggregatedExportResults != null
				                    ? exportResult.AggregatedExportResults.Where(r => r != null).ToList()
				                    : null;

			if (aggregatedExportResults != null
					&& aggregatedExportResults.Count > 0)
			{
				auditLogEntry.Properties.Add(Constants.Properties.ExportResults, aggregatedExportResults.ToByteArray(PersistenceSerializerEncoding.None));
			}

			if (properties != null)
			{
				// Properties was just built as a new Dictionary, so Add throws ArgumentException
				// when a caller key duplicates FileName, ExportResult, ExportResults or another
				// caller key.
				properties.ForEach(kv => auditLogEntry.Properties.Add(kv.Key, kv.Value));
			}

			catalog.History.Add(auditLogEntry);
		}

		/// <summary>
		/// Fromes the audit log entry.
		/// </summary>
		/// <param name="auditLogEntry">The audit log entry.</param>
		/// <returns>
		/// The instance of <see cref="ExportResult"/>.
		/// </returns>
		public static ExportResult FromAuditLogEntry(IAuditLogEntry auditLogEntry)
		{
			if (auditLogEntry == null)
			{
				throw new ArgumentNullException("auditLogEntry");
			}

			// Only Archive entries carry a serialized export result.
			if (auditLogEntry.AuditLogEntryKind != Constants.AuditLogEntryKind.Archive)
			{
				throw new ArgumentException("The audit log entry is not an archive entry.", "auditLogEntry");
			}

			// Only the root result stored under the ExportResult key is rebuilt here. Aggregated
			// results sit under the ExportResults key and are not read back by this method.
			return ((byte[])auditLogEntry.Properties[Constants.Properties.ExportResult]).FromByteArray<ExportResult>();
		}

		/// <summary>
		/// Sets the export contexts path.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetPath(string value)
		{
			// Trailing separators are stripped so the stored folder has none at the end, e.g.
			// "C:\out\\" becomes "C:\out". A null value throws NullReferenceException.
			this.path = value.TrimEnd('/', '\\');
		}

		/// <exception cref="InvalidOperationException">An exception is thrown when contexts is empty.</exception>
		private void ThrowIfEmpty()
		{
			// Only an instance flagged as empty rejects writes. Normal results pass through.
			if (!this.isEmpty)
			{
				return;
			}

			throw new InvalidOperationException();
		}
	}
}
