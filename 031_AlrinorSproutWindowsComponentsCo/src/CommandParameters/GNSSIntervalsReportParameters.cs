namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters {
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

  /// <summary>
  /// Command parameters for a GNSSIntervalsReport.
  /// </summary>
  public sealed class GNSSIntervalsReportParameters : ReportCommandParameters {
    /// <summary>
    /// Converter instance.
    /// </summary>
    private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

    /// <summary>
    /// Holds a private copy of the providers passed in, so later changes to the caller's sequence
    /// do not reach this request.
    /// </summary>
    private readonly List<ObjectProvider<IGNSSInterval>> gnssIntervals;

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSIntervalsReportParameters"/> class.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="reportName">Name of the report.</param>
    public GNSSIntervalsReportParameters(IDocumentContext documentContext, string reportName)
      : this(documentContext, reportName, (IEnumerable<ObjectProvider<IGNSSInterval>>)null) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSIntervalsReportParameters"/> class.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="reportName">Name of the report.</param>
    /// <param name="domainObjectProviders">The domain object providers.</param>
    public GNSSIntervalsReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<IGNSSInterval>> domainObjectProviders)
      : base(documentContext, reportName) {
      // Always created, even with no providers, so GNSSIntervals is never null and reads as empty
      // instead.
      this.gnssIntervals = new List<ObjectProvider<IGNSSInterval>>();
      if (domainObjectProviders != null) {
        this.gnssIntervals.AddRange(domainObjectProviders);
      }
    }

    /// <summary>
    /// Gets the converter.
    /// </summary>
    /// <value>The converter.</value>
    public static object Converter {
      get {
        return ConverterField.Value;
      }
    }

    /// <summary>
    /// Gets the gnssIntervals.
    /// </summary>
    /// <value>The gnssIntervals.</value>
    public IEnumerable<ObjectProvider<IGNSSInterval>> GNSSIntervals {
      get {
        return this.gnssIntervals;
      }
    }

    /// <summary>
    /// Binding values are expected in the order document context, report name, then intervals. A
    /// missing context or an empty report name yields null, so no request exists until both are
    /// bound.
    /// </summary>
    private static object Convert(object[] values) {
      switch (values.Length) {
        case 0:
        case 1:
          return null;
        // With exactly two values there is nothing to read intervals from, so the report is made
        // without them.
        case 2: {
            var documentContext2 = values[0] as IDocumentContext;
            if (documentContext2 == null) {
              return null;
            }
            var reportName = values[1] as string;
            if (string.IsNullOrEmpty(reportName)) {
              return null;
            }
            return new GNSSIntervalsReportParameters(documentContext2, reportName);
          }
      }

      {
        // Three or more values land here; anything past index 2 is ignored.
        var documentContext3 = values[0] as IDocumentContext;
        if (documentContext3 == null) {
          return null;
        }
        var reportName = values[1] as string;
        if (string.IsNullOrEmpty(reportName)) {
          return null;
        }
        // The intervals must arrive as IEnumerable<object>. Any other shape, or null, still gives
        // a report, only without intervals.
        var gnssIntervalsEnumerable = values[2] as IEnumerable<object>;
        if (gnssIntervalsEnumerable == null) {
          return new GNSSIntervalsReportParameters(documentContext3, reportName);
        }
        // Items TryCreate cannot wrap are dropped. For example, five bound items of which two can
        // be wrapped give a list of two.
        var gnssIntervals = gnssIntervalsEnumerable.Select(ObjectProvider<IGNSSInterval>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();
        // An empty result gives the same request as passing no intervals at all.
        if (gnssIntervals.Count == 0) {
          return new GNSSIntervalsReportParameters(documentContext3, reportName);
        }
        return new GNSSIntervalsReportParameters(documentContext3, reportName, gnssIntervals);
      }
    }
  }
}
