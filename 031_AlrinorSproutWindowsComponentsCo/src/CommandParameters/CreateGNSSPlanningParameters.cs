namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters {
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

  /// <summary>
  /// CreateGNSSPlanningParameters
  /// </summary>
  public sealed class CreateGNSSPlanningParameters : GenericCommandParameters {
    /// <summary>
    /// Converter instance.
    /// </summary>
    private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

    /// <summary>
    /// Copied at construction and never null, so SecondarySites can be enumerated without a null
    /// check.
    /// </summary>
    private readonly List<ObjectProvider<ISite>> secondarySites;

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateGNSSPlanningParameters" /> class.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="site">The site.</param>
    /// <exception cref="ArgumentNullException">site</exception>
    public CreateGNSSPlanningParameters(IDocumentContext documentContext, ObjectProvider<ISite> site)
      : base(documentContext) {
      this.secondarySites = new List<ObjectProvider<ISite>>();
      // The main site is required. Only Convert's null checks keep a binding from reaching this
      // throw.
      this.Site = site ?? throw new ArgumentNullException("site");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateGNSSPlanningParameters" /> class.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="site">The site.</param>
    /// <param name="gnssPlanningParameters">The gnss planning parameters.</param>
    /// <exception cref="ArgumentNullException">site</exception>
    public CreateGNSSPlanningParameters(IDocumentContext documentContext, ObjectProvider<ISite> site, GNSSPlanningParameters gnssPlanningParameters)
      : this(documentContext, site) {
      // Only this constructor sets GNSSPlanningParameters, so it stays null when secondary sites
      // are given, and Convert never sets it.
      this.GNSSPlanningParameters = gnssPlanningParameters;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateGNSSPlanningParameters" /> class.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="site">The site.</param>
    /// <param name="secondarySites">The secondary sites.</param>
    /// <exception cref="ArgumentNullException">site</exception>
    public CreateGNSSPlanningParameters(IDocumentContext documentContext, ObjectProvider<ISite> site, IEnumerable<ObjectProvider<ISite>> secondarySites)
      : this(documentContext, site) {
      if (secondarySites != null) {
        this.secondarySites.AddRange(secondarySites);
      }
    }

    /// <summary>
    /// Gets the converter.
    /// </summary>
    public static object Converter {
      get {
        return ConverterField.Value;
      }
    }

    /// <summary>
    /// Gets the GNSS planning parameters.
    /// </summary>
    /// <value>
    /// The GNSS planning parameters.
    /// </value>
    public GNSSPlanningParameters GNSSPlanningParameters {
      get;
    }

    /// <summary>
    /// Gets the secondary site providers.
    /// </summary>
    /// <value>The secondary site providers.</value>
    public IEnumerable<ObjectProvider<ISite>> SecondarySites {
      get {
        return this.secondarySites;
      }
    }

    /// <summary>
    /// Gets the site.
    /// </summary>
    /// <value>The site.</value>
    public ObjectProvider<ISite> Site {
      get;
    }

    /// <summary>
    /// Expects document context, site and optionally secondary sites. A context is required, and
    /// the site may come either as a provider or as a raw ISite.
    /// </summary>
    private static object Convert(object[] values) {
      if (values.Length < 2) {
        return null;
      }

      var documentContext = values[0] as IDocumentContext;
      if (documentContext == null) {
        return null;
      }

      // A ready-made provider is used as it is. Only a raw ISite is wrapped through TryCreate, and
      // a failed wrap gives no request.
      var site = values[1] as ObjectProvider<ISite>;
      if (site == null) {
        var siteObject = values[1] as ISite;
        if (siteObject == null) {
          return null;
        }
        site = ObjectProvider<ISite>.TryCreate(siteObject);
        if (site == null) {
          return null;
        }
      }

      if (values.Length == 2) {
        return new CreateGNSSPlanningParameters(documentContext, site);
      }

      // Providers are taken directly and not filtered, so they reach the request as bound.
      var secondarySiteProviders = values[2] as IEnumerable<ObjectProvider<ISite>>;
      if (secondarySiteProviders != null) {
        return new CreateGNSSPlanningParameters(documentContext, site, secondarySiteProviders);
      }

      // A third value that is neither provider nor site sequence cancels the whole request. This
      // is unlike two values, which still plans the main site alone.
      var secondarySitesEnumerable = values[2] as IEnumerable<ISite>;
      if (secondarySitesEnumerable == null) {
        return null;
      }
      // Sites that cannot be wrapped are skipped. The constructor copies the query right away, so
      // it runs only once.
      var secondarySites = secondarySitesEnumerable.Select(ObjectProvider<ISite>.TryCreate).Where(s => s != null);
      return new CreateGNSSPlanningParameters(documentContext, site, secondarySites);
    }
  }
}
