// Stand-in for the reporting engine's cache contract (Telerik.Reporting.Cache.Interfaces.ICache):
// the members the cache stores implement and their callers use.
using System;

namespace Telerik.Reporting.Cache.Interfaces
{
    public interface ICache : IDisposable
    {
        bool HasValue(string key);

        byte[] GetValue(string key);

        void SetValue(string key, byte[] value);

        void Clear();
    }
}
