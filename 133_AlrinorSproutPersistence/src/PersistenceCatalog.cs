/*
 * Base catalog that hands out read, read-write and change-tracking operation units over a storage
 * reference and namespace, checking first that it has not been disposed. Each catalog builds its
 * own settings event aggregator and, on first use, its own operation history. Disposing publishes
 * the weak Disposing event, then disposes the aggregator and marks the catalog so later unit
 * requests throw ObjectDisposedException. Copy moves all entities of one type from a read unit on
 * this catalog into a read-write unit on the target catalog.
 */
using System;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Operations;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Persistence
{
  public abstract class PersistenceCatalog : IPersistenceCatalog
  {
    #region Fields

    private readonly WeakEventPublisher<EventArgs> _disposing = new WeakEventPublisher<EventArgs>();
    private readonly Lazy<IOperationHistory> _history;
    private readonly SettingsEventAggregator _settingsEventAggregator;
    private bool _disposed;
    private Action<ICatalogOperationUnit, CatalogOperation, object> _gatherer;
    private string _namespace;
    private IStorageReference _storage;
    private IEntityManagerFactory _entityManagerFactory;

    #endregion Fields

    #region Ctor

    protected PersistenceCatalog(IStorageReference storage, string nameSpace)
    {
      Storage = storage;
      Namespace = nameSpace;

      _settingsEventAggregator = new SettingsEventAggregator(ApplicationSettings.Instance);

      // The history is built on the first read of History, so OperationHistory receives this
      // catalog only after the constructor has finished.
      _history = new Lazy<IOperationHistory>(CreateHistory);
    }

    #endregion Ctor

    #region Properties

    public WeakEvent<EventArgs> Disposing { get { return _disposing.Event; } }

    public Action<ICatalogOperationUnit, CatalogOperation, object> Gatherer
    {
      // A null gatherer is replaced by an empty lambda so callers can invoke Gatherer without a
      // null check.
      get { return _gatherer ?? ((p1, p2, p3) => { }); }
      set { _gatherer = value; }
    }

    public IOperationHistory History { get { return _history.Value; } }

    public string Namespace { get { return _namespace; } protected set { _namespace = value; } }

    public SettingsEventAggregator SettingsEventAggregator { get { return _settingsEventAggregator; } }

    public IStorageReference Storage { get { return _storage; } protected set { _storage = value; } }

    internal IEntityManagerFactory EntityManagerFactory { get { return _entityManagerFactory; } set { _entityManagerFactory = value; } }

    #endregion Properties

    #region Functions

    public ITrackingCatalogOperationUnit BeginChangeTracking()
    {
      ThrowIfDisposed();

      return new TrackingCatalogOperationUnit(this, ChangeTracking.Reset);
    }

    public ICatalogOperationUnit BeginRead()
    {
      ThrowIfDisposed();

      return new ReadOnlyCatalogOperationUnit(this);
    }

    public ICatalogOperationUnit BeginReadWrite()
    {
      ThrowIfDisposed();

      return new ReadWriteCatalogOperationUnit(this);
    }

    public long Copy<TEntity>(IPersistenceCatalog targetCatalog) where TEntity : class, IEntity
    {
      ThrowIfDisposed();

      // EntityManagerFactory must be assigned through its internal setter before Copy runs; it
      // supplies the match-all filter and the no-sort order.
      var entityManager = EntityManagerFactory.CreateEntityManager<TEntity>();
      var filter = entityManager.Filter.All;
      var sort = entityManager.Sorter.None();
      var copiedEntities = 0L;

      using (var sourceUnit = BeginRead())
      using (var targetUnit = targetCatalog.BeginReadWrite())
      {
        var entities = sourceUnit.GetRepository<TEntity>().GetRange(filter, sort);

        foreach (var entity in entities)
        {
          targetUnit.GetRepository<TEntity>().Add(entity);
          copiedEntities++;
        }

        // Both units are completed only after every Add has run, and the count is returned inside
        // the using blocks; copying three entities returns 3.
        sourceUnit.Complete();
        targetUnit.Complete();
        
        return copiedEntities;
      }
    }

    public void Dispose()
    {
      // Only the first call reaches Dispose(true), so Disposing is published once.
      if (!_disposed)
        Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        _disposing.Publish(this, new EventArgs());

        _settingsEventAggregator.Dispose();
      }

      // The flag is set even when disposing is false, so ThrowIfDisposed throws after either path.
      _disposed = true;
    }

    protected bool Disposed { get { return _disposed; } }

    protected void ThrowIfDisposed()
    {
      if (Disposed)
        throw new ObjectDisposedException(GetType().Name);
    }

    private IOperationHistory CreateHistory()
    {
      return new OperationHistory(this);
    }

    #endregion Functions
  }
}
