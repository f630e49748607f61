using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Reporting
{
  /// <summary>
  /// Describes a report that has been produced.
  /// </summary>
  [Serializable]
  public sealed class ReportResult : IEquatable<ReportResult>
  {
    #region Fields

    // Fields have short names to achieve small binary format size

    private static readonly EqualsBuilder<ReportResult> EqualsBuilder = Utility.EqualsBuilder.ForFinalClass<ReportResult>()
      .Include(r => r.dateTime).Include(r => r.fileName).Include(r => r.name).Include(r => r.path).Include(r => r.template);
    private static readonly HashCodeBuilder<ReportResult> HashCodeBuilder = Utility.HashCodeBuilder.ForFinalClass<ReportResult>()
      .Include(r => r.dateTime).Include(r => r.fileName).Include(r => r.name).Include(r => r.path).Include(r => r.template);

    /// <summary>
    /// date and time when this report was created
    /// </summary>
    [DataMember(Name = "dt")]
    private DateTime dateTime;

    /// <summary>
    /// file name of this report
    /// </summary>
    [DataMember(Name = "fn")]
    private string fileName;

    /// <summary>
    /// name of the report (does not have to be actual file name) if equals to FileName, then unneeded
    /// </summary>
    [DataMember(Name = "n")]
    private string name;

    /// <summary>
    /// path to output/export directory
    /// </summary>
    [DataMember(Name = "p")]
    private string path;

    /// <summary>
    /// template name used to generate this report
    /// </summary>
    [DataMember(Name = "t")]
    private string template;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Default constructor of the <see cref="ReportResult"/> without metadata.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <param name="fileName">Name of the file that has been produced.</param>
    /// <param name="template">The template.</param>
    public ReportResult(string path, string fileName, string template)
    {
      // IsNullOrEmpty rejects empty strings as well as null. Both cases are reported as
      // ArgumentNullException.
      if (string.IsNullOrEmpty(path))
      {
        throw new ArgumentNullException("path");
      }

      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }

      if (string.IsNullOrEmpty(template))
      {
        throw new ArgumentNullException("template");
      }

      // Trailing slashes and backslashes are trimmed so Path never ends in a separator. For
      // example, "C:\out\" is stored as "C:\out". SetPath applies the same rule.
      this.path = path.TrimEnd('/', '\\');
      this.fileName = fileName;
      this.template = template;
    }

    /// <summary>
    /// A result for the produced file <paramref name="file"/>.
    /// </summary>
    public ReportResult(FileInfo file, string template)
      : this(file.DirectoryName, file.Name, template)
    {
    }

    #endregion Constructors

    /// <summary>
    /// Gets the date time when this report has been created.
    /// </summary>
    /// <value>The date time.</value>
    public DateTime DateTime
    {
      get
      {
        return this.dateTime;
      }

      set
      {
        this.dateTime = value;
      }
    }

    /// <summary>
    /// Gets the name of the file that has been produced.
    /// </summary>
    /// <value>The name of the file.</value>
    public string FileName
    {
      get
      {
        return this.fileName;
      }
    }

    /// <summary>
    /// Gets the name of the report.
    /// </summary>
    /// <remarks>
    /// The name is always return and it just the file name is no explicitly defined at construction.
    /// </remarks>
    /// <value>The name of the file.</value>
    public string Name
    {
      get
      {
        // Without an explicit name, the file name is returned. Setting Name to null restores this
        // fallback.
        return this.name ?? this.fileName;
      }

      set
      {
        this.name = value;
      }
    }

    /// <summary>
    /// Gets the path where to file that has been produced.
    /// </summary>
    /// <value>The path.</value>
    public string Path
    {
      get
      {
        return this.path;
      }
    }

    /// <summary>
    /// Gets the name of the template that has been used to create this report result.
    /// </summary>
    /// <value>The template.</value>
    public string Template
    {
      get
      {
        return this.template;
      }
    }

    #region Public Methods and Operators

    /// <summary>
    /// Creates an audit log entry for the specified report result in the given catalog.
    /// </summary>
    /// <param name="catalog">The catalog.</param>
    /// <param name="reportResult">The report result.</param>
    public static void CreateAuditLogEntry(IPersistenceCatalog catalog, ReportResult reportResult)
    {
      if (catalog == null)
      {
        throw new ArgumentNullException("catalog");
      }

      if (reportResult == null)
      {
        throw new ArgumentNullException("reportResult");
      }

      // The whole result is serialized in binary under "BinaryData". FromAuditLogEntry reads back
      // that key and checks the kind, so both must stay in step between the two methods.
      var auditLogEntry = new ArchiveAuditLogEntry
                            {
                              AuditLogEntryKind = typeof(ReportResult).FullName,
                              Properties = new Dictionary<string, object>
                                             {
                                               { "DisplayName", reportResult.Name },
                                               { "BinaryData", reportResult.ToByteArray(PersistenceSerializerEncoding.None) }
                                             }
                            };

      catalog.History.Add(auditLogEntry);
    }

    /// <summary>
    /// Converts an <paramref name="auditLogEntry"/> to a <see cref="ReportResult"/>.
    /// </summary>
    /// <param name="auditLogEntry">The audit log entry.</param>
    /// <returns></returns>
    public static ReportResult FromAuditLogEntry(IAuditLogEntry auditLogEntry)
    {
      if (auditLogEntry == null)
      {
        throw new ArgumentNullException("reportResult");
      }

      // Only entries whose kind is this class's full type name are accepted. Renaming the class or
      // moving its namespace makes entries logged earlier fail here.
      if (auditLogEntry.AuditLogEntryKind != typeof(ReportResult).FullName)
      {
        throw new ArgumentException("Can not convert given audit log entry to a report result", "reportResult");
      }

      // The value must be the byte array written by CreateAuditLogEntry. Any other value type
      // throws InvalidCastException.
      return ((byte[])auditLogEntry.Properties["BinaryData"]).FromByteArray<ReportResult>();
    }

    public override bool Equals(object obj)
    {
      // An object of another type becomes null and is handled by the typed overload.
      return this.Equals(obj as ReportResult);
    }

    public bool Equals(ReportResult other)
    {
      return EqualsBuilder.AreEqual(this, other);
    }

    public override int GetHashCode()
    {
      return HashCodeBuilder.GetResult(this);
    }

    /// <summary>
    /// Sets the output directory.
    /// </summary>
    /// <param name="value">The output directory.</param>
    public void SetPath(string value)
    {
      // This trims trailing separators the same way as the constructor.
      this.path = value.TrimEnd('/', '\\');
    }

    #endregion Public Methods and Operators
  }
}
