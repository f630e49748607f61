using System;

namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// Facts about a data dispatcher server.
    /// </summary>
    public interface IDataDispatcherInfo
    {
        Version Version { get; }
    }
}
