using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Persistence
{
  /// <summary>
  /// This PersistenceCatalog contains global objects that can be used in all projects.
  /// </summary>
  public sealed class GlobalCatalog : PersistenceCatalog, IGlobalCatalog
  {
    #region Fields

    /// <summary>
    /// Provider kept for the catalog's lifetime; read-only after construction.
    /// </summary>
    private readonly IPersistenceProvider _provider;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Gets or sets the unique Id used for the <see cref="IGlobalCatalog"/>.
    /// </summary>
    public string Id { get; private set; }
    #endregion Properties
  }
}
