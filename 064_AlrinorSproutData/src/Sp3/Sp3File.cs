using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

using NLog;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Data.Sp3
{
	/// <summary>
	/// Provides base access to a SP3 file and basic functionality.
	/// </summary>
	internal class Sp3FileBase : IDisposable
	{
		/// <summary>
		/// Shared by all instances and created lazily by whichever constructor runs first.
		/// </summary>
		private static System.Resources.ResourceManager resMgr;
		private string fileName;
		private string path;
		private string fullPath;

		/// <summary>
		/// Flag: Has Dispose already been called?
		/// </summary>
		protected bool disposed;

		#region Dispose

		/// <summary>
		/// Throws an exception, if the instance of the object is disposed.
		/// </summary>
		protected void ThrowIfDisposed()
		{
			// Every public entry point of a derived class should call this first, so a disposed
			// instance fails fast instead of working on stale state.
			if (this.disposed)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
		}

		/// <summary>
		/// Implement <see cref="IDisposable"/> interface.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Dispose all managed and unmanaged resources. If disposing equals
		/// <c>true</c>, dispose all managed and unmanaged resources. If
		/// disposing equals <c>false</c>, the method was invoked from the
		/// finalizer and only unmanaged resources are disposed.
		/// </para>
		/// </remarks>
		/// <param name="disposing">If <c>true</c> all managed resources should be
		/// disposed.</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				dispose();
			}
			else
			{
				release();
			}
		}

		/// <summary>
		/// Implementation of <see cref="Dispose()"/> that is invoked if
		/// the managed resources should be disposed.
		/// </summary>
		private void dispose()
		{
			this.disposed = true;
		}

		/// <summary>
		/// Releases the instance when it is disposed without the managed resources.
		/// </summary>
		private void release()
		{
			// Suppressing finalization here stops the finalizer from being queued again for this
			// object.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Prepare object for garbage collection by calling dispose and
		/// SuppressFinalize.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// Gets or sets the resource manager used for looking up embedded resources such as strings, icons e.t.c.
		/// </summary>
		protected static System.Resources.ResourceManager ResourceManager
		{
			get { return resMgr; }
			set { resMgr = value; }
		}

		/// <summary>
		/// Gets or sets the filename of the SP3 file.
		/// </summary>
		protected string FileName
		{
			get { return this.fileName; }
			set { this.fileName = value; }
		}

		/// <summary>
		/// Gets or sets the path of the SP3 file.
		/// </summary>
		protected string Path
		{
			get { return this.path; }
			set { this.path = value; }
		}

		/// <summary>
		/// Gets or sets the full path of the SP3 file.
		/// </summary>
		protected string FullPath
		{
			get { return this.fullPath; }
			set { this.fullPath = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Sp3FileBase" /> class.
		/// </summary>
		/// <param name="sp3FileBase"> </param>
		protected Sp3FileBase(Sp3FileBase sp3FileBase)
		{
			// Copy constructor; the source must not be disposed, and only the path fields are
			// copied.
			if (sp3FileBase == null)
			{
				throw new ArgumentNullException("AntexFileBase");
			}
			if (resMgr == null)
			{
				resMgr = new System.Resources.ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources",
				                                              typeof(Sp3FileBase).Assembly);
			}

			sp3FileBase.ThrowIfDisposed();

			this.fileName = sp3FileBase.fileName;
			this.path = sp3FileBase.path;
			this.fullPath = sp3FileBase.fullPath;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Sp3FileBase" /> class.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="directoryInfo">The directory info.</param>
		/// <exception cref="ArgumentNullException">
		/// fileName
		/// or
		/// directoryInfo
		/// </exception>
		/// <exception cref="ArgumentException"></exception>
		protected Sp3FileBase(string fileName, DirectoryInfo directoryInfo)
		{
			// Null and empty names are both reported as ArgumentNullException.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if (directoryInfo == null)
			{
				throw new ArgumentNullException("directoryInfo");
			}
			// The directory must already exist, but the file does not need to, so this constructor
			// serves new output files.
			if (!directoryInfo.Exists)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Directory {0} does not exist", directoryInfo.FullName), "directoryInfo");
			}
			if (resMgr == null)
			{
				resMgr = new System.Resources.ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources",
				                                              typeof(Sp3FileBase).Assembly);
			}
			this.fileName = fileName;
			this.path = directoryInfo.FullName;
			this.fullPath = System.IO.Path.Combine(directoryInfo.FullName, fileName);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Sp3FileBase" /> class.
		/// </summary>
		/// <param name="fileInfo">The file info.</param>
		/// <exception cref="ArgumentNullException">fileInfo</exception>
		/// <exception cref="ArgumentException"></exception>
		protected Sp3FileBase(FileInfo fileInfo)
		{
			if (fileInfo == null)
			{
				throw new ArgumentNullException("fileInfo");
			}
			// Unlike the directory constructor, this one requires the file itself to exist.
			if (!fileInfo.Exists)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "File {0} does not exist", fileInfo.FullName),
				                            "fileInfo");
			}
			if (resMgr == null)
			{
				resMgr = new System.Resources.ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources",
				                                              typeof(Sp3FileBase).Assembly);
			}

			this.fileName = fileInfo.Name;
			this.path = fileInfo.DirectoryName;
			this.fullPath = fileInfo.FullName;
		}
	}

	/// <summary>
	/// Provides base access to the SP3 file and basic functionality.
	/// </summary>
	internal sealed partial class Sp3File : Sp3FileBase, ISp3File
	{
		#region Public Static Methods

		/// <summary>
		/// Opens an existing SP3 file.
		/// </summary>
		/// <param name="fileInfo">SP3 fileinfo path and name.</param>
		/// <returns>ISp3File.</returns>
		/// <exception cref="ArgumentNullException">fileInfo</exception>
		public static ISp3File Open(FileInfo fileInfo)
		{
			if (fileInfo == null)
			{
				throw new ArgumentNullException("fileInfo");
			}
			return new Sp3File(fileInfo);
		}

		/// <summary>
		/// Opens an existing SP3 file.
		/// </summary>
		/// <param name="fileName">SP3 fileinfo path and name.</param>
		/// <returns>ISp3File.</returns>
		/// <exception cref="ArgumentNullException">fileName</exception>
		/// <exception cref="ArgumentException"></exception>
		public static ISp3File Open(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			// GetAttributes throws if the path does not exist, so a missing file surfaces as an IO
			// exception, not as ArgumentException.
			if ((File.GetAttributes(fileName) & FileAttributes.Directory) != 0)
			{
				throw new ArgumentException("Filename required", "fileName");
			}
			FileInfo fileInfo = new FileInfo(fileName);
			if (fileInfo == null)
			{
				throw new ArgumentNullException("fileInfo");
			}
			return new Sp3File(fileInfo);
		}

		///<summary>
		/// Preview an existing SP3 file.
		///</summary>
		///<param name="fileName">The name of the file.</param>
		///<returns>Dictionary&lt;System.String, System.String&gt;.</returns>
		///<exception cref="ArgumentNullException">fileName</exception>
		///<exception cref="ArgumentException"></exception>
		public static Dictionary<string, string> GetPreview(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if ((File.GetAttributes(fileName) & FileAttributes.Directory) != 0)
			{
				throw new ArgumentException("Filename required", "fileName");
			}

			return GetPreview(new FileInfo(fileName));
		}

		/// <summary>
		/// Creates a new SP3 file.
		/// </summary>
		///<param name="fileName">The name of the file.</param>
		/// <param name="outputDirectory">The output directory.</param>
		/// <returns>A new SP3 file.</returns>
		///<exception cref="ArgumentNullException">
		/// fileName
		/// or
		/// inputDirectory
		/// </exception>
		public static ISp3File New(string fileName, DirectoryInfo outputDirectory)
		{
			// Returns null rather than throwing when the output directory does not exist; callers
			// must check the result.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if (outputDirectory == null)
			{
				throw new ArgumentNullException("inputDirectory");
			}

			if (outputDirectory.Exists)
			{
				return new Sp3File(fileName, outputDirectory);
			}
			return null;
		}

		/// <summary>
		/// Creates a new SP3 file.
		/// </summary>
		///<param name="fileName">The name of the file.</param>
		/// <param name="path">The path.</param>
		/// <returns>A new SP3 file.</returns>
		///<exception cref="ArgumentNullException">path</exception>
		public static ISp3File New(string fileName, string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException("path");
			}

			DirectoryInfo directoryInfo;
			// Accepts either a directory or a file path; for a file path the file's own directory
			// is used.
			if ((File.GetAttributes(path) & FileAttributes.Directory) != 0)
			{
				directoryInfo = new DirectoryInfo(path);
			}
			else
			{
				directoryInfo = new DirectoryInfo(System.IO.Path.GetDirectoryName(path));
			}

			return New(fileName, directoryInfo);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Imports the specified dom.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns>ImportResult.</returns>
		public ImportResult Import(DataContext context)
		{
			// The importer is always disposed, even when Import throws.
			Sp3Import sp3Import = null;
			try
			{
				sp3Import = new Sp3Import(context, this);			
				return sp3Import.Import();
			}
			finally
			{
				if (sp3Import != null)
				{
					sp3Import.Dispose();
				}

			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Sp3File"/> class.
		/// </summary>
		/// <param name="fileName">The name of the file.</param>
		/// <param name="directoryInfo">The directory info.</param>
		private Sp3File(string fileName, DirectoryInfo directoryInfo)
			: base(fileName, directoryInfo)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Sp3File"/> class.
		/// </summary>
		/// <param name="fileInfo">The file info.</param>
		private Sp3File(FileInfo fileInfo)
			: base(fileInfo)
		{
		}

		public ImportResult ImportGNSSPreciseEphemeris(DataContext context, IList<IGNSSPreciseEphemeris> gnssPreciseEphemerides)
		{
			Sp3Import sp3Import = null;
			try
			{
				sp3Import = new Sp3Import(context, this);
				return sp3Import.ImportGNSSPreciseEphemeris(gnssPreciseEphemerides);
			}
			finally
			{
				if (sp3Import != null)
				{
					sp3Import.Dispose();
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// SP3 Import
	/// </summary>
	internal sealed partial class Sp3Import : Sp3FileBase
	{
		/// <summary>
		/// Data context
		/// </summary>
		private readonly DataContext context;

		private DataSource dataSource;
		private bool hasDataImported;

		private List<IGNSSMessageGroup> existingGNSSMessageGroups;

		/// <summary>
		/// Gets the data source.
		/// </summary>
		/// <value>The data source.</value>
		public IDataSource DataSource
		{
			get { return this.dataSource; }
		}

		public ImportResult ImportGNSSPreciseEphemeris(IList<IGNSSPreciseEphemeris> gnssPreciseEphemerides)
		{
			ThrowIfDisposed();

			if (gnssPreciseEphemerides == null)
			{
				throw new ArgumentNullException("gnssPreciseEphemerides");
			}

			// The data source must exist before the duplicate check, because the check compares
			// against its Name and Creator.
			CreateDataSource();

			if (context != null && context.Catalog != null)
			{
				// The unit is opened only to load the existing precise-ephemeris groups and is
				// closed right away; nothing is written to the catalogue here.
				using (ICatalogOperationUnit workUnit = BeginImport(context.Catalog))
				{
					;
				}
			}

			// New ephemerides count as duplicates when they equal a group that has no data source,
			// or that shares this source's Name or Creator; in that case the whole set is dropped,
			// not just the matching entries.
			List<IGNSSPreciseEphemeris> newPreciseEphemerides = this.CreateGNSSPreciseEphemerides();
			if (newPreciseEphemerides != null && newPreciseEphemerides.Count > 0)
			{
				foreach (GNSSMessageGroup gnssMessageGroup in this.existingGNSSMessageGroups)
				{
					if (gnssMessageGroup.DataSource == null 
						|| string.Equals(gnssMessageGroup.DataSource.Name, this.dataSource.Name, StringComparison.Ordinal) 
						|| string.Equals(gnssMessageGroup.DataSource.Creator, this.dataSource.Creator , StringComparison.Ordinal))
					{
						var duplicateChecker = GNSSMessageGroupPreciseEphemerisComparer.Instance;
						if (GNSSMessageGroupPreciseEphemerisComparer.AreEqual(gnssMessageGroup.PreciseEphemeris, newPreciseEphemerides))
						{
							newPreciseEphemerides.Clear();
							break;
						}
					}
				}

				// Results go into the caller's list rather than into the catalogue; the flag is
				// set only when at least one entry was added.
				foreach (var p in newPreciseEphemerides)
				{
					gnssPreciseEphemerides.Add(p);
					this.hasDataImported = true;
				}
			}
            
			ImportResult result = new ImportResult();
			result.DataSource = this.dataSource;
			result.HasDataImported = this.hasDataImported;

			return result;
		}

		/// <summary>
		/// Imports the work unit.
		/// </summary>
		/// <returns>ImportResult.</returns>
		public ImportResult Import()
		{
			ThrowIfDisposed();

			CreateDataSource();

			// Unlike the ephemeris path, this one needs a catalogue; a null context throws here.
			using (ICatalogOperationUnit workUnit = BeginImport(context.Catalog))
			{
				PutGNSSMessageGroup(workUnit);
			}

			ImportResult result = new ImportResult();
			result.DataSource = this.dataSource;
			result.HasDataImported = this.hasDataImported;

			return result;
		}

		/// <summary>
		/// The caller owns the returned unit and must dispose it. Only groups that already hold
		/// precise ephemerides are cached for the duplicate check.
		/// </summary>
		private ICatalogOperationUnit BeginImport(IPersistenceCatalog catalog)
		{
			if (catalog == null)
			{
				throw new ArgumentNullException("catalog");
			}

			ICatalogOperationUnit workUnit = catalog.BeginReadWrite();

			// read in existing stuff
			foreach (GNSSMessageGroup messageGroup in workUnit.Get<GNSSMessageGroup>())
			{
				if (messageGroup.PreciseEphemeris != null && messageGroup.PreciseEphemeris.Count > 0)
				{
					this.existingGNSSMessageGroups.Add(messageGroup);
				}
			}
			return workUnit;
		}

		/// <summary>
		/// Creates GNSSMessageGroup
		/// </summary>
		/// <returns></returns>
		private GNSSMessageGroup CreateGNSSMessageGroup()
		{
			List<IGNSSPreciseEphemeris> gnssPreciseEphemerides = this.CreateGNSSPreciseEphemerides();

			if (gnssPreciseEphemerides != null && gnssPreciseEphemerides.Count != 0)
			{
				foreach (GNSSMessageGroup gnssMessageGroup in this.existingGNSSMessageGroups)
				{
					// This check matches on the source Name only, while the list-based import also
					// matches on Creator.
					if (gnssMessageGroup.DataSource == null 
						|| string.Equals(gnssMessageGroup.DataSource.Name, this.dataSource.Name, StringComparison.Ordinal))
					{
						var duplicateChecker = GNSSMessageGroupPreciseEphemerisComparer.Instance;
						if (GNSSMessageGroupPreciseEphemerisComparer.AreEqual(gnssMessageGroup.PreciseEphemeris, gnssPreciseEphemerides))
						{
							gnssPreciseEphemerides.Clear();
							break;
						}
					}
				}
				// If the data is already present, the result is null and nothing is stored, so
				// importing the same file twice writes it once.
				if (gnssPreciseEphemerides.Count == 0)
				{
					Logger.Warn("PreciseEphemerisImport: not possible to import existing data again");
					return null;
				}

				GNSSMessageGroup gnssMessageGroup1 = new GNSSMessageGroup();
				gnssMessageGroup1.PreciseEphemeris = gnssPreciseEphemerides;
				return gnssMessageGroup1;
			}

			return null;
		}

		/// <summary>
		/// Puts the GNSS message group.
		/// </summary>
		/// <param name="workUnit">The work unit.</param>
		private void PutGNSSMessageGroup(ICatalogOperationUnit workUnit)
		{
			GNSSMessageGroup gnssMessageGroup = this.CreateGNSSMessageGroup();
			if (gnssMessageGroup != null)
			{
				// The data source is set only after the duplicate check, so the check never
				// compares the new group with itself.
				gnssMessageGroup.DataSource = this.dataSource;
				workUnit.Put(gnssMessageGroup, true);
				this.hasDataImported = true;
			}
		}

		/// <summary>
		/// Import Logger
		/// </summary>
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		///<summary>
		/// Implement <see cref="IDisposable"/> interface.
		///</summary>
		///<remarks>
		///<para>
		/// Dispose all managed and unmanaged resources. If disposing equals
		/// <c>true</c>, dispose all managed and unmanaged resources. If
		/// disposing equals <c>false</c>, the method was invoked from the
		/// finalizer and only unmanaged resources are disposed.
		/// </para>
		///</remarks>
		///<param name="disposing">If <c>true</c> all managed resources should be
		/// disposed.</param>
		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					dispose();
				}
				finally
				{
					// The base cleanup runs even when this class's own cleanup throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
