/*
 * Creates Idex file handlers: the New overloads resolve an output directory and return an
 * exporter, and the Open overloads return an importer for an existing file. Both factories return
 * null rather than throwing when the target is missing. The Export and ImportCodeTable methods
 * dispatch on the runtime subtype and return null when called on the wrong kind of handler.
 * Formatting settings such as separator, terminator, number styles and format provider are kept
 * here for subclasses, and Dispose closes the shared file stream.
 */
using System;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Data.Idex.Export;
using Alrinor.Sprout.Data.Idex.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Data.Idex.Base
{
  internal class IdexFile : IDisposable
  {
    internal const int ExporterVersion = 1;
    internal const int ImporterVersion = 1;
    internal const string NameInternal = "TS02/06/09";
    private string defaultTimeFormatOption;
    private FileStream fileStream;
    private char separator;
    private char terminator;
    private DataSource dataSource;
    private IFormatProvider formatProvider;
    private NumberStyles numberStyles;

    public IdexFile()
    {
      // Defaults give comma-separated values with each line ended by a semicolon; subclasses may
      // replace them through the protected setters.
      this.defaultTimeFormatOption = "";
      this.separator = ',';
      this.terminator = ';';
    }

    public DataSource DataSource
    {
      get => this.dataSource;
      protected set => this.dataSource = value;
    }

    internal FileStream IdexFileStream
    {
      get => this.fileStream;
      set
      {
        // Null or the same instance is ignored, so a null assignment never clears the current
        // stream.
        if (value == null || this.fileStream == value)
          return;
        this.fileStream = value;
      }
    }

    protected string DefaultTimeFormatOption
    {
      get => this.defaultTimeFormatOption;
      set => this.defaultTimeFormatOption = value;
    }

    protected IFormatProvider FormatProvider
    {
      get => this.formatProvider;
      set => this.formatProvider = value;
    }

    protected NumberStyles NumberStyles
    {
      get => this.numberStyles;
      set => this.numberStyles = value;
    }

    protected char Separator
    {
      get => this.separator;
      set => this.separator = value;
    }

    protected char Terminator
    {
      get => this.terminator;
      set => this.terminator = value;
    }

    public static IdexFile New(string fileName, string path)
    {
      if (string.IsNullOrEmpty(fileName))
        throw new ArgumentNullException(nameof (fileName));
      if (string.IsNullOrEmpty(path))
        throw new ArgumentNullException(nameof (path));
      // A directory path is used as is; a path to an existing file is replaced by its containing
      // directory; anything else yields null.
      return (File.GetAttributes(path) & FileAttributes.Directory) != FileAttributes.Directory ? (!File.Exists(path) ? (IdexFile) null : IdexFile.New(fileName, (FileSystemInfo) new DirectoryInfo(Path.GetDirectoryName(path)))) : IdexFile.New(fileName, (FileSystemInfo) new DirectoryInfo(path));
    }

    public static IdexFile New(string fileName, FileSystemInfo outputDirectory)
    {
      if (string.IsNullOrEmpty(fileName))
        throw new ArgumentNullException(nameof (fileName));
      if (outputDirectory == null)
        throw new ArgumentNullException(nameof (outputDirectory));
      if (!outputDirectory.Exists)
        return (IdexFile) null;
      // Everything from the first ".txt" (any case) onward is dropped, so "Codes.TXT" and
      // "Codes.txt.bak" both become "Codes"; a name that starts with ".txt" (index 0) is kept
      // whole.
      int length = fileName.IndexOf(".txt", StringComparison.OrdinalIgnoreCase);
      if (length > 0)
        fileName = fileName.Substring(0, length);
      // The returned path has no extension, so the exporter receives the bare base name.
      return (IdexFile) new IdexFileExport(Path.Combine(outputDirectory.FullName, fileName));
    }

    public static IdexFile Open(string inputFile)
    {
      if (inputFile == null)
        throw new ArgumentNullException(nameof (inputFile));
      return File.Exists(inputFile) ? (IdexFile) new IdexFileImport(new FileInfo(inputFile)) : (IdexFile) null;
    }

    public static IdexFile Open(FileInfo fileInfo)
    {
      if (fileInfo == null)
        throw new ArgumentNullException(nameof (fileInfo));
      return fileInfo.Exists ? (IdexFile) new IdexFileImport(fileInfo) : (IdexFile) null;
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }

    public virtual ExportResult Export(ICodeTable codeTable, DataContext context)
    {
      // Only an exporter produces a result; an importer returns null here.
      return !(this is IdexFileExport idexFileExport) ? (ExportResult) null : idexFileExport.ExportCodeTable(codeTable, context);
    }

    public virtual ImportResult ImportCodeTable(DataContext context)
    {
      // Only an importer produces a result; an exporter returns null here.
      return !(this is IdexFileImport idexFileImport) ? (ImportResult) null : idexFileImport.ImportCodeTable(context);
    }

    public virtual ImportResult ImportCodeTable(ICodeTable codeTable, DataContext context)
    {
      return !(this is IdexFileImport idexFileImport) ? (ImportResult) null : idexFileImport.ImportCodeTable(codeTable, context);
    }

    protected virtual void Dispose(bool disposing)
    {
      // The stream is released only on an explicit Dispose, not from a finalizer, and only if one
      // was assigned.
      if (!disposing || this.fileStream == null)
        return;
      ((Stream) this.fileStream).Dispose();
    }
  }
}
