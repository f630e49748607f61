namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Parameter class for the <see cref="IMakeGNSSChainPositionsPermanent"/> command.
  /// </summary>
  public sealed class GNSSChainPositionsParameters : GenericCommandParameters
  {
    #region Static Fields

    /// <summary>
    /// Created lazily once and shared; maps a three-value binding array to parameters or null.
    /// </summary>
    private static readonly Lazy<object> ConverterField = new(() =>
            new GenericOneWayConverter(Convert));

    #endregion

    #region Fields

    private readonly ObjectProvider<IGNSSChain> gnssChain;

    /// <summary>
    /// Only one of this list and the timestamp set is filled, depending on the constructor used;
    /// the other stays null.
    /// </summary>
    private readonly List<IGNSSProcessingMeasurementResult> gnssProcessingMeasurementResults;

    /// <summary>
    /// A hash set, so duplicate timestamps collapse to one entry.
    /// </summary>
    private readonly HashSet<DateTime> timestamps;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSChainPositionsParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="gnssChain">
    /// The gnssChain.
    /// </param>
    /// <param name="gnssProcessingMeasurementResults">
    /// The gnss Processing Measurement Results.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// If any mandatory parameter is <c>null</c>
    /// </exception>
    public GNSSChainPositionsParameters(IDocumentContext documentContext, ObjectProvider<IGNSSChain> gnssChain, IEnumerable<IGNSSProcessingMeasurementResult> gnssProcessingMeasurementResults)
        : base(documentContext)
    {
      if (gnssChain == null)
      {
        throw new ArgumentNullException(nameof(gnssChain));
      }

      if (gnssProcessingMeasurementResults == null)
      {
        throw new ArgumentNullException(nameof(gnssProcessingMeasurementResults));
      }

      this.gnssChain = gnssChain;
      // The input is copied into a list, so later changes to the caller's sequence are not seen
      // here.
      this.gnssProcessingMeasurementResults = gnssProcessingMeasurementResults.ToList();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSChainPositionsParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="gnssChain">
    /// The gnssChain.
    /// </param>
    /// <param name="timestamps">
    /// The timestamps.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// If any mandatory parameter is <c>null</c>
    /// </exception>
    public GNSSChainPositionsParameters(IDocumentContext documentContext, ObjectProvider<IGNSSChain> gnssChain, IEnumerable<DateTime> timestamps)
        : base(documentContext)
    {
      if (gnssChain == null)
      {
        throw new ArgumentNullException(nameof(gnssChain));
      }

      if (timestamps == null)
      {
        throw new ArgumentNullException(nameof(timestamps));
      }

      this.gnssChain = gnssChain;
      // Copied into a set; for example, three timestamps with two equal ones leave two entries.
      this.timestamps = timestamps.ToHashSet();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the object property converter to <see cref="GNSSChainPositionsParameters"/>.
    /// </summary>
    public static object Converter { get; } = ConverterField.Value;

    /// <summary>
    /// Gets the GNSS chain for which the positions should be made permanent.
    /// </summary>
    public ObjectProvider<IGNSSChain> GNSSChain => this.gnssChain;

    /// <summary>
    /// Gets the GNSS processing measurement results.
    /// </summary>
    public IReadOnlyCollection<IGNSSProcessingMeasurementResult> GNSSProcessingMeasurementResults => this.gnssProcessingMeasurementResults?.AsReadOnly();

    /// <summary>
    /// Gets the timestamps.
    /// </summary>
    public ISet<DateTime> Timestamps => this.timestamps;

    #endregion

    #region Methods

    /// <summary>
    /// Expects exactly three values: context, chain provider, then either measurement results or
    /// timestamps. Only a provider is accepted for the chain, never a bare chain.
    /// </summary>
    private static object Convert(object values)
    {
      IDocumentContext documentContext = null;
      ObjectProvider<IGNSSChain> gnssChainProvider = null;
      IEnumerable<IGNSSProcessingMeasurementResult> gnssProcessingMeasurementResults = null;

      if (values is object[] && ((object[])values).Length == 3)
      {
        documentContext = ((object[])values)[0] as IDocumentContext;

        if (documentContext == null)
        {
          return null;
        }

        gnssChainProvider = ((object[])values)[1] as ObjectProvider<IGNSSChain>;

        if (gnssChainProvider == null)
        {
          return null;
        }

        // Measurement results are tried first, so a sequence matching both element types takes
        // this branch.
        gnssProcessingMeasurementResults = ((object[])values)[2] as IEnumerable<IGNSSProcessingMeasurementResult>;
        if (gnssProcessingMeasurementResults == null)
        {
          if (((object[])values)[2] is IEnumerable<DateTime> timestamps)
          {
            return new GNSSChainPositionsParameters(documentContext, gnssChainProvider, timestamps);
          }

          return null;
        }

        return new GNSSChainPositionsParameters(documentContext, gnssChainProvider, gnssProcessingMeasurementResults);
      }

      return null;
    }

    #endregion
  }
}
