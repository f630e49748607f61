/*
 * Disposable generic store of resources keyed by string id, with Try-style add, lookup and removal
 * that report success as a bool.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Service.WebApi.Services
{
    public interface IResourceManager<T> : IDisposable
    {
        IEnumerable<T> GetAll();

        bool TryAdd(string id, T resource);

        bool TryGetResource(string id, out T resource);

        bool TryRemove(string id, out T resource);
    }
}
