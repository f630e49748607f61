namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  using System;

  using Alrinor.Sprout.Dom.Analysis;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Parameter class for the <see cref="IEditTimeSeriesPointCommand"/> command.
  /// </summary>
  public sealed class EditTimeSeriesPointParameters : GenericCommandParameters
  {
    #region Fields

    /// <summary>
    /// Created lazily once and shared; maps a two-value binding array to parameters or null.
    /// </summary>
    private static readonly Lazy<object> ConverterField = new(() =>
            new GenericOneWayConverter(Convert));

    private readonly ObjectProvider<ITimeSeriesPointResult> timeSeriesPointResult;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="EditTimeSeriesPointParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="timeSeriesPointResult">
    /// The point to edit.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// If any mandatory parameter is <c>null</c>
    /// </exception>
    public EditTimeSeriesPointParameters(IDocumentContext documentContext, ObjectProvider<ITimeSeriesPointResult> timeSeriesPointResult)
        : base(documentContext)
    {
      this.timeSeriesPointResult = timeSeriesPointResult ?? throw new ArgumentNullException(nameof(timeSeriesPointResult));
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the object property converter to <see cref="EditTimeSeriesPointParameters"/>
    /// </summary>
    public static object Converter { get; } = ConverterField.Value;

    /// <summary>
    /// Gets the time series point result.
    /// </summary>
    public ObjectProvider<ITimeSeriesPointResult> TimeSeriesPointResult
       => this.timeSeriesPointResult;
    #endregion

    #region Methods

    /// <summary>
    /// Expects exactly two values: a document context, then the point result itself, not a
    /// provider. Anything else yields null.
    /// </summary>
    private static object Convert(object values)
    {
      IDocumentContext context = null;
      if (values is object[] && ((object[])values).Length == 2)
      {
        context = ((object[])values)[0] as IDocumentContext;

        if (context == null)
        {
          return null;
        }

        // The type check runs before TryCreate, but a null from TryCreate would still make the
        // constructor throw ArgumentNullException.
        if (((object[])values)[1] is not ITimeSeriesPointResult)
        {
          return null;
        }

        return new EditTimeSeriesPointParameters(context, ObjectProvider<ITimeSeriesPointResult>.TryCreate(((object[])values)[1]));
      }

      return null;
    }

    #endregion
  }
}
