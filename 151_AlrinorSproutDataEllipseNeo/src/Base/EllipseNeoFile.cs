/*
 * Exports the project's GNSS data through an ASCII exporter and an XML exporter. They share one
 * catalog read unit and one list of exported file names. If that list ends up non-empty, a project
 * information block is appended to Projinfo.out in the target directory. The block has a dated
 * header line, a tab-separated line of project settings, then the exported file names and a blank
 * line. The read unit is disposed in a finally block whether the export returns or throws.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Data.EllipseNeo.Export;
using Alrinor.Sprout.Data.EllipseNeo.Properties;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Data.EllipseNeo.Base
{
  internal sealed class EllipseNeoFile : IEllipseNeoFile
  {
    public const string DefaultProjectFileName = "Projinfo.out";

    /// <summary>
    /// The ASCII baseline file that EllipseNeoAsciiExport writes beside the project information.
    /// </summary>
    public const string BaselineFile = "Baselines.asc";

    private const string FieldSeparator = "\t";

    /// <summary>
    /// Passing true makes this encoding emit a UTF-8 byte order mark at the start of a new file.
    /// </summary>
    private static readonly Encoding DefaultEncoding = new UTF8Encoding(true);

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    private readonly string filename;
    private readonly string path;

    public EllipseNeoFile(string path)
    {
      this.path = path;
      // The target directory comes from the caller, while the project file name is always the
      // fixed default.
      this.filename = DefaultProjectFileName;
    }

    internal static Encoding Encoding
    {
      get
      {
        string encodingName;

        // A missing or empty TargetEncoding setting falls back to UTF-8 with BOM. An unrecognized
        // encoding name makes Encoding.GetEncoding throw instead.
        return !string.IsNullOrEmpty(encodingName = (string)ConfigurationManager.AppSettings["TargetEncoding"]) ? Encoding.GetEncoding(encodingName) : DefaultEncoding;
      }
    }

    /// <summary>
    /// Only this factory rejects a null or empty path; the public constructor accepts any value.
    /// </summary>
    public static IEllipseNeoFile New(string path)
    {
      if (string.IsNullOrEmpty(path))
      {
        throw new ArgumentNullException(nameof(path));
      }

      return new EllipseNeoFile(path);
    }

    public bool Export(DataContext context)
    {
      Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit unit;
      List<string> exportedFiles;

      unit = context.Catalog.BeginRead();
      try
      {
        exportedFiles = new List<string>();

        /* Export the data in ASCII and XML format. */
        new EllipseNeoAsciiExport(context, this.path).Export(unit, exportedFiles);
        new EllipseNeoXmlExport(context, this.path).Export(unit, exportedFiles);

        if (exportedFiles.Count > 0)
        {
          // Opening in append mode means each successful export adds another block after earlier
          // ones instead of overwriting the file. The return inside the using block still disposes
          // the writer, so the text is flushed before true is returned.
          using (StreamWriter textWriter = new StreamWriter(Path.Combine(this.path, this.filename), append: true, EllipseNeoFile.Encoding))
          {
            /* Writing header. */
            this.WriteHeader(textWriter, context, unit);

            /* Writing files-related information. */
            this.WriteFilesInformation(textWriter, exportedFiles);

            /* Export was successful. */
            return true;
          }
        }
        else
        {
          /* Export failed because no files to export were generated. */
          return false;
        }
      }
      finally
      {
        if (unit != null)
        {
          unit.Dispose();
        }
      }
    }

    public string GetFrequencyBand(DataContext context)
    {
      FrequencyBand frequencyBand;

      // The GNSS processing frequency band is mapped to the EllipseNeo enumeration and written as
      // its underlying integer value.
      frequencyBand = EllipseNeoConversion.ToFrequencyBand(context.GNSSSettings.ProcessingParameters.FrequencyBand);

      return ((int)frequencyBand).ToString();
    }

    private string GetCutoffAngle(DataContext context)
    {
      double angle;

      angle = context.GNSSSettings.ProcessingParameters.CutOffAngle;

      // Invariant culture keeps a '.' decimal separator, so a cutoff of 10.5 is written as "10.5"
      // on any machine locale.
      return angle.ToString(CultureInfo.InvariantCulture);
    }

    private string GetProjectName(DataContext context)
    {
      return context.ProjectMetadata.Name;
    }

    private string GetSamplingRate(DataContext context, Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit unit)
    {
      ICollection<GNSSInterval> collection;
      GNSSInterval timeSpan;
      TimeSpan samplingRate;

      collection = unit.Get<GNSSInterval>();
      if (collection == null)
      {
        return string.Empty;
      }

      timeSpan = collection.FirstOrDefault();

      samplingRate = timeSpan != null ? timeSpan.LoggingRate : TimeSpan.Zero;

      // The rate is written in whole milliseconds, truncated by the int cast. For example, a 1
      // second logging rate gives "1000" and 0.5 ms gives "0". A zero or negative rate, or no
      // interval at all, gives "0", whereas a null collection yields an empty field.
      int number = (int)(samplingRate.Ticks > 0 ? samplingRate.TotalMilliseconds : 0);
      return number.ToString(CultureInfo.InvariantCulture);
    }

    private string GetTransformationSetName(DataContext context)
    {
      if (context.TransformationSetProvider.Master == null)
      {
        // With no master transformation set, a localized placeholder name is written instead of
        // leaving the field empty.
        return Resources.TransformationSet_Name_None;
      }

      return context.TransformationSetProvider.Master.Name;
    }

    private void WriteFilesInformation(TextWriter writer, List<string> exportedFiles)
    {
      if (exportedFiles == null)
      {
        throw new ArgumentNullException(nameof(exportedFiles));
      }

      if (writer == null)
      {
        throw new ArgumentNullException(nameof(writer));
      }

      // With an empty list, only an error is logged and not even the "Exported files:" heading is
      // written.
      if (exportedFiles.Count == 0)
      {
        EllipseNeoFile.Logger.Error("No exported files available for the project information.");
        return;
      }

      writer.WriteLine("Exported files:");

      foreach (string exportedFile in exportedFiles)
      {
        writer.WriteLine(exportedFile);
      }

      // The trailing blank line separates this block from the next one appended to the same file.
      writer.WriteLine(string.Empty);
    }

    private void WriteGeneralInformation(TextWriter writer)
    {
      // DateTime.Now is local time, and because it is passed as an object it is formatted with the
      // current culture rather than invariant culture.
      writer.WriteLine(string.Join(FieldSeparator, new object[] { "Date", (object)DateTime.Now }));
    }

    private void WriteHeader(TextWriter writer, DataContext context, Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit unit)
    {
      if (writer == null)
      {
        throw new ArgumentNullException(nameof(writer));
      }

      if (context == null)
      {
        throw new ArgumentNullException(nameof(context));
      }

      if (unit == null)
      {
        throw new ArgumentNullException(nameof(unit));
      }

      /* General header information. */
      this.WriteGeneralInformation(writer);

      /* Project header information. */
      this.WriteProjectInformation(writer, context, unit);
    }

    private void WriteProjectInformation(TextWriter writer, DataContext context, Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit unit)
    {
      string projectInformation;

      if (writer == null)
      {
        throw new ArgumentNullException(nameof(writer));
      }

      if (context == null)
      {
        throw new ArgumentNullException(nameof(context));
      }

      if (unit == null)
      {
        throw new ArgumentNullException(nameof(unit));
      }

      // Field order is project name, transformation set, cutoff angle, frequency band and sampling
      // rate in milliseconds, all joined by tabs.
      projectInformation = string.Join(FieldSeparator, new[] { this.GetProjectName(context), this.GetTransformationSetName(context), this.GetCutoffAngle(context), this.GetFrequencyBand(context), this.GetSamplingRate(context, unit) });

      writer.WriteLine(projectInformation);
    }
  }
}
