using System;

namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// A client connection to a data dispatcher server.
    /// </summary>
    public interface IDDClient : IDisposable
    {
        IDataDispatcherInfo ServerInfo { get; }
    }
}
