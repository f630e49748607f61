using System;

namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// A data dispatcher server that clients connect to.
    /// </summary>
    public interface IDataDispatcher : IDisposable
    {
        bool StartListen(ushort usServerPort);

        void StopListen();
    }
}
