/*
 * Declares the disposable entity manager that IEntityManagerFactory.CreateEntityManager returns:
 * it fetches, finds, persists, merges, refreshes and removes class-typed entities, and copies them
 * to another manager, with Flush and Close as separate calls.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Persistence.Contracts
{
    public interface IEntityManager : IDisposable
    {
        IEnumerable<T> Fetch<T>() where T : class;

        IEnumerable<T> Fetch<T>(IEnumerable<Type> queryTypes) where T : class;
        /// <summary>
        /// Returns nothing; each fetched entity goes to entitySink instead of into a returned
        /// sequence.
        /// </summary>
        void Fetch<T>(IEnumerable<Type> queryTypes, Action<T> entitySink) where T : class;

        IEnumerable<T> Fetch<T>(params Type[] queryTypes) where T : class;

        T Find<T>(T key) where T : class;

        object Find(Type entityType, object key);

        T Find<T, TKey>(TKey key) where T : class;

        IEnumerable<T> FindMany<T>(IEnumerable<T> keys) where T : class;

        IEnumerable<T> FindMany<T, TKey>(IEnumerable<TKey> keys) where T : class;

        void Flush();

        IEnumerable<string> Ids<T>() where T : class;

        T Merge<T>(T entity) where T : class;

        void Persist<T>(T entity, bool overwrite = false) where T : class;

        void Refresh<T>(T entity) where T : class;

        void Remove<T>(T entity) where T : class;

        void Remove(Type entityType, object key);

        void Remove<T, TKey>(TKey key) where T : class;

        bool Any<T>() where T : class;

        bool Any(Type type);

        bool Any(params Type[] types);

        /// <summary>
        /// Filters with string predicates in the same shape as ICatalogOperationUnitProvider.Copy,
        /// and returns a long.
        /// </summary>
        long Copy<T>(IEntityManager target, Func<string, bool> includePredicate, Func<string, bool> excludePredicate) where T : class;

        void Close();
    }
}
