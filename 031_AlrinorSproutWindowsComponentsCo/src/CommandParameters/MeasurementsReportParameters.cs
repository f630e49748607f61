using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// A commmand parameter object to generate measurements reports.
  /// </summary>
  public sealed class MeasurementsReportParameters : ReportCommandParameters
  {
    /// <summary>
    /// The converter field.
    /// </summary>
    private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

    /// <summary>
    /// The converter instance.
    /// </summary>
    private static readonly object ConverterInstance = ConverterField.Value;

    /// <summary>
    /// The measurements.
    /// </summary>
    private readonly List<ObjectProvider<IMeasurement>> measurements;

    /// <summary>
    /// Initializes a new instance of the <see cref="MeasurementsReportParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="reportName">
    /// Name of the report.
    /// </param>
    public MeasurementsReportParameters(
      IDocumentContext documentContext,
      string reportName)
      : this(documentContext, reportName, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MeasurementsReportParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="reportName">
    /// Name of the report.
    /// </param>
    /// <param name="domainObjectProviders">
    /// The domain object providers.
    /// </param>
    public MeasurementsReportParameters(
      IDocumentContext documentContext,
      string reportName,
      IEnumerable<ObjectProvider<IMeasurement>> domainObjectProviders)
      : base(documentContext, reportName)
    {
      // The list is always created, so Measurements is never null; a null argument leaves it
      // empty.
      this.measurements = new List<ObjectProvider<IMeasurement>>();
      if (domainObjectProviders != null)
      {
        // Copying into a private list evaluates the sequence once, so later changes to the source
        // do not affect these parameters.
        this.measurements.AddRange(domainObjectProviders);
      }
    }

    /// <summary>
    /// Gets the converter used to convert command parameters
    /// of this type.
    /// </summary>
    public static object Converter
    {
      get
      {
        return ConverterInstance;
      }
    }

    /// <summary>
    /// Gets the measurements.
    /// </summary>
    /// <value>The measurements.</value>
    public IEnumerable<ObjectProvider<IMeasurement>> Measurements
    {
      get
      {
        return this.measurements;
      }
    }

    /// <summary>
    /// Converts a tuple of a document context and domain object collections
    /// into a command parameter object.
    /// </summary>
    /// <param name="values">
    /// The values.
    /// </param>
    /// <returns>
    /// A new instance of <see cref="MeasurementsReportParameters"/>.
    /// </returns>
    private static object Convert(object values)
    {
      // Both the document context and the report name are required, so at least two values are
      // needed.
      if (((object[])values).Length <= 1)
      {
        return null;
      }

      IDocumentContext documentContext = ((object[])values)[0] as IDocumentContext;
      if (documentContext == null)
      {
        return null;
      }

      string reportName = ((object[])values)[1] as string;
      // A null or empty report name cancels the conversion entirely, rather than falling back to a
      // default name.
      if (string.IsNullOrEmpty(reportName))
      {
        return null;
      }

      // From here on a context and name are present, so missing or unusable third values still
      // yield a report, just with no measurements.
      if (((object[])values).Length == 2)
      {
        return new MeasurementsReportParameters(documentContext, reportName);
      }

      IEnumerable<object> objects = ((object[])values)[2] as IEnumerable<object>;
      if (objects == null)
      {
        return new MeasurementsReportParameters(documentContext, reportName);
      }

      // Objects that TryCreate cannot turn into a measurement provider are dropped. For example,
      // three selected items of which one is a measurement give a list of one.
      var measumentProviders = objects.Select(ObjectProvider<IMeasurement>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();
      // If nothing in the selection is a measurement, the parameters are built as if no collection
      // had been passed.
      if (measumentProviders.Count == 0)
      {
        return new MeasurementsReportParameters(documentContext, reportName);
      }

      return new MeasurementsReportParameters(documentContext, reportName, measumentProviders);
    }
  }
}
