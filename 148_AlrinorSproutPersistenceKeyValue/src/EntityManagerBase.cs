/*
 * Wraps a key-value entity manager and exposes it through the contracts interface, leaving writes
 * to derived classes. Each read method first calls ThrowIfDisposed and then passes the call to the
 * wrapped manager. Copy and Ids work on tables directly, scanning rows and either writing them to
 * another instance's table or yielding their keys. Dispose releases the wrapped manager under a
 * lock that all instances share. When memory has grown enough since construction, Dispose also
 * forces a compacting collection.
 */
namespace Alrinor.Sprout.Persistence.KeyValue
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime;
    using Cyvovan.Persistence;
    using ScanSpec = Cyvovan.ScanSpec;

    abstract class EntityManagerBase : Alrinor.Sprout.Persistence.Contracts.IEntityManager
    {
        /// <summary>
        /// Static, so Dispose calls on every instance are serialized against each other, not just
        /// calls on the same instance.
        /// </summary>
        static readonly object SyncRoot = new object();

        /// <summary>
        /// Total managed memory measured at construction; Dispose compares against it to decide
        /// whether to force a collection.
        /// </summary>
        readonly long memoryUsed;

        /// <summary>
        /// Held as object and set to null by Dispose; the EntityManager getter casts it back with
        /// as, so it returns null after disposal.
        /// </summary>
        object entityManager;
        bool disposed;

        internal EntityManagerBase(Cyvovan.Persistence.EntityManager entityManager)
        {
            if (entityManager is null)
            {
                throw new ArgumentNullException("entityManager");
            }

            this.memoryUsed = GC.GetTotalMemory(false);
            this.entityManager = entityManager;
        }

        protected Cyvovan.Persistence.EntityManager EntityManager
        {
            get
            {
                return this.entityManager as Cyvovan.Persistence.EntityManager;
            }

            set
            {
                this.entityManager = value;
            }
        }

        /// <summary>
        /// This and the other delegating reads below check disposal first, so a disposed instance
        /// throws ObjectDisposedException instead of failing on a null manager.
        /// </summary>
        public bool Any<T>()
            where T : class
        {
            this.ThrowIfDisposed();

            return this.EntityManager.Any<T>();
        }

        public bool Any(Type type)
        {
            this.ThrowIfDisposed();

            return this.EntityManager.Any(type);
        }

        public bool Any(params Type[] types)
        {
            this.ThrowIfDisposed();

            return this.EntityManager.Any((IEnumerable<Type>)types);
        }

        public void Close()
        {
            // On an already disposed instance Close throws here, while calling Dispose again does
            // nothing.
            this.ThrowIfDisposed();
            this.Dispose();
        }

        public long Copy<T>(
            Alrinor.Sprout.Persistence.Contracts.IEntityManager target,
            Func<string, bool> includePredicate,
            Func<string, bool> excludePredicate)
            where T : class
        {
            if (target is null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            // The target must derive from this class because the copy writes straight into its
            // wrapped manager's table.
            if (!(target is EntityManagerBase))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not optimized for this operation", target.GetType()), nameof(target));
            }

            this.ThrowIfDisposed();

            long count = 0;
            var sourceTable = this.EntityManager.GetTable<T>();

            if (sourceTable is null)
            {
                throw new InvalidOperationException(
                    $"Type '{typeof(T)}' not registered");
            }

            var targetTable = ((EntityManagerBase)target).EntityManager.GetTable<T>();

            if (targetTable is null)
            {
                throw new InvalidOperationException(
                    $"Type '{typeof(T)}' not registered");
            }

            // Asks the scanner for at most one version of each cell.
            ScanSpec spec = new ScanSpec { MaxVersions = 1 };

            using (var scanner = sourceTable.CreateScanner(spec))
            using (var mutator = targetTable.CreateMutator())
            {
                foreach (var cell in scanner)
                {
                    // A null predicate applies no filter. A row is copied when include accepts it
                    // and exclude rejects it. With include null and exclude matching only "a", row
                    // "a" is skipped and row "b" is copied.
                    if (includePredicate is null || includePredicate(cell.Key.Row))
                    {
                        if (excludePredicate is null || !excludePredicate(cell.Key.Row))
                        {
                            mutator.Set(cell);
                            // Counts cells passed to the mutator, so a row that yields several
                            // cells adds several to the result.
                            count++;
                        }
                    }
                }
            }

            return count;
        }

        public void Dispose()
        {
            lock (SyncRoot)
            {
                if (this.entityManager != null)
                {
                    try
                    {
                        // Any exception from the wrapped manager is swallowed, so the field is
                        // still cleared and the instance is still marked disposed.
                        this.EntityManager.Dispose();
                    }
                    catch
                    {
                    }

                    this.entityManager = null;
                    this.disposed = true;
                }
            }

            // The threshold is 134,217,728 bytes. If the total measured at construction was 50 MB
            // and it is now 200 MB, the growth exceeds the threshold and the collection runs. This
            // check runs on every call, including repeated ones.
            if (GC.GetTotalMemory(false) - this.memoryUsed > 128 * 1024 * 1024)
            {
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                // Runs a blocking, compacting generation 2 collection. The setting above also
                // compacts the large object heap for this one collection.
                GC.Collect(2, GCCollectionMode.Default, true, true);
            }
        }

        public IEnumerable<T> Fetch<T>()
            where T : class
        {
            this.ThrowIfDisposed();

            return this.EntityManager.Fetch<T>();
        }

        public IEnumerable<T> Fetch<T>(IEnumerable<Type> queryTypes)
            where T : class
        {
            this.ThrowIfDisposed();

            return this.EntityManager.Fetch<T>(queryTypes);
        }

        public void Fetch<T>(IEnumerable<Type> queryTypes, Action<T> entitySink) where T : class
        {
            this.ThrowIfDisposed();

            this.EntityManager.Fetch(queryTypes, entitySink);
        }

        public IEnumerable<T> Fetch<T>(params Type[] queryTypes) where T : class
        {
            this.ThrowIfDisposed();

            return this.EntityManager.Fetch<T>((IEnumerable<Type>)queryTypes);
        }

        public T Find<T>(T key)
            where T : class
        {
            this.ThrowIfDisposed();

            return this.EntityManager.Find<T>(key);
        }

        public object Find(Type entityType, object key)
        {
            this.ThrowIfDisposed();

            return this.EntityManager.Find(entityType, key);
        }

        public T Find<T, TKey>(TKey key)
            where T : class
        {
            this.ThrowIfDisposed();

            return this.EntityManager.Find<T>(key);
        }

        public IEnumerable<T> FindMany<T>(IEnumerable<T> keys)
            where T : class
        {
            this.ThrowIfDisposed();

            return this.EntityManager.FindMany<T>(keys);
        }

        public IEnumerable<T> FindMany<T, TKey>(IEnumerable<TKey> keys)
            where T : class
        {
            this.ThrowIfDisposed();

            return this.EntityManager.FindMany<T>(keys);
        }

        public IEnumerable<string> Ids<T>()
            where T : class
        {
            // Because this method is an iterator, this check and the table lookup run only when
            // enumeration starts, not when Ids is called.
            this.ThrowIfDisposed();

            var table = this.EntityManager.GetTable<T>();

            if (table is null)
            {
                throw new InvalidOperationException(
                    $"Type '{typeof(T)}' not registered");
            }

            var spec = this.EntityManager.CreateScanSpec<T>();
            // Only row keys are needed, so the scan skips cell values.
            spec.KeysOnly = true;

            using (var scanner = table.CreateScanner(spec))
            {
                // The scanner is disposed when enumeration completes or when the caller disposes
                // the enumerator early.
                foreach (var current in scanner)
                {
                    yield return current.Key.Row;
                }
            }
        }

        /// <summary>
        /// Removing, merging, persisting and flushing are left abstract for derived classes to
        /// implement.
        /// </summary>
        public abstract void Remove<T>(T entity)
            where T : class;

        public abstract void Remove(Type entityType, object key);

        public abstract void Remove<T, TKey>(TKey key)
            where T : class;

        public abstract T Merge<T>(T entity)
            where T : class;

        public abstract void Persist<T>(T entity, bool overwrite = false)
            where T : class;

        public abstract void Flush();

        public void Refresh<T>(T entity)
            where T : class
        {
            this.ThrowIfDisposed();

            this.EntityManager.Refresh(entity);
        }

        /// <summary>
        /// Relies on the flag set by Dispose rather than on the field being null.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().ToString());
            }
        }
    }
}
