using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Alrinor.Sprout.Service.WebApi.Services
{
    /// <summary>
    /// The web API's resources (open documents, access-control contexts) by id, in memory; disposing it disposes those
    /// resources that are disposable.
    /// </summary>
    public sealed class ResourceManager<T> : IResourceManager<T>
    {
        private readonly ConcurrentDictionary<string, T> resources = new ConcurrentDictionary<string, T>();

        public IEnumerable<T> GetAll() => this.resources.Values;

        public bool TryAdd(string id, T resource) => this.resources.TryAdd(id, resource);

        public bool TryGetResource(string id, out T resource) => this.resources.TryGetValue(id, out resource);

        public bool TryRemove(string id, out T resource) => this.resources.TryRemove(id, out resource);

        public void Dispose()
        {
            foreach (var resource in this.resources.Values)
            {
                (resource as IDisposable)?.Dispose();
            }

            this.resources.Clear();
        }
    }
}
