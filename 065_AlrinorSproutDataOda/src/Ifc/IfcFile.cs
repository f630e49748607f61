using NLog;
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Alrinor.Sprout.Data.Oda.Ifc {
  /// <summary>
  /// General class to read IFC files and import the data.
  /// </summary>
  internal class IfcFile : IDisposable {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The schema name.
    /// </summary>
    private readonly string fileSchema;

    /// <summary>
    /// Indicates whether <see cref="Dispose"/> method has already been called.
    /// </summary>
    private bool disposed;

    /// <summary>
    /// The temporary directory that is created by extracting an <c>ifczip</c> file.
    /// </summary>
    private string temporaryDirectory;

    /// <summary>
    /// Handle to the model.
    /// </summary>
    private long modelHandle;
    private DataContext dataContext;
    private string dataFormat;

    /// <summary>
    /// The full file name.
    /// </summary>
    private readonly string fileName;

    /// <summary>
    /// Indicates whether the file format is ifc step format (file extension <c>ifc</c>).
    /// </summary>
    private readonly bool isStepFormat;

    /// <summary>
    /// Indicates whether the file format is ifc xml format (file extension <c>ifcxml</c>).
    /// </summary>
    private readonly bool isXmlFormat;

    /// <summary>
    /// Indicates whether the file format is zip format (file extension <c>ifczip</c>).
    /// </summary>
    private readonly bool isZipFormat;

    /// <summary>
    /// Internal sync root.
    /// </summary>
    private static readonly object syncRoot = new object();

    #region Public constructors

    /// <summary>
    /// Constructor for <see cref="IfcFile"/> object.
    /// </summary>
    /// <param name="dataContext">The data context.</param>
    /// <param name="fileName">The file name.</param>
    /// <exception cref="ArgumentNullException">
    /// Is thrown, when <paramref name="dataContext"/> is <see langword="null"/>.
    /// </exception>
    /// <exception cref="ArgumentNullException">
    /// Is thrown, when <paramref name="fileName"/> is <see langword="null"/>,
    /// empty,  or <see cref="string.Empty"/>, or consists only of white-space characters.
    /// </exception>
    /// <exception cref="FileNotFoundException">
    /// Is thrown, when <paramref name="fileName"/> does not exist.
    /// </exception>
    /// <exception cref="NotSupportedException">
    /// Is thrown, when the file is not supported.
    /// </exception>
    internal IfcFile(DataContext dataContext, string fileName) {
      if (dataContext == null) {
        throw new ArgumentNullException(nameof(dataContext));
      }

      // An empty name is rejected as well, although it surfaces as an ArgumentNullException.
      if (string.IsNullOrEmpty(fileName)) {
        throw new ArgumentNullException(nameof(fileName));
      }

      if (!File.Exists(fileName)) {
        throw new FileNotFoundException(fileName);
      }

      DataContext = dataContext;
      this.fileName = fileName;

      string ifcFileName = fileName;
      string extension = Path.GetExtension(fileName);
      isStepFormat = string.Equals(extension, ".ifc", StringComparison.InvariantCultureIgnoreCase);
      isXmlFormat = string.Equals(extension, ".ifcxml", StringComparison.InvariantCultureIgnoreCase);
      isZipFormat = string.Equals(Path.GetExtension(FileName), ".ifczip", StringComparison.InvariantCultureIgnoreCase);

      string exeDirectory = null;
      var assembly = System.Reflection.Assembly.GetEntryAssembly();
      if (assembly != null)
        exeDirectory = Path.GetDirectoryName(assembly.Location);
      // The schema files (.exp) are looked up next to the entry assembly. Without an entry
      // assembly no schema can be found, so the constructor stops here.
      if (exeDirectory == null) {
        throw new InvalidOperationException("Could not locate the executing assembly.");
      }

      Logger.Info("Assembly directory: " + exeDirectory);
      try {
        if (IsXmlFormat) {
          string schemaLocation;
          // For XML files the schema is taken from xsi:schemaLocation and not from a step header,
          // so the model opens once with that schema and the constructor returns early.
          if (!GetSchemaName(ifcFileName, out schemaLocation, out fileSchema)) {
            throw new NotSupportedException("Unknown schema in XML file.");
          }
          // The XML path does not check for a zero handle here. A zero Model means the engine
          // could not open the file.
          Model = IfcEngine.sdaiOpenModelBN(0, ifcFileName, Path.Combine(exeDirectory, schemaLocation));
          DataFormat = "ifcxml";
          return;
        }
        else if (IsZipFormat) {
          // The loop tries at most 50 random names that do not exist yet before it gives up with
          // an exception.
          int tryCounter = 50;
          string baseDirectory = Path.GetTempPath();
          temporaryDirectory = Path.Combine(baseDirectory, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
          while (Directory.Exists(temporaryDirectory)) {
            temporaryDirectory = Path.Combine(baseDirectory, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
            tryCounter--;
            if (tryCounter == 0)
              throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, Resources.UnableToCreateTemporaryDirectory));
          }

          // Create the temporary directory.
          ZipFile.ExtractToDirectory(ifcFileName, temporaryDirectory);

          // Only files directly in the extraction folder are searched, and only the first name
          // ending in ".ifc" is taken. The test is case-sensitive, so a name such as "MODEL.IFC"
          // is not found.
          ifcFileName = Directory.GetFiles(temporaryDirectory).FirstOrDefault(f => f.EndsWith(".ifc"));
          if (string.IsNullOrEmpty(ifcFileName)) {
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, Resources.InvalidZipFileDoesNotContainIfcFile));
          }
          // The zip case records its own format name, but from here on the extracted .ifc file
          // goes through the same schema detection as a plain step file.
          DataFormat = "ifcegc";
        }
        else if (IsStepFormat) {
          DataFormat = "ifc";
        }
        // Step and zip files are first opened with the newest schema only so the header can be
        // read. If the header names an older version, the model is closed and reopened further
        // down with the matching schema.
        Model = IfcEngine.sdaiOpenModelBN(0, ifcFileName, Path.Combine(exeDirectory, "IFC4x3_ADD2.exp"));
        if (Model == 0 /* Unable to open the model file */) {
          throw new NotSupportedException("The provided file is not supported.");
        }
        Logger.Info("Successfully opened with geometric documents only schema.");

        #region Check for correct version
        IntPtr schemaPointer;
        // The SPFF header item at index 9 holds the schema identifier. A non-zero result means it
        // could not be read, and the model opened with the default schema is kept as is.
        long headerItem = IfcEngine.GetSPFFHeaderItem(Model, 9L, 0, 10, out schemaPointer);
        if (headerItem != 0L) {
          Logger.Warn("Unable to extract version information from file.");
          return;
        } 

        fileSchema = Marshal.PtrToStringAnsi(schemaPointer);
        if (string.IsNullOrEmpty(fileSchema)) {
          Logger.Warn("File does not contain a version information.");
          return;
        }
        
        Logger.Info("Detected schema version: " + fileSchema + ".");
        #region Set different schema if needed
        // The IFC2X3 check must stay ahead of the IFC4 check. Any header that matches neither,
        // such as IFC4X3, keeps the model opened with the IFC4x3_ADD2 schema.
        if (fileSchema.IndexOf("IFC2X3", StringComparison.OrdinalIgnoreCase) >= 0) {
          // The current handle is closed before it is replaced, so that the engine does not keep
          // the first model open.
          IfcEngine.sdaiCloseModel(Model);
          Model = IfcEngine.sdaiOpenModelBN(0, ifcFileName, Path.Combine(exeDirectory, "IFC2x3_TC1.exp"));
          if (Model == 0 /* Unable to open the model file */) {
            throw new NotSupportedException("The provided file is not supported.");
          }
          Logger.Info("Successfully opened with IFC2x3 schema.");
        } else if ( (fileSchema.IndexOf("IFC4", StringComparison.OrdinalIgnoreCase) >= 0 &&
                     fileSchema.IndexOf("IFC4X3", StringComparison.OrdinalIgnoreCase) < 0) || 
                    fileSchema.IndexOf("IFC4.1", StringComparison.OrdinalIgnoreCase) >= 0) {
          // Because a header containing "IFC4.1" also contains "IFC4", the first test alone
          // decides this branch.
          IfcEngine.sdaiCloseModel(Model);
          Model = IfcEngine.sdaiOpenModelBN(0, ifcFileName, Path.Combine(exeDirectory, "IFC4_ADD2_TC1.exp"));
          if (Model == 0 /* Unable to open the model file */) {
            throw new NotSupportedException("The provided file is not supported.");
          }
          Logger.Info("Successfully opened with IFC4 schema.");
        }
        #endregion Set different schema if needed
        #endregion Check for correct version
      }
      catch (Exception e) {
        Logger.Error(e);
        Model = 0L;
        throw;
      }
    }

    /// <summary>
    /// Destructor for objects of type <see cref="IfcFile"/>.
    /// </summary>
    ~IfcFile() {
      // Do not re-create Dispose clean-up code here.
      // Calling Dispose(false) is optimal in terms of
      // readability and maintainability.
      Dispose(false);
    }

    #endregion Public constructors

    #region Public properties

    /// <summary>
    /// Get model handle.
    /// </summary>
    internal long Model {
      get { return modelHandle; }
      private set { modelHandle = value; }
    }

    internal DataContext DataContext {
      get { return dataContext; }
      private set { dataContext = value; }
    }

    internal string DataFormat {
      get { return dataFormat; }
      private set { dataFormat = value; }
    }

    /// <summary>
    /// Get the file name.
    /// </summary>
    internal string FileName {
      get { return fileName; }
    }

    /// <summary>
    /// Indicates whether the file format is ifc step format (file extension <c>ifc</c>).
    /// </summary>
    internal bool IsStepFormat {
      get { return isStepFormat; }
    }

    /// <summary>
    /// Indicates whether the file format is ifc xml format (file extension <c>ifcxml</c>).
    /// </summary>
    internal bool IsXmlFormat {
      get { return isXmlFormat; }
    }

    /// <summary>
    /// Indicates whether the file format is zip format (file extension <c>ifczip</c>).
    /// </summary>
    internal bool IsZipFormat {
      get { return isZipFormat; }
    }

    /// <summary>
    /// Get the file schema.
    /// </summary>
    internal string FileSchema {
      get { return fileSchema; }
    }

    private static object SyncRoot {
      get { return syncRoot; }
    }

    /// <summary>
    /// Dispose the memory.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      // Once cleanup has run, the finalizer is no longer needed.
      GC.SuppressFinalize(this);
    }

    #endregion Public properties

    #region Public methods

    /// <summary>
    /// Imports IFC file into the data set.
    /// </summary>
    /// <returns></returns>
    internal ImportResult Import() {
      // Serialize all imports, so that multiple IFC files
      // may be imported from parallel threads.
      lock (SyncRoot) {
        // The import runs inside the shared lock, so only one IfcFile imports at a time across all
        // instances.
        var ifcFileImport = new IfcFileImport(this);
        var res = ifcFileImport.Import();
        return res;
      }
    }

    /// <summary>
    /// Close the imported IFC file.
    /// </summary>
    internal void Close() {
      // A zero handle means no model is open, so Close may be called any number of times.
      if (Model != 0) {
        IfcEngine.sdaiCloseModel(Model);
        Model = 0;
      }
    }


    #endregion Public methods

    #region Private methods

    /// <summary>
    /// Reads the first five XML nodes and returns
    /// the schema version of the XML document if found.
    /// </summary>
    /// <param name="fileName">File name with path.</param>
    /// <param name="schemaName">Returns the schema filename.</param>
    /// <param name="version">Returns the schema version.</param>
    /// <returns><see langword="true"/>, when schema is found, <see langword="false"/> otherwise.</returns>
    private static bool GetSchemaName(string fileName, out string schemaName, out string version) {
      version = null;
      schemaName = null;

      int iCount = 0;
      using (XmlReader reader = XmlReader.Create(fileName)) {
        while (reader.Read()) {
          // At most five nodes are read, so the schema location has to appear on one of the first
          // elements. The XML declaration and whitespace nodes count toward the five.
          if (iCount >= 5) {
            break;
          }

          iCount++;

          if (!reader.IsStartElement() || !reader.HasAttributes) {
            continue;
          }

          // xsi:schemaLocation 
         string schemaLocation = reader.GetAttribute("xsi:schemaLocation");
          if (string.IsNullOrEmpty(schemaLocation)) {
            continue;
          }

          // The order of these tests matters. An IFC4X3 location is matched before the IFC2X3 and
          // IFC4 tests can see it, and only the first matching element sets the result.
          if (schemaLocation.IndexOf("IFC4X3/RC2", StringComparison.InvariantCultureIgnoreCase) >= 0) {
            version = Resources.Ifc4x3RC2Version;
            schemaName = "IFC4x3_ADD2.exp";
            break;
          }

          if (schemaLocation.IndexOf("IFC4X3.ADD2", StringComparison.InvariantCultureIgnoreCase) >= 0) {
            version = Resources.Ifc4x3Add2Version;
            schemaName = "IFC4x3_ADD2.exp";
            break;
          }

          if (schemaLocation.IndexOf("IFC2X3", StringComparison.InvariantCultureIgnoreCase) >= 0) {
            version = Resources.Ifc2X3Version;
            schemaName = "IFC2x3_TC1.exp";
            break;
          }

          if (schemaLocation.IndexOf("IFC4/ADD2", StringComparison.InvariantCultureIgnoreCase) >= 0) {
            version = Resources.Ifc4Add2Version;
            schemaName = "IFC4_ADD2_TC1.exp";
            break;
          }

        }
      }
      
      // The result depends only on the version string. Both out values stay null when no known
      // schema location is found.
      return !string.IsNullOrEmpty(version);
    }

    /// <summary>
    /// Internal dispose methods that either called from public <see cref="Dispose()"/>
    /// method or from destructor <see cref="~IfcFile"/>.
    /// </summary>
    /// <param name="disposing">Indicates whether called from <see cref="Dispose()"/> method.</param>
    private void Dispose(bool disposing) {
      // This guard makes repeated Dispose calls, and the finalizer running after an explicit
      // Dispose, a no-op.
      if (!disposed) {
        // Close runs first so the engine releases the extracted file before the temporary
        // directory is deleted.
        Close();

        // Delete temporary directory.
        if (IsZipFormat && !string.IsNullOrEmpty(temporaryDirectory) && Directory.Exists(temporaryDirectory)) {
          Directory.Delete(temporaryDirectory, true);
        }

        disposed = true;
      }
    }

    #endregion Private methods
  }
}
