namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  using System;

  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Parameter class for the <see cref="ISplitAndCreateGnssObstructionCommand"/> command.
  /// </summary>
  public sealed class CreateGNSSObstructionParameters : GenericCommandParameters
  {
    #region Fields

    /// <summary>
    /// The converter is built once on first use and shared by all bindings; it turns a
    /// multi-binding value array into a parameter set or null.
    /// </summary>
    private static readonly Lazy<object> ConverterField = new(() =>
            new GenericOneWayConverter(Convert));

    private readonly ObjectProvider<ISite> site;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateGNSSObstructionParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="site">
    /// The site.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// If any mandatory parameter is <c>null</c>
    /// </exception>
    public CreateGNSSObstructionParameters(IDocumentContext documentContext, ObjectProvider<ISite> site)
        : base(documentContext)
    {
      this.site = site ?? throw new ArgumentNullException(nameof(site));
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the object property converter to <see cref="CreateGNSSObstructionParameters"/>.
    /// </summary>
    public static object Converter { get; } = ConverterField.Value;

    /// <summary>
    /// Gets the site of this sprout command.
    /// </summary>
    public ObjectProvider<ISite> Site => this.site;

    #endregion

    #region Methods

    /// <summary>
    /// Expects exactly two values: a document context, then either a site provider or a bare site.
    /// Any other shape yields null, so the command gets no parameter.
    /// </summary>
    private static object Convert(object values)
    {
      IDocumentContext documentContext = null;
      ObjectProvider<ISite> provider = null;
      if (values is object[] && ((object[])values).Length == 2)
      {
        documentContext = ((object[])values)[0] as IDocumentContext;

        if (documentContext == null)
        {
          return null;
        }

        provider = ((object[])values)[1] as ObjectProvider<ISite>;

        if (provider == null)
        {
          // A bare site is accepted as well and wrapped in a provider here.
          if (((object[])values)[1] is not ISite site)
          {
            return null;
          }

          provider = ObjectProvider<ISite>.TryCreate(site);
        }

        // TryCreate may give no provider for the site; returning null here keeps the constructor
        // from throwing.
        if (provider == null)
        {
          return null;
        }

        return new CreateGNSSObstructionParameters(documentContext, provider);
      }

      return null;
    }

    #endregion
  }
}
