namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters {
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Alrinor.Sprout.Dom.Imaging;
  using Alrinor.Sprout.Dom.Imaging.Applications;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Command parameters for a report from MVS processing results.
  /// </summary>
  public sealed class MvsProcessingReportParameters : ReportCommandParameters {
    /// <summary>
    /// Converter instance.
    /// </summary>
    private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

    /// <summary>
    /// Exactly one of these two fields is set per instance and the other stays null; a consumer
    /// must check which one is present.
    /// </summary>
    private readonly IEnumerable<ObjectProvider<IImageGroup>> imageGroups;
    private readonly IEnumerable<ObjectProvider<IMvsProcessingResult>> mvsProcessingResults;

    /// <summary>
    /// Initializes a new instance of the <see cref="MvsProcessingReportParameters"/> class.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="reportName">Name of the report.</param>
    /// <param name="mvsProcessingResults">The MVS processing result providers.</param>
    public MvsProcessingReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<IMvsProcessingResult>> mvsProcessingResults)
      : base(documentContext, reportName) {
      if (mvsProcessingResults == null) {
        throw new ArgumentNullException("mvsProcessingResults");
      }

      // The sequence is kept as passed, not copied. Items TryCreate failed to wrap stay as null
      // entries.
      this.mvsProcessingResults = mvsProcessingResults;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MvsProcessingReportParameters"/> class.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="reportName">Name of the report.</param>
    /// <param name="imageGroups">The image groups.</param>
    public MvsProcessingReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<IImageGroup>> imageGroups)
      : base(documentContext, reportName) {
      if (imageGroups == null) {
        throw new ArgumentNullException("imageGroups");
      }

      this.imageGroups = imageGroups;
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
    /// Gets the image groups.
    /// </summary>
    /// <value>The image groups.</value>
    public IEnumerable<ObjectProvider<IImageGroup>> ImageGroups {
      get {
        return this.imageGroups;
      }
    }

    /// <summary>
    /// Gets the MVS processing results.
    /// </summary>
    /// <value>The MVS processing results.</value>
    public IEnumerable<ObjectProvider<IMvsProcessingResult>> MvsProcessingResults {
      get {
        return this.mvsProcessingResults;
      }
    }

    /// <summary>
    /// At least three values are required, and only the first three are read. Fewer give no
    /// request.
    /// </summary>
    private static object Convert(object[] values) {
      if (values.Length < 3) {
        return null;
      }

      var documentContext = values[0] as IDocumentContext;
      if (documentContext == null) {
        return null;
      }
      var reportName = values[1] as string;
      if (string.IsNullOrEmpty(reportName)) {
        return null;
      }
      // Processing results are tried before image groups, so a value that fits both types becomes
      // a results report.
      var mvsProcessingResults1 = values[2] as IEnumerable<IMvsProcessingResult>;
      if (mvsProcessingResults1 != null) {
        // Select is deferred, so TryCreate runs each time the sequence is enumerated, not here.
        return new MvsProcessingReportParameters(documentContext, reportName, mvsProcessingResults1.Select(ObjectProvider<IMvsProcessingResult>.TryCreate));
      }
      var imageGroups2 = values[2] as IEnumerable<IImageGroup>;
      // A third value of neither type gives no request, unlike a missing interval list, which
      // still yields a report.
      if (imageGroups2 == null) {
        return null;
      }
      return new MvsProcessingReportParameters(documentContext, reportName, imageGroups2.Select(ObjectProvider<IImageGroup>.TryCreate));
    }
  }
}
